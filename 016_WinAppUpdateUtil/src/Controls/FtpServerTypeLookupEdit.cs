/*
 * Provides a lookup editor that offers four FTP server kinds with ids 1 to 4. It exposes the
 * chosen entry as an FtpServerType enum by casting the editor's numeric EditValue in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using WinApp.DataHelpers;

namespace WinApp.UpdateUtil.Controls
{
    [ToolboxItem(true)]
    public class FtpServerTypeLookupEdit
        : WinApp.Editors.Controls.BaseLookUpEdit
    {
        protected override List<Objects.IDName> DataSource
        {
            get
            {
                // 及时释放掉原来的datasource
                this.Properties.DataSource = null;
                // Each read builds a new list. The ids 1 to 4 are the integers that the
                // FtpServerType property casts to and from.
                return new List<Objects.IDName>()
                {
                    new WinApp.Objects.IDName(1, "FTP - File Transfer Protocol"),
                    new WinApp.Objects.IDName(2, "FTPS - FTP over implicit TLS/SSL"),
                    new WinApp.Objects.IDName(3, "FTPES - FTP over explicit TLS/SSL"),
                    new WinApp.Objects.IDName(4, "SFTP - SFTP over SSH")
                };
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Enums.FtpServerType FtpServerType
        {
            get
            {
                // A null EditValue becomes an empty string before GetInt parses it, so reading
                // never dereferences null.
                return (UpdateUtil.Enums.FtpServerType)(this.EditValue?.ToString() ?? "").GetInt();
            }
            set
            {
                this.EditValue = (int)value;
            }
        }

        protected override string Caption
        {
            get
            {
                return "Server Type";
            }
        }

        public FtpServerTypeLookupEdit()
            : base()
        {
        }

        public bool IsNeedSFTP { get; set; }
    }
}
