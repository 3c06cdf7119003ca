using System;
using NorbeTo.Controller;

namespace NorbeTo
{
    static class Program
    {
        /// <summary>
        /// Loads the settings file, builds the solution into its output folder, finds the plugin and
        /// module DLLs there and saves them back into the settings file.
        /// </summary>
        static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: NorbeTo.exe <settings.xml> <solution.sln>");
                return;
            }

            var plugin = SeralizerController.DeserializeFromXML(args[0]);
            var version = string.Join(".", plugin.PluginMajor, plugin.PluginMinor, plugin.PluginBuild, plugin.PluginRevision);
            var log = new LogController(plugin.PluginName, version);

            MSBuildProcessController.MsBuildProcess(args[1], plugin.OutputFolder, log, plugin.Is64BitPlugin);

            bool isElderixPlugin;
            plugin.Dlls = DllController.FindDllFilesThatImplementsInterface(plugin.OutputFolder, out isElderixPlugin);
            SeralizerController.SerializeToXML(plugin, args[0]);

            foreach (var dll in plugin.Dlls)
            {
                Console.WriteLine(dll);
            }

            Console.WriteLine("isElderixPlugin: {0}", isElderixPlugin);
        }
    }
}
