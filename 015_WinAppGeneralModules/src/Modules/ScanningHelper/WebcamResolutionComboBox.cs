/*
 * Combo box that lists webcam resolutions as "W X H" text and parses the current Text back into a
 * CamResolution. Initialize fills the items from the list and selects the saved ResolutionForCam
 * index when it is in range, otherwise the first item. SelectedResolution and HasValue read Text
 * rather than the selected item, so typed text is parsed too.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Dynamsoft.Common;

using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class WebcamResolutionComboBox : ComboBox
    {
        #region Fields
    
        private static readonly CamResolution Empty = new CamResolution(0, 0);

        #endregion

        #region Properties

        public CamResolution SelectedResolution
        {
            get
            {
                if (Text == null) return Empty;

                var strs = Text.Split(' ');

                // The text "640 X 480" splits into three parts, giving width 640 from part 0 and
                // height 480 from part 2. Any other part count returns Empty, and non-numeric
                // parts make int.Parse throw.
                if (strs.Length != 3) return Empty;

                return new CamResolution(int.Parse(strs[0].Trim()), int.Parse(strs[2].Trim()));
            }
        }

        #endregion

        #region Methods

        public bool HasValue()
        {
            var resolution = SelectedResolution;
            return (Text != null) && !resolution.IsEmpty();
        }

        public void Initialize(List<CamResolution> webcamResolutions, ScanSetting setting)
        {
            Items.Clear();

            if (webcamResolutions != null)
            {
                foreach (var resolution in webcamResolutions)
                {
                    Items.Add(resolution.Width + " X " + resolution.Height);
                }
            }

            if (Items.Count > 0)
            {
                SelectedIndex = 0;

                if (setting != null && setting.ResolutionForCam < Items.Count && setting.ResolutionForCam >= 0)
                {
                    SelectedIndex = setting.ResolutionForCam;
                }
            }
        }

        #endregion
    }
}
