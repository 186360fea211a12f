/*
 * Covers two saved states: a Settings object serialized to an XML file through SerializableUtils
 * and FileUtils, and the language choice CfgHelper keeps in the file at CfgPath.
 */
using System;
using System.IO;
using CamShow.Helper;
using CamShow.InfomationModel;
using CamShow_Language;
using Xunit;

namespace CamShow.Tests
{
    public class SettingsAndLanguageTests
    {
        [Fact]
        public void SettingsFileRoundTripsAndAMissingFileReadsEmpty()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // ReadFile on a file that does not exist must return an empty string, not throw.
            Assert.Empty(FileUtils.ReadFile(file));

            FileUtils.WriteFile(file, SerializableUtils.Serialize(new Settings { CurrentRestorePath = @"D:\Saved" }));
            Settings settings = SerializableUtils.Deserialize<Settings>(FileUtils.ReadFile(file));

            Assert.Equal(@"D:\Saved", settings.CurrentRestorePath);
            File.Delete(file);
        }

        [Fact]
        public void LanguageChoiceIsReadBackAtTheNextLoad()
        {
            CfgHelper.StrLanguageXml = "Dictionary_Language_EN.xaml";
            // Setting StrLanguageXml is expected to have written CfgPath already, so its text is
            // kept here and written back before the second Load.
            string saved = File.ReadAllText(CfgHelper.CfgPath);

            File.Delete(CfgHelper.CfgPath);
            // With the file gone, Load must fall back to DefaultLanguageXml.
            CfgHelper.Load();
            Assert.Equal(CfgHelper.DefaultLanguageXml, CfgHelper.StrLanguageXml);

            File.WriteAllText(CfgHelper.CfgPath, saved);
            CfgHelper.Load();
            Assert.Equal("Dictionary_Language_EN.xaml", CfgHelper.StrLanguageXml);
            File.Delete(CfgHelper.CfgPath);
        }
    }
}
