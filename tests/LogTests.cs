/*
 * Checks where Log writes and what each entry holds. With no settings, each level writes to
 * logs/LEVEL_name.txt, and every call appends a line with the message, a date marker and a
 * timestamp. Two tests load a config through Probe, once in a separate AppDomain and once in an
 * ASP.NET host. They show LogDirApp resolved under the application base and a ~/ LogDirWeb path
 * mapped to the site root.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using ClientCommonDLL.Common;
using Xunit;

public class LogTests
{
    [Fact]
    public void LevelsAppendToTheirFilesInLogDir()
    {
        string path = Log.Instance.GetFullPath("ERROR_orders.txt");
        Assert.Equal(Path.Combine("logs", "ERROR_orders.txt"), path);
        File.Delete(path);
        Log.ERROR("orders", "first");
        Log.ERROR("orders", "second");
        // Splitting on CRLF and dropping empty entries keeps a trailing newline from adding to the
        // count.
        string[] lines = File.ReadAllText(path).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(2, lines.Length);
        Assert.StartsWith("second 日期:", lines[1]);
        // Substring(10) skips the six characters of "second", a space and the three-character
        // marker, leaving a timestamp that must parse and fall within the last minute.
        Assert.InRange(DateTime.Parse(lines[1].Substring(10)), DateTime.Now.AddMinutes(-1), DateTime.Now);

        // Each delegate is paired with the prefix its file should carry; for example, Log.IP_die
        // with host writes logs/IP_die_host.txt.
        var levels = new Action<string, string>[] { Log.WARN, Log.INFO, Log.DEBUG, Log.IP_die, Log.IP_alive };
        var prefixes = new[] { "WARN", "INFO", "DEBUG", "IP_die", "IP_alive" };
        for (int i = 0; i < levels.Length; i++)
        {
            string file = Path.Combine("logs", prefixes[i] + "_host.txt");
            File.Delete(file);
            levels[i]("host", prefixes[i]);
            Assert.StartsWith(prefixes[i] + " 日期:", File.ReadAllText(file));
        }
    }

    /// <summary>
    /// Deriving from MarshalByRefObject lets the test call Probe across the domain boundary, so
    /// logging runs with that domain's config and base directory.
    /// </summary>
    public class Probe : MarshalByRefObject
    {
        public string WriteApp()
        {
            Log.INFO("app", "in app");
            return Log.Instance.GetFullPath("INFO_app.txt");
        }

        public string WriteWeb()
        {
            // A HttpContext built on SimpleWorkerRequest gives Log a current web context, the case
            // in which the test expects the LogDirWeb path.
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("default.aspx", "", new StringWriter()));
            Log.INFO("web", "in web");
            return Log.Instance.GetFullPath("INFO_web.txt");
        }
    }

    static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    static string Settings(string key, string value)
    {
        return "<configuration><appSettings><add key=\"" + key + "\" value=\"" + value + "\" /></appSettings></configuration>";
    }

    [Fact]
    public void LogDirAppIsUnderTheBaseDirectory()
    {
        string config = Path.Combine(TempDir(), "app.config");
        File.WriteAllText(config, Settings("LogDirApp", "applogs"));
        var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
        AppDomain domain = AppDomain.CreateDomain("app", null, setup);
        try
        {
            var probe = (Probe)domain.CreateInstanceAndUnwrap(typeof(Probe).Assembly.FullName, typeof(Probe).FullName);
            string path = probe.WriteApp();
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "applogs", "INFO_app.txt"), path);
            Assert.Contains("in app 日期:", File.ReadAllText(path));
            File.Delete(path);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void LogDirWebIsMappedByTheWebApplication()
    {
        string siteDir = TempDir();
        string bin = Directory.CreateDirectory(Path.Combine(siteDir, "bin")).FullName;
        File.WriteAllText(Path.Combine(siteDir, "Web.config"), Settings("LogDirWeb", "~/App_Data/logs"));
        // The ASP.NET host loads assemblies from the site's bin folder, so the test and library
        // assemblies are copied there first.
        foreach (var asm in new[] { typeof(Probe).Assembly, typeof(Log).Assembly })
        {
            File.Copy(asm.Location, Path.Combine(bin, Path.GetFileName(asm.Location)));
        }
        var probe = (Probe)ApplicationHost.CreateApplicationHost(typeof(Probe), "/", siteDir);
        string path = probe.WriteWeb();
        Assert.Equal(Path.Combine(siteDir, "App_Data", "logs", "INFO_web.txt"), path);
        Assert.Contains("in web 日期:", File.ReadAllText(path));
    }
}
