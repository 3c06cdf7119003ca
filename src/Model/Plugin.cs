/*
 * Holds the settings that describe a plugin package: source and output folders, four-part version
 * strings for the plugin and for B1UP, identifying and descriptive texts, partner contact details,
 * a license flag, a 64-bit flag and a list of DLL names. XmlSerializer maps each public field to a
 * child element of a Plugin root element, named like the field.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NorbeTo.Model
{
    [XmlRoot("Plugin")]
    public class Plugin
    {
        [XmlElement("PluginFolder")]
        public string PluginFolder;

        [XmlElement("OutputFolder")] 
        public string OutputFolder;

        /// <summary>
        /// Version parts are kept as strings, so nothing here checks that they are numeric or
        /// present.
        /// </summary>
        [XmlElement("PluginMajor")]
        public string PluginMajor;

        [XmlElement("PluginMinor")]
        public string PluginMinor;

        [XmlElement("PluginBuild")]
        public string PluginBuild;

        [XmlElement("PluginRevision")]
        public string PluginRevision;

        [XmlElement("B1UPMajor")] 
        public string B1UPMajor;

        [XmlElement("B1UPMinor")]
        public string B1UPMinor;

        [XmlElement("B1UPBuild")]
        public string B1UPBuild;

        [XmlElement("B1UPRevision")]
        public string B1UPRevision;

        [XmlElement("PluginIdentifier")] 
        public string PluginIdentifier;

        [XmlElement("PluginName")] 
        public string PluginName;

        [XmlElement("PluginDescription")] 
        public string PluginDescription;

        [XmlElement("PluginMoreInformation")] 
        public string PluginMoreInformation;

        [XmlElement("PartnerName")]
        public string PartnerName;

        [XmlElement("PartnerEmail")] 
        public string PartnerEmail;

        /// <summary>
        /// Bool fields are written as true or false, and they stay false when the element is
        /// missing from the file being read.
        /// </summary>
        [XmlElement("PluginRequireLicense")]
        public bool PluginRequireLicense;

        [XmlElement("Is64BitPlugin")]
        public bool Is64BitPlugin;

        /// <summary>
        /// With XmlElement on a list, each entry is written as its own Dlls element directly under
        /// the root, with no wrapping element.
        /// </summary>
        [XmlElement("Dlls")] 
        public List<string> Dlls;

        public Plugin(string pluginFolder,
                      string pluginIdentifier,
                      string pluginName,
                      string pluginDescription,
                      string pluginMoreInformation,
                      string partnerName,
                      string partnerEmail,
                      string outputFolder,
                      string pluginMajor,
                      string pluginMinor,
                      string pluginBuild,
                      string pluginRevision,
                      string b1UPMajor,
                      string b1UPMinor,
                      string b1UPBuild,
                      string b1UPRevision,
                      List<string> dlls,
                      bool pluginRequireLicense,
                      bool is64BitPlugin)
        {
            PluginFolder = pluginFolder;
            PluginIdentifier = pluginIdentifier;
            PluginName = pluginName;
            PluginDescription = pluginDescription;
            PluginMoreInformation = pluginMoreInformation;
            PartnerName = partnerName;
            PartnerEmail = partnerEmail;
            OutputFolder = outputFolder;
            PluginMajor = pluginMajor;
            PluginMinor = pluginMinor;
            PluginBuild = pluginBuild;
            PluginRevision = pluginRevision;
            B1UPMajor = b1UPMajor;
            B1UPMinor = b1UPMinor;
            B1UPBuild = b1UPBuild;
            B1UPRevision = b1UPRevision;
            PluginRequireLicense = pluginRequireLicense;
            // The caller's list instance is stored, not copied, so later changes to that list show
            // up here.
            Dlls = dlls;
            Is64BitPlugin = is64BitPlugin;
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object before it
        /// fills the fields during deserialization.
        /// </summary>
        public Plugin(){}
    }
}
