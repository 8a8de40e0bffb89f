/*
 * Process-wide singleton event bus. Whenever the config-or-user-name event is published, it asks
 * every ICyreVelComponent in the open forms and in the registered ribbon to re-evaluate its
 * visibility through ToggleVisible.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using WinApp.DataHelpers;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Events;

namespace MelriRel.BussinessManager.Configuration
{
    public class CyreVelEventBus : EventBus
    {
        private static readonly CyreVelEventBus s_instance = new CyreVelEventBus();

        private RibbonControl _ribbon;
        public static CyreVelEventBus Instance
        {
            get { return s_instance; }
        }

        private CyreVelEventBus()
        {
        }

        /// <summary>
        /// Stores the ribbon before subscribing and then publishes once, so the components have
        /// their visibility set as soon as the ribbon is registered.
        /// </summary>
        public void Subscribe(RibbonControl ribbon)
        {
            _ribbon = ribbon;
            Subscribe<CyreVelConfigOrUserNameChangedEvent>(OnConfigOrUserNameChanged);
            PublishConfigOrUserNameChanged();
        }

        public void PublishConfigOrUserNameChanged()
        {
            Publish(new CyreVelConfigOrUserNameChangedEvent());
        }

        /// <summary>
        /// Does nothing until Subscribe has stored a ribbon, so events published earlier leave the
        /// forms untouched as well.
        /// </summary>
        private void OnConfigOrUserNameChanged(CyreVelConfigOrUserNameChangedEvent e)
        {
            if (_ribbon != null)
            {
                foreach (Form form in Application.OpenForms.OfType<Form>())
                {
                    form.Descendants<ICyreVelComponent>().ForEach(x => x.ToggleVisible());
                }
                _ribbon.Items.OfType<ICyreVelComponent>().ForEach(x => x.ToggleVisible());
            }
        }
    }

    public class CyreVelConfigOrUserNameChangedEvent : EventBase
    {
    }
}
