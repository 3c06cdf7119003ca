using System;
using System.IO;
using System.Runtime.CompilerServices;
using NorbeTo.Controller;
using NorbeTo.Model;
using Xunit;

namespace NorbeTo.Tests
{
    /// <summary>
    /// Builds the sample solution through the start; kept in one class so that no two builds of it
    /// run at once.
    /// </summary>
    public class StartTests
    {
        private static string Solution([CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "Sample", "Sample.sln");
        }

        private static Plugin Start(bool is64BitPlugin, string outputFolder)
        {
            var settings = Path.GetTempFileName();
            SeralizerController.SerializeToXML(new Plugin { PluginName = Guid.NewGuid().ToString("N"), PartnerName = "partner", OutputFolder = outputFolder,
                PluginMajor = "1", PluginMinor = "0", PluginBuild = "2", PluginRevision = "3", Is64BitPlugin = is64BitPlugin }, settings);

            typeof(Plugin).Assembly.EntryPoint.Invoke(null, new object[] { new[] { settings, Path.GetFullPath(Solution()) } });

            return SeralizerController.DeserializeFromXML(settings);
        }

        private static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        private static string DayLog(Plugin saved)
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Plugin).Assembly.Location), "Logs",
                string.Format("Log for {0}_{1}_1.0.2.3.txt", DateTime.Today.ToString("yyyy-MM-dd"), saved.PluginName)));
        }

        [Fact]
        public void StartBuildsListsTheDllsAndLogs()
        {
            var output = NewFolder();
            File.WriteAllText(Path.Combine(output, "junk.dll"), "not an assembly");

            var saved = Start(false, output);

            Assert.Equal(new[] { "SampleModule.dll", "SamplePlugin.dll" }, saved.Dlls.ToArray());
            Assert.Equal("partner", saved.PartnerName);
            Assert.Equal(output, saved.OutputFolder);
            var log = DayLog(saved);
            Assert.Contains("Build.proj", log);
            Assert.Contains("Build succeeded", log);
        }

        [Fact]
        public void StartBuilds64BitPluginsThroughTheirOwnProj()
        {
            var saved = Start(true, NewFolder());

            Assert.Contains("SamplePlugin.dll", saved.Dlls);
            Assert.Contains("Build64bit.proj", DayLog(saved));
        }

        [Fact]
        public void OnlyAModuleDllMakesAnElderixPlugin()
        {
            var built = Start(false, NewFolder()).OutputFolder;
            var scanned = NewFolder();
            File.Copy(Path.Combine(built, "SamplePlugin.dll"), Path.Combine(scanned, "SamplePlugin.dll"));
            bool isElderixPlugin;

            Assert.Equal(new[] { "SamplePlugin.dll" }, DllController.FindDllFilesThatImplementsInterface(scanned, out isElderixPlugin).ToArray());
            Assert.False(isElderixPlugin);

            File.Copy(Path.Combine(built, "SampleModule.dll"), Path.Combine(scanned, "SampleModule.dll"));
            DllController.FindDllFilesThatImplementsInterface(scanned, out isElderixPlugin);
            Assert.True(isElderixPlugin);
        }
    }
}
