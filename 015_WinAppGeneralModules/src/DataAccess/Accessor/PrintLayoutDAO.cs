/*
 * Reads and writes PrintLayout rows, leaving web layouts out of the list and default queries, and
 * sets a MainAuditedTable entry on the data context before each insert, update or delete it
 * submits. ImportXml drives the bulk path: GetPrintLayouts converts and validates the XML records,
 * then each valid layout is saved through Add in its own context with a newly generated code.
 * Delete throws instead of deleting when a layout is attached or marked as system.
 */
using System.Linq;
using WinApp.DataAccess.Interfaces;
using WinApp.DataAccess.Tooler;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.Exceptions;
using WinApp.UICommon;
using Doddle.Linq.Audit.LinqToSql;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    /// <summary>
    /// Access data of table [PrintLayout].
    /// </summary>
    public static class PrintLayoutDAO
    {

        /// <summary>
        /// For 15 records of which 12 validate, the result is "12/15 were imported successfully. 3
        /// records can't be imported." If showProgress is given, it gets (count, total) after every
        /// fifth save, here at 5 and 10, and then a final (12, 12).
        /// </summary>
        public static string ImportXml(System.Collections.Generic.List<XmlPrintLayout> xmlPrintLayouts, System.Action<int, int> showProgress)
        {
            if (xmlPrintLayouts == null)
            {
                // A null list yields an empty string rather than a summary, and showProgress is
                // never called.
                return string.Empty;
            }
            //UI value to DB value
            System.Collections.Generic.List<PrintLayout> allPrintLayouts = GetPrintLayouts(xmlPrintLayouts, out System.Collections.Generic.List<PrintLayout> validPrintLayouts, out System.Collections.Generic.List<string> invalidCodes);

            //Save valid codes and display valid row numbers into validRN.
            int count = 0;

            foreach (var s in validPrintLayouts)
            {
                // Each layout is saved in a separate context that is disposed right after the
                // save, so no context tracks more than one imported layout.
                using (IGMDataContextWrapper dc = L.Get<IGMDataContextWrapperFactory>().Create(false))
                {
                    count++;
                    // Resetting ID to 0 and replacing Code makes each imported layout a new row
                    // instead of reusing the key and code carried by the XML.
                    s.ID = 0;
                    s.Code = CodeGenerator.Generate(dc, "PrintLayouts");
                    Add(dc, s, false);
                }

                if (count % 5 == 0)
                {
                    if (showProgress != null)
                    {
                        showProgress(count, validPrintLayouts.Count);
                    }
                }
            }

            if (showProgress != null)
            {
                showProgress(validPrintLayouts.Count, validPrintLayouts.Count);
            }

            string returnErrorMsg = string.Format("{0}/{1} were imported successfully.", validPrintLayouts.Count, allPrintLayouts.Count);
            if (invalidCodes.Count > 0)
            {
                if (invalidCodes.Count == 1)
                {
                    returnErrorMsg += " " + invalidCodes.Count + " record can't be imported.";
                }
                else
                {
                    returnErrorMsg += " " + invalidCodes.Count + " records can't be imported.";
                }
            }

            return returnErrorMsg;
        }

        /// <summary>
        /// Validates every converted layout against one shared context. Layouts with no fatal
        /// errors go to validCodes, and the rest add their Name, not their code, to invalidCodes.
        /// The full list is returned so the caller can report the total count.
        /// </summary>
        private static System.Collections.Generic.List<PrintLayout> GetPrintLayouts(System.Collections.Generic.List<XmlPrintLayout> XmlPrintLayouts, out System.Collections.Generic.List<PrintLayout> validCodes, out System.Collections.Generic.List<string> invalidCodes)
        {
            var layouts = XmlPrintLayouts.Select(x => x.ToPrintLayout()).ToList();

            IGMDataContextWrapper dc = L.Get<IGMDataContextWrapperFactory>().Create();

            validCodes = layouts.Where(x => x.Validate(dc).FatalErrorCount == 0).ToList();
            invalidCodes = layouts.Where(x => x.Validate(dc).FatalErrorCount > 0).Select(x => x.Name).ToList();

            return layouts;
        }

        public static IQueryable<PrintLayout> GetList(IGMDataContextWrapper dc)
        {
            return dc.GetEntities<PrintLayout>().Where(p => !p.IsWeb);
        }

        public static System.Collections.Generic.List<PrintLayout> GetSystemList(IGMDataContextWrapper dc)
        {
            return dc.GetEntities<PrintLayout>().Where(p => p.IsSystem && !p.IsWeb).ToList();
        }

        public static PrintLayout GetDefaultByType(IGMDataContextWrapper dc, PrintLayoutType type)
        {
            // Among default layouts of the given type that are not web layouts, the most recently
            // created one wins; Type is matched against the enum member's name.
            return dc.GetEntities<PrintLayout>().OrderByDescending(p => p.CreatedDate)
            .FirstOrDefault(p => p.Type == type.ToString() && p.IsDefault && !p.IsWeb);
        }

        public static PrintLayout GetSingle(IGMDataContextWrapper dc, int id)
        {
            return dc.GetEntities<PrintLayout>().FirstOrDefault(p => p.ID == id);
        }

        public static void Delete(int id)
        {
            var dc = new GMDataContextWrapper(new GMDataContext(true));
            var entity = GetSingle(dc, id);
            // An unknown ID returns without doing anything.
            if (entity == null)
            {
                return;
            }

            // Layouts for which HasAttached is true raise DeleteAttachedEntityException, and
            // system layouts raise SimpleException; only the remaining layouts are audited and
            // removed.
            if (entity.HasAttached(dc))
            {
                throw new DeleteAttachedEntityException("PrintLayout", id, entity.ToString());
            }
            else if (entity.IsSystem)
            {
                throw new SimpleException("It can't be deleted since it's a system layout.");
            }
            else
            {
                dc.MainAuditedTable = new MainAuditedTable
                    {
                        TableType = typeof(PrintLayout),
                        Action = Doddle.Linq.Audit.AuditAction.Delete,
                        Entity = entity
                    };
                dc.GMDataContext.PrintLayout.DeleteOnSubmit(entity);
                dc.SubmitChanges();
            }
        }

        public static int Add(IGMDataContextWrapper dc, PrintLayout entity, bool isCopy)
        {
            // The audit action is Copy or Insert depending on isCopy, and the returned ID is read
            // after SubmitChanges.
            dc.MainAuditedTable = new MainAuditedTable
            {
                TableType = typeof(PrintLayout),
                Action = isCopy ? Doddle.Linq.Audit.AuditAction.Copy : Doddle.Linq.Audit.AuditAction.Insert,
                Entity = entity
            };
            dc.InsertOnSubmit(entity);
            dc.SubmitChanges();
            return entity.ID;
        }

        public static int Update(IGMDataContextWrapper dc, PrintLayout entity)
        {
            // A null entity or an ID of zero or less returns -1 without touching the context.
            // Otherwise the entity is not attached here, so only changes that dc already tracks
            // for it are saved.
            if (entity == null || entity.ID <= 0)
            {
                return -1;
            }

            dc.MainAuditedTable = new MainAuditedTable
            {
                TableType = typeof(PrintLayout),
                Action = Doddle.Linq.Audit.AuditAction.Update,
                Entity = entity
            };
            dc.SubmitChanges();
            return entity.ID;
        }

        public static INameCodeEntity GetSingleByCode(string code)
        {
            // Opens its own context through the factory with the default Create arguments, and
            // returns null when no layout has the code.
            return L.Get<IGMDataContextWrapperFactory>().Create().GetEntities<PrintLayout>().FirstOrDefault(p => p.Code == code);
        }
    }
}
