// The practice record as the practice database tool (002) reads and creates it.
using System;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Common;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess.Connection;

namespace MelriRel.BussinessManager.Configuration
{
    public static partial class PracticeMgr
    {
        public static string GetName(IDataContextWrapper dc)
        {
            return GetSingle(dc)?.Name;
        }

        // Adds the practice row, with its PersOrg, to the database ConfigHelper.ConnString names.
        public static void Add(string name)
        {
            using (var dc = new DataContextWrapper(false, ConfigHelper.ConnString))
            {
                new PersOrgDAO().Add(dc, new PersOrg { Name = name, IsPerson = false }, new Practice { Name = name, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now }, null, null, false);
            }
        }
    }
}
