/*
 * Holds an application version number and a database version number, and decides what kind of
 * update the remote source offers. The static GetNewVersionType pairs the running product version
 * with a DB number supplied by the caller. It then reads the remote pair through the registered
 * reader factory and compares the two with VersionComparer. Which numbers count depends on the
 * DBVersionType.
 */
using WinApp.UpdateUtil.Enums;

namespace WinApp.UpdateUtil
{
    /// <summary>
    /// 系统版本
    /// </summary>
    public class SysVersion
    {
        public SysVersion() { }

        public SysVersion(string appVer, string dbVer)
        {
            this.AppNo = appVer;
            this.DBNo = dbVer;
        }

        /// <summary>
        /// 应用程序版本
        /// </summary>
        public string AppNo { get; set; }
        /// <summary>
        /// 数据库脚本版本
        /// </summary>
        public string DBNo { get; set; }
        /// <summary>
        /// RemoteVersionReader joins these file names to the remote URL to locate the version
        /// files.
        /// </summary>
        public static string VersionFile = @"Version.xml";
        public static string DBVersionFile = @"DBVersions.xml";

        /// <summary>
        /// 获取系统本地版本号
        /// </summary>
        /// <returns></returns>
        public static string GetLocalAppVersion()
        {
            // Returns the product version of the running executable, which serves as the local
            // application number.
            return System.Windows.Forms.Application.ProductVersion;
        }

        /// <summary>
        /// 获取远程最新版本信息
        /// </summary>
        /// <returns></returns>
        public static SysVersion GetRemoteVersion()
        {
            UpdateSettingStrategyBase setting = UICommon.L.Get<IUpdateSettingHelper>().GetUpdateSetting(true);
            return UICommon.L.Get<IRemoteVersionReaderFactory>().CreateRemoteVersionReader(setting).GetRemoteVersion();
        }

        /// <summary>
        /// 获取最新版本的类型
        /// </summary>
        /// <param name="localDBVersion">传递它的原因是：此值可以用户修改，暂未保存，程序以界面传入的为准</param>
        /// <param name="dbVersionStyle"></param>
        /// <returns></returns>
        public static NewVersionType GetNewVersionType(string localDBVersion, DBVersionType dbVersionStyle)
        {
            SysVersion localVer = new SysVersion(GetLocalAppVersion(), localDBVersion);
            SysVersion remoteVer = SysVersion.GetRemoteVersion();
            return localVer.GetNewVersionType(remoteVer, dbVersionStyle);
        }
        /// <summary>
        /// 得到最新版本的类型
        /// </summary>
        /// <param name="remoteVer">远程服务器上的版本</param>
        /// <param name="dbVersionType">0-检查数据库脚本文件夹是否更新了;1-检查脚本文件列表的</param>
        /// <returns></returns>
        public NewVersionType GetNewVersionType(SysVersion remoteVer, DBVersionType dbVersionType)
        {
            if (remoteVer == null)
            {
                // An invalid remote version arrives as null and means no update.
                return NewVersionType.None;
            }
            // In folder mode only the application numbers are compared, and DBNo is ignored.
            if (dbVersionType == DBVersionType.DBScriptInFolder)
            {
                if (!VersionComparer.IsRightVersionGreater(this.AppNo, remoteVer.AppNo))
                {
                    return NewVersionType.None;
                }
                return NewVersionType.NewApplication;
            }
            else
            {
                bool appUpdated = VersionComparer.IsRightVersionGreater(this.AppNo, remoteVer.AppNo);
                bool dbUpdated = VersionComparer.IsRightVersionGreater(this.DBNo, remoteVer.DBNo);
                if (appUpdated)
                {
                    return dbUpdated ? NewVersionType.Both : NewVersionType.NewApplication;
                }
                return dbUpdated ? NewVersionType.NewDBVersion : NewVersionType.None;
            }
        }


    }
}
