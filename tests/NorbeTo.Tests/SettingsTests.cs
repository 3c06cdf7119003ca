using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using NorbeTo.Controller;
using NorbeTo.Model;
using Xunit;

namespace NorbeTo.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsLoadBackUnchanged()
        {
            var path = Path.GetTempFileName();
            var plugin = new Plugin("folder", "id", "name", "description", "more", "partner", "partner@example.com", "out",
                "1", "2", "3", "4", "5", "6", "7", "8", new List<string> { "A.dll", "B.dll" }, true, true);

            SeralizerController.SerializeToXML(plugin, path);
            var loaded = SeralizerController.DeserializeFromXML(path);

            Assert.Equal(new[] { "A.dll", "B.dll" }, loaded.Dlls);
            Assert.True(loaded.PluginRequireLicense);
            Assert.True(loaded.Is64BitPlugin);
            Assert.Equal("partner@example.com", loaded.PartnerEmail);
            Assert.Equal("out", loaded.OutputFolder);
            Assert.Equal("8", loaded.B1UPRevision);
        }

        [Fact]
        public void SettingsWithDtdAreRefused()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "<?xml version=\"1.0\"?><!DOCTYPE Plugin [<!ENTITY x \"y\">]><Plugin><PluginName>&x;</PluginName></Plugin>");

            var refused = Assert.Throws<InvalidOperationException>(() => SeralizerController.DeserializeFromXML(path));
            Assert.IsType<XmlException>(refused.InnerException);
            SeralizerController.SerializeToXML(new Plugin(), path);
        }
    }
}
