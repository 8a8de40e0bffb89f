/*
 * Installs the data access Ninject module as the CommonServiceLocator provider and checks the
 * services fetched with L.Get. It checks a directory wrapper, a connection-string factory whose
 * result exposes the catalog name, and an HTTP helper that posts a body to a one-shot local
 * HttpListener and returns its reply. The assembly attribute turns off parallel test runs for the
 * whole test assembly.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CommonServiceLocator;
using Ninject;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.DataAccess.SystemWrapper.Interface.IO;
using WinApp.UICommon;
using WinApp.Web;
using Xunit;

// Mono's class loader crashed now and then (SIGSEGV in mono_class_from_typeref_checked) when test classes loaded WinApp's types in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinApp.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void DataAccessModule_ServesItsHelpersThroughL()
        {
            var kernel = new StandardKernel(new WinAppDataAccessNinjectModule());
            // The locator provider is process-wide static state, so this replaces whatever
            // provider another test set.
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));

            Assert.True(L.Get<IDirectory>().Exists(Path.GetTempPath()));
            var ext = L.Get<IDbConnectionExtFactory>().CreateDbConnectionExt("Data Source=db1;Initial Catalog=Share;Integrated Security=True");
            // The expected name is the Initial Catalog value of the connection string.
            Assert.Equal("Share", ext.DatabaseName);

            // HttpHelper gets its request factory by constructor injection, and posts to a local listener.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            try
            {
                var server = Task.Run(() =>
                {
                    // GetContext blocks until one request arrives, so the task serves exactly one
                    // request. It wraps the posted body in an echo object, for example {"a":1}
                    // becomes {"echo":{"a":1}}.
                    var context = http.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    var reply = Encoding.UTF8.GetBytes("{\"echo\":" + body + "}");
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                });

                Assert.Equal("{\"echo\":{\"a\":1}}", L.Get<IHttpHelper>().GetResponse("http://127.0.0.1:" + port + "/api", "{\"a\":1}"));
                // Waiting rethrows any exception raised inside the server task.
                server.Wait();
            }
            finally
            {
                // Closing in finally releases the port even when an assertion fails.
                http.Close();
            }
        }
    }
}
