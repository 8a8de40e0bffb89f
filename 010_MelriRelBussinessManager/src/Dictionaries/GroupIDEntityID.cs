/*
 * Plain pair of a Guid group identifier and an integer entity ID, with no behaviour.
 */
using System;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class GroupIDEntityID
    {
        public Guid GroupID { get; set; }
        public int ID { get; set; }
    }
}
