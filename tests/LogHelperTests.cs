/*
 * Checks that each LogHelper.WriteLog call appends one line to Log.txt under the Personal folder.
 * HOME is pointed at a new temp folder so the log starts empty, and the old value is put back in
 * finally so later tests see it even if an assertion fails.
 */
using System;
using System.IO;
using LanleVel.Controls.VideoManager;
using Xunit;

namespace CamShow.Tests
{
    public class LogHelperTests
    {
        [Fact]
        public void MessageIsAppendedToTheLog()
        {
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string oldHome = Environment.GetEnvironmentVariable("HOME");
            Environment.SetEnvironmentVariable("HOME", home);
            try
            {
                Assert.True(LogHelper.WriteLog("first"));
                Assert.True(LogHelper.WriteLog("second"));

                // The library joins the path with backslashes, as on Windows.
                string log = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\CamShow" + @"\Log" + @"\Log.txt";
                // Two calls must give exactly these two lines in order, so each message goes on
                // its own line with nothing added.
                Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(log));
                File.Delete(log);
                Directory.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\CamShow" + @"\Log");
            }
            finally
            {
                Environment.SetEnvironmentVariable("HOME", oldHome);
            }
        }
    }
}
