/*
 * Builds a solution by running MSBuild 4.0 from the Windows directory against Build.proj or
 * Build64bit.proj beside the executable, passing the solution and output folder as MSBuild
 * properties. The child process's PATH is extended with fixed tool folders, its standard output is
 * captured in full and written to the given log as one entry, and the call blocks until MSBuild
 * exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

namespace NorbeTo.Controller
{
    public class MSBuildProcessController
    {
       

        public static void MsBuildProcess(string buildSln, string outputDir, LogController log, bool is64BitPlugin)
        {
            var assembly = Assembly.GetExecutingAssembly();
            var p = new ProcessStartInfo();

            var windir = Environment.GetEnvironmentVariable("windir");
            p.FileName = string.Format("{0}\\Microsoft.NET\\Framework\\v4.0.30319\\MSBuild.exe", windir);

            // EnvironmentVariables starts as a copy of this process's environment, so this appends
            // to the inherited PATH; the returned string begins with a semicolon to separate it
            // from the existing entries.
            p.EnvironmentVariables["PATH"] += GetEnvironmentVariables();

            var execPath = assembly.Location.Replace("NorbeTo.exe",  string.Empty);

            string buildproj;

            if (is64BitPlugin)
            {
                buildproj = execPath + "Build64bit.proj";   
            }
            else
            {
                buildproj = execPath + "Build.proj";   
            }
            
            var arguments = new StringBuilder();
            arguments.Append(" /v:d");
            arguments.AppendFormat(" /p:OutDir=\"{0}\"", outputDir);
            arguments.AppendFormat(" /p:AddonSolutionName=\"{0}\" ", buildSln);
            // Example: outputDir C:\Out and buildSln App.sln give the arguments /v:d
            // /p:OutDir="C:\Out" /p:AddonSolutionName="App.sln" followed by the quoted project
            // path.
            arguments.AppendFormat(" \"{0}\"", buildproj);

            p.Arguments = arguments.ToString();
            p.ErrorDialog = true;
            p.UseShellExecute = false;
            var process = new Process();
            process.StartInfo = p;
            process.StartInfo.RedirectStandardOutput = true;

            process.Start();
            // Output is read to the end before WaitForExit, because waiting first could stall if
            // MSBuild fills the redirected pipe buffer.
            var result = process.StandardOutput.ReadToEnd();
            log.WriteToLog(result);
            process.WaitForExit();
            process.Close();
        }

        static string GetEnvironmentVariables()
        {
            var result = new StringBuilder();

            result.Append(";c:\\Program Files (x86)\\Microsoft F#\\v4.0\\;");
            result.Append("c:\\Program Files (x86)\\Microsoft Visual Studio 10.0\\VSTSDB\\Deploy;");
            result.Append("c:\\Program Files (x86)\\Microsoft Visual Studio 10.0\\Common7\\IDE\\;");
            result.Append("c:\\Program Files (x86)\\Microsoft Visual Studio 10.0\\VC\\BIN;");
            result.Append("c:\\Program Files (x86)\\Microsoft Visual Studio 10.0\\Common7\\Tools;");
            result.Append("c:\\Windows\\Microsoft.NET\\Framework\\v4.0.30319;");
            result.Append("c:\\Windows\\Microsoft.NET\\Framework\\v3.5;");
            result.Append("c:\\Program Files (x86)\\Microsoft Visual Studio 10.0\\VC\\VCPackages;");
            result.Append("C:\\Program Files (x86)\\HTML Help Workshop;");
            result.Append("c:\\Program Files (x86)\\Microsoft SDKs\\Windows\\v7.0A\\bin\\NETFX 4.0 Tools;");
            result.Append("c:\\Program Files (x86)\\Microsoft SDKs\\Windows\\v7.0A\\bin;");

            return result.ToString();
        }

        /// <summary>
        /// Copies resourceFile into tempResourceDir under its own name, overwriting any existing
        /// copy; a missing source is skipped without error.
        /// </summary>
        private static void CopyFile(string tempResourceDir, string resourceFile)
        {
            if (File.Exists(resourceFile))
            {
                var fi = new FileInfo(resourceFile);
                var fileName = tempResourceDir + "\\" + fi.Name;
                File.Copy(resourceFile, fileName, true);
            }
        }
    }
}
