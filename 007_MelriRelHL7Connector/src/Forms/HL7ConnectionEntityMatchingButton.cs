/*
 * Declares a button type that adds nothing to the DevExpress SimpleButton it extends.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace MelriRel.HL7Connector.Forms
{
    public class HL7ConnectionEntityMatchingButton : SimpleButton
    {
    }
}
