/*
 * Round-trips settings through real files in a temporary folder, reopening MPD_Xml after each
 * using block because only Dispose writes to disk. The cases cover overwrites, unparsable and
 * missing values, section replacement and order, nested instances on one path, and LanguageStrings
 * reading a saved file.
 */
using System;
using System.IO;
using MPDisplay.Utils;
using MPDisplayConfig;
using Xunit;

public class MPD_XmlTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder, which Dispose
    /// deletes along with its contents.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    [Fact]
    public void SavedSettingsLoadBackAndMissingOrBadValuesGiveDefaults()
    {
        var file = Path.Combine(folder, "MPDisplay.xml");
        using (var xml = new MPD_Xml(file))
        {
            xml.SetValue("Connection", "IPAddress", "localhost");
            xml.SetValue("Connection", "Port", 4000);
            // The second write reuses the Port entry, so 5000 is read back, not 4000.
            xml.SetValue("Connection", "Port", 5000);
            xml.SetValue("ScreenSettings", "CustomResolution", true);
            xml.SetValue("ScreenSettings", "ScreenWidth", "wide");
            // The read below expects "Language_de", so this relies on that type's ToString
            // returning its XmlName.
            xml.SetValue("GlobalSkinSettings", "Language", new Language { XmlName = "Language_de", DisplayName = "Deutsch" });
        }
        using (var xml = new MPD_Xml(file))
        {
            Assert.Equal("localhost", xml.GetValueAsString("Connection", "IPAddress", "127.0.0.1"));
            Assert.Equal(5000, xml.GetValueAsInt("Connection", "Port", 44444));
            Assert.True(xml.GetValueAsBool("ScreenSettings", "CustomResolution", false));
            Assert.Equal("Language_de", xml.GetValueAsString("GlobalSkinSettings", "Language", "Language_en"));
            // "wide" fails int parsing, so the default 1024 comes back, just as defaults do for
            // the absent ScreenHeight entry and the absent Skin section.
            Assert.Equal(1024, xml.GetValueAsInt("ScreenSettings", "ScreenWidth", 1024));
            Assert.Equal(768, xml.GetValueAsInt("ScreenSettings", "ScreenHeight", 768));
            Assert.Equal("Arrow", xml.GetValueAsString("Skin", "CursorStyle", "Arrow"));
        }
    }

    [Fact]
    public void SavedHoversReplaceTheOldOnesInOrder()
    {
        var file = Path.Combine(folder, "Language_en.xml");
        using (var xml = new MPD_Xml(file))
        {
            xml.SetValue("Language", "LongName", "English");
            xml.SetValue("Hovers", "Old", "old.png");
        }
        using (var xml = new MPD_Xml(file))
        {
            // Removing and then re-adding appends a new Hovers section after Language, so "Old" is
            // gone and the new entries come back in insertion order.
            xml.RemoveSection("Hovers");
            xml.SetValue("Hovers", "TV Guide", "tv.png");
            // An empty value is still kept as an entry and reads back as "".
            xml.SetValue("Hovers", "New...", "");
        }
        using (var xml = new MPD_Xml(file))
        {
            var hovers = xml.EntryListWithValues("Hovers");
            Assert.Equal(new[] { new[] { "TV Guide", "tv.png" }, new[] { "New...", "" } }, hovers);
            Assert.Equal("English", xml.GetValueAsString("Language", "LongName", "????"));
            Assert.Empty(xml.EntryListWithValues("Missing"));
        }
    }

    [Fact]
    public void ExportKeepsWhatTheInnerWritersSaved()
    {
        var path = Path.Combine(folder, "MPD_UserSettings.xml");
        using (var outer = new MPD_Xml(path))
        {
            // The inner instance saves on its Dispose. The outer one set nothing, so its later
            // Dispose does not write its empty tree over the file.
            using (var xml = new MPD_Xml(path))
            {
                xml.SetValue("Connection", "Port", 44444);
            }
        }
        using (var xml = new MPD_Xml(path))
        {
            Assert.Equal(44444, xml.GetValueAsInt("Connection", "Port", 0));
        }
    }

    [Fact]
    public void LanguageStringsTakeTheFileAndKeepEnglishDefaults()
    {
        var file = Path.Combine(folder, "Language_de.xml");
        using (var xml = new MPD_Xml(file))
        {
            xml.SetValue("ConfigStrings", "Label_Main_Cancel", "Abbrechen");
        }
        var strings = new LanguageStrings(file);
        Assert.Equal("Abbrechen", strings.Label_Main_Cancel);
        Assert.Equal("OK", strings.Label_Main_Ok);
        // An entry absent from the file is expected to keep its English text, and an empty path is
        // expected to give all defaults.
        Assert.Equal("OK", new LanguageStrings(string.Empty).Label_Main_Ok);
    }
}
