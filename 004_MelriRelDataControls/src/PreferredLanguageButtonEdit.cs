/*
 * Button editor for choosing a preferred language, with IsShowName turned on. The list holds every
 * language as an ID, name and ISO code item, sorted by name. A typed code is resolved by querying
 * a fresh data context on the Code property.
 */
using System.Linq;
using System.Windows.Forms;
using MelriRel.DataAccess;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class PreferredLanguageButtonEdit : BaseButtonEdit
    {
        protected override bool IsShowName
        {
            get { return true; }
        }

        protected override object DataSource
        {
            get { 
                // ToList pulls the rows before the IDNameCode items are built, so the projection
                // and the sort run in memory.
                return L.Get<IDataContextWrapperFactory>().Create().PreferredLanguages.ToList()
                    .Select(p => new IDNameCode(p.ID, p.Name, p.ISOCode))
                    .OrderBy(e => e.Name)
                    .ToList();
            }
        }

        protected override WinApp.DataAccess.Interfaces.INameCodeEntity DoGetEntity(string code)
        {
            // Creates a new data context per lookup and returns the first language whose Code
            // equals the text, or the default when none matches.
            return L.Get<IDataContextWrapperFactory>().Create().PreferredLanguages.FirstOrDefault(p => p.Code == code);
        }

        protected override System.Func<Form> QuickFormFactory
        {
            get { return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(PreferredLanguageButtonEdit)).Value; }
        }


        protected override string FormCaption
        {
            get { return "Preferred Languages"; }
        }

    }


}
