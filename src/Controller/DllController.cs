/*
 * Scans a folder's top-level DLLs and collects the names of those containing a type that matches
 * one of two checks by base-class or interface full name, with an out flag telling whether any
 * matched the module check. Each check loads the assembly into the current process with
 * Assembly.LoadFrom.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace NorbeTo.Controller
{
    public static class DllController
    {
        /// <summary>
        /// Scans only the top level of the folder. A file is added twice if it matches both checks.
        /// isElderixPlugin becomes true if any file matches the module check.
        /// </summary>
        public static List<string> FindDllFilesThatImplementsInterface(string folder, out bool isElderixPlugin)
        {
            isElderixPlugin = false;
            List<string> result = new List<string>();

            // Cheking for Plugins
            var dlls = Directory.GetFiles(folder, "*.dll", SearchOption.TopDirectoryOnly);

            foreach (string file in dlls)
            {
                if (IsElderixDll(file))
                {
                    isElderixPlugin = true;
                    // Only the file name is stored, so callers must combine it with the folder to
                    // reach the file.
                    result.Add(Path.GetFileName(file));
                }

                if (IsPartnerDll(file))
                {
                    result.Add(Path.GetFileName(file));
                }
            }

            return result;
        }

        /// <summary>
        /// Names are compared as strings, so no reference to the Elderix assembly is needed; only
        /// the immediate base class is compared, and the first passing type ends the scan.
        /// </summary>
        private static bool IsPartnerDll(string file)
        {
            Assembly assembly = null;

            try
            {
                assembly = Assembly.LoadFrom(file);

                foreach (Type type in assembly.GetTypes())
                {
                    //checking for IPlugin
                    if (type.BaseType != null && type.BaseType.FullName == "Elderix.Plugin.PluginAdapter")
                    {
                        return true;
                    }

                    // Abstract types are skipped for the interface test but not for the base-class
                    // test above.
                    if (!type.IsAbstract && (type.GetInterfaces().Any(@interface => @interface.FullName == "Elderix.Plugin.IPlugin")))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                // Any failure from loading or GetTypes, such as a non-.NET file or unresolvable
                // dependencies, gives false.
                return false;
            }
            finally
            {
                if (assembly != null)
                {
                    assembly = null;
                }
            }

            return false;
        }

        /// <summary>
        /// Same procedure as IsPartnerDll, but matching SBO.AddonLogic.ModuleAdapter or
        /// SBO.AddonLogic.IModule.
        /// </summary>
        private static bool IsElderixDll(string file)
        {
            Assembly assembly = null;

            try
            {
                assembly = Assembly.LoadFrom(file);

                foreach (Type type in assembly.GetTypes())
                {
                    //checking for IModule
                    if (type.BaseType != null && type.BaseType.FullName == "SBO.AddonLogic.ModuleAdapter")
                    {
                        return true;
                    }

                    if (!type.IsAbstract && (type.GetInterfaces().Any(@interface => @interface.FullName == "SBO.AddonLogic.IModule")))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }
    }
}
