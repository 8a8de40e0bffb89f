// Chooses a connection's message type (MSH-9 as code_event, e.g. SIU_S12); Text is the chosen type.
using System.Collections.Generic;
using WinApp.Editors.Controls;
using WinApp.Objects;
using HL7MessageType = MelriRel.BussinessManager.HL7.HL7MessageType;

namespace MelriRel.HL7Connector.Forms
{
    public class MessageTypeLookUpEdit : BaseLookUpEdit
    {
        private static readonly string[] s_types =
        {
            HL7MessageType.ADT_A01, HL7MessageType.ADT_A04, HL7MessageType.ADT_A08, HL7MessageType.DFT_P03,
            HL7MessageType.ORU_R01, HL7MessageType.SIU_S12, HL7MessageType.SIU_S13, HL7MessageType.SIU_S14,
            HL7MessageType.SIU_S15, HL7MessageType.SIU_S17, HL7MessageType.VXU_V04
        };

        protected override List<IDName> DataSource
        {
            get
            {
                var list = new List<IDName>();
                for (int i = 0; i < s_types.Length; i++)
                    list.Add(new IDName(i + 1, s_types[i]));
                return list;
            }
        }

        protected override string Caption => "Message Type";

        // The ID of a message type in this list, 0 when it is not one.
        public static int GetID(string messageType)
        {
            return System.Array.IndexOf(s_types, messageType) + 1;
        }
    }
}
