/*
 * Appends timestamped messages to a per-day text file in a Logs folder beside the running
 * executable, with one file per product and version.
 */
using System.Reflection;
using System;
using System.IO;

namespace NorbeTo.Controller
{
    public class LogController
    {
        private readonly string _product;
        private readonly string _version;
        private readonly string _execPath;

        public LogController(string product, string version)
        {
            _product = product;
            _version = version;

            var assembly = Assembly.GetExecutingAssembly();
            // Removing the executable's file name from its location leaves its directory, ending
            // in a separator.
            _execPath = assembly.Location.Replace("NorbeTo.exe", string.Empty);
        }
        public void WriteToLog(string message)
        {
            if (!Directory.Exists(_execPath + "\\Logs"))
            {
                Directory.CreateDirectory(_execPath + "\\Logs");
            }

            // The true argument opens the file for appending, so calls on the same day share one
            // file, and DateTime.Today starts a new file each day.
            using (TextWriter w = new StreamWriter(string.Format("{0}\\Logs\\Log for {1}_{2}_{3}.txt", _execPath, DateTime.Today.ToString("yyyy-MM-dd"), _product, _version), true))
            {
                w.WriteLine("{0} - {1}", DateTime.Now, message);
            }
        }
    }
}
