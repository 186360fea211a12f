/*
 * Round-trips values through LastSettingHelper's static LastSettings store and its lastsetting.xml
 * file. Each test clears LastSettings first because the store is shared static state, so entries
 * from one test would otherwise show up in the other.
 */
using System;
using System.IO;
using LastSettingMananger;
using Xunit;

namespace CamShow.Tests
{
    public class LastSettingHelperTests
    {
        [Fact]
        public void ValuesSavedAndLoadedBackKeepTheirTypes()
        {
            LastSettingHelper.LastSettings.Clear();
            // Writing the same key twice keeps the later value, so 2 is read back; writing null to
            // WaterMaskUpper later is expected to leave the earlier path in place.
            LastSettingHelper.WriteValue("CURSECLECT", 1);
            LastSettingHelper.WriteValue("CURSECLECT", 2);
            LastSettingHelper.WriteValue("BIGWIDTH", 100.5);
            LastSettingHelper.WriteValue("ShowTip", true);
            LastSettingHelper.WriteValue("Day", DayOfWeek.Friday);
            LastSettingHelper.WriteValue("WaterMaskUpper", @"Resources\logo.png");
            LastSettingHelper.WriteValue("WaterMaskUpper", null);
            // UnloadLastSetting must write the store to lastsetting.xml in the program folder,
            // which the load below reads once memory is cleared.
            LastSettingHelper.UnloadLastSetting();

            LastSettingHelper.LastSettings.Clear();
            // Read back from the program's folder, as App does at start.
            LastSettingHelper.LoadLastSetting(AppDomain.CurrentDomain.BaseDirectory + "lastsetting.xml");

            Assert.Equal(2, LastSettingHelper.ReadValue<int>("CURSECLECT"));
            Assert.Equal(100.5, LastSettingHelper.ReadValue<double>("BIGWIDTH"));
            Assert.True(LastSettingHelper.ReadValue<bool>("ShowTip"));
            Assert.Equal(DayOfWeek.Friday, LastSettingHelper.ReadValue<DayOfWeek>("Day"));
            Assert.Equal(@"Resources\logo.png", LastSettingHelper.ReadValue<string>("WaterMaskUpper"));
            // A key never written reads as default(T): 0 for int and null for string.
            Assert.Equal(0, LastSettingHelper.ReadValue<int>("NeverWritten"));
            Assert.Null(LastSettingHelper.ReadValue<string>("NeverWritten"));
        }

        [Fact]
        public void MissingFileLoadsNothing()
        {
            LastSettingHelper.LastSettings.Clear();
            LastSettingHelper.WriteValue("Kept", "yes");

            // A path with no file makes LoadLastSetting return false and leaves the entries
            // already in memory as they were.
            Assert.False(LastSettingHelper.LoadLastSetting(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")));
            Assert.Equal("yes", LastSettingHelper.ReadValue<string>("Kept"));
        }
    }
}
