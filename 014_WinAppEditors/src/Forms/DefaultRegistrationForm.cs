/*
 * Shows or hides the register menu button based on registration data that is written locally from
 * a remote source, then keeps rechecking that data on a timer. A caller starts the first check
 * with ChangeRegisterButtonVisibility. A non-null store sets the button's visibility on the MDI
 * form's UI thread and starts a single shared timer. Each time that timer elapses, the same check
 * runs again.
 */
using AlexPilotti.FTPS.Client;
using AlexPilotti.FTPS.Client.Proxy;
using AppRegistrationHelper;
using DevExpress.XtraBars;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using WinApp.UICommon;

namespace WinApp.Editors.Forms {
    /// <summary>
    /// register key and menu form
    /// </summary>
    public class DefaultRegistrationForm : Form, IRegistrationForm {
        /// <summary>
        /// Interval in milliseconds: 600000 ms is ten minutes between pulls.
        /// </summary>
        private const int PullPeriod = 600000;

        /// <summary>
        /// timer for pull register key
        /// </summary>
        private System.Timers.Timer _tmrCheckLicense;

        /// <summary>
        /// mdi form
        /// </summary>
        private readonly Form _mdiForm;

        /// <summary>
        /// path to data
        /// </summary>
        private readonly RegistrationStorePath _dataStorePath;

        /// <summary>
        /// register menu button
        /// </summary>
        private readonly BarButtonItem _registerMenu;
        private readonly ProxyData _proxyData;

        /// <summary>
        /// constructor
        /// </summary>
        public DefaultRegistrationForm(Form mdiForm, RegistrationStorePath dataStorePath
            , BarButtonItem registerMenu, ProxyData proxyData) {
            _mdiForm = mdiForm;
            _dataStorePath = dataStorePath;
            _registerMenu = registerMenu;
            _proxyData = proxyData;
        }

        /// <summary>
        /// Returns null until a non-null store has started the timer.
        /// </summary>
        public System.Timers.Timer Timer {
            get {
                return _tmrCheckLicense;
            }
        }

        public void ChangeRegisterButtonVisibility() {
            DataStoreBase ds = L.Get<IRegistrationHelper>().WriteLocalFromRemote(_dataStorePath, _proxyData);
            ChangeRegisterButtonVisibility(ds);
        }

        public void ChangeRegisterButtonVisibility(DataStoreBase ds) {
            // A null store leaves the button as it is and starts no timer.
            if (ds != null) {
                SetRegisterButtonVisibility(ds.RegistrationMenuVisible);
                PullRegisterKeyFromServer();
            }
        }

        private void SetRegisterButtonVisibility(bool visible) {
            // Runs on the thread pool so the caller isn't blocked. It polls every 100 ms until the
            // MDI form's handle exists, because invoking onto a control needs a created handle.
            ThreadPool.QueueUserWorkItem(c => {
                while (!_mdiForm.IsHandleCreated) {
                    Thread.Sleep(100);
                }
                ControlHelper.Invoke(_mdiForm, () => { _registerMenu.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never; });
            });
        }

        private void PullRegisterKeyFromServer() {
            // The null check means only one timer is ever created, so repeated calls don't stack
            // timers or add duplicate Elapsed handlers.
            if (_tmrCheckLicense == null) {
                _tmrCheckLicense = new System.Timers.Timer();
                _tmrCheckLicense.Interval = PullPeriod;
                _tmrCheckLicense.Elapsed += new ElapsedEventHandler(_tmrCheckLicense_Elapsed);
                _tmrCheckLicense.Start();
            }
        }
        /// <summary>
        /// Elapsed is raised on a thread-pool thread, so UI changes must go through the invoke in
        /// SetRegisterButtonVisibility.
        /// </summary>
        private void _tmrCheckLicense_Elapsed(object sender, ElapsedEventArgs e) {
            DoCheckRegisterKey();
        }

        private void DoCheckRegisterKey() {
            DataStoreBase ds = L.Get<IRegistrationHelper>().WriteLocalFromRemote(_dataStorePath, _proxyData);

            if (ds.IsTrialOnServer()) ChangeRegisterButtonVisibility();
            else ChangeRegisterButtonVisibility();
        }
    }
}
