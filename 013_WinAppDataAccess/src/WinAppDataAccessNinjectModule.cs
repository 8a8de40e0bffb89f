/*
 * Registers the data-access interfaces with Ninject, so that resolving each interface yields its
 * file, directory, HTTP, database or connection-factory implementation.
 */
using Ninject.Modules;
using WinApp.DataAccess.Connection;
using WinApp.DataAccess.Interfaces;
using WinApp.DataAccess.SystemWrapper.Interface.IO;
using WinApp.DataAccess.SystemWrapper.Interface.Net;
using WinApp.DataAccess.SystemWrapper.Wrapper.IO;
using WinApp.DataAccess.SystemWrapper.Wrapper.Net;
using WinApp.DataAccess.Tooler;
using WinApp.Web;

namespace WinApp.DataAccess
{
    public class WinAppDataAccessNinjectModule : NinjectModule
    {
        /// <summary>
        /// None of the bindings sets a scope, so Ninject's default transient scope applies and each
        /// resolution creates a new instance, for example a new DBHelper for every request of
        /// IDBHelper.
        /// </summary>
        public override void Load()
        {
            Bind<IFile>().To<FileWrapper>();
            Bind<IDirectory>().To<DirectoryWrap>();
            Bind<IFileInfo>().To<FileInfoWrap>();
            Bind<IMultipleResultsHelper>().To<MultipleResultsHelper>();
            Bind<IHttpHelper>().To<HttpHelper>();
            Bind<IDBHelper>().To<DBHelper>();
            Bind<IDbConnectionExtFactory>().To<DbConnectionExtFactory>();
            Bind<IHttpWebRequestWrapFactory>().To<HttpWebRequestWrapFactory>();
            Bind<IHttpWebRequestWrap>().To<HttpWebRequestWrap>();
        }
    }
}
