// Configures a named log4net repository from a log4net config embedded beside a type, pointing its file appender at a log file under the program folder.
using System;
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;

namespace MelriRel.DataExchange
{
    public static class Log4NetHelper
    {
        /// <summary>
        /// An existing repository with this name is reused, otherwise one is created. The resource
        /// name is the type's namespace plus "." plus configName, so namespace A.B and
        /// "log4net.config" give "A.B.log4net.config". A missing resource throws before any
        /// appender is changed.
        /// </summary>
        public static void LoadConfigure(string repository, Type type, string configName, string subFolderName = null, string fileName = null, string appenderName = null)
        {
            var repo = LogManager.GetAllRepositories().FirstOrDefault(x => x.Name == repository) ?? LogManager.CreateRepository(repository);
            using (var stream = type.Assembly.GetManifestResourceStream(type.Namespace + "." + configName))
            {
                if (stream == null) throw new FileNotFoundException("Embedded log4net configuration not found.", configName);
                XmlConfigurator.Configure(repo, stream);
            }
            // Without a fileName, the file paths from the embedded config stay as they are.
            if (fileName == null) return;
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, subFolderName ?? "");
            Directory.CreateDirectory(folder);
            // A null appenderName moves every file appender to the same file. ActivateOptions
            // applies the new File value to the appender.
            foreach (var appender in repo.GetAppenders().OfType<FileAppender>().Where(x => appenderName == null || x.Name == appenderName))
            {
                appender.File = Path.Combine(folder, fileName);
                appender.ActivateOptions();
            }
        }
    }
}
