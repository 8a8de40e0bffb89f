// The entities one parse of a message created or filled, in segment order.
using System.Collections.Generic;
using WinApp.DataAccess.Interfaces;

namespace MelriRel.HL7Connector.Core
{
    public class HL7EntityCollection : List<IEntity>
    {
    }
}
