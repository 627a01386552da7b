using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace ScanHelper.Tests
{
    public class StartTest : FormTest
    {
        [Fact]
        public void StartedWithAnImageItShowsItAndAutoRenamesItAfterTheCountDown()
        {
            string home = Path.Combine(folder, "home");
            Directory.CreateDirectory(home);
            File.WriteAllText(Path.Combine(home, "ScanHelperSettings.txt"), "ConfirmRename: False\nAutoRename: True\nBaseDirectory: " + folder +
                "\n-----\nLastProfile: True\nProfileCategory: Books\nProfileName: Novel\nProfileDirectory: ./novel\nProfileFileName: page\nProfileMask: 000\n");
            string a = image("a.jpg", 101);
            string renamed = Path.Combine(folder, "novel/page001.jpg");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScanHelper.exe") + "\" \"" + a + "\"");
            start.UseShellExecute = false;
            start.EnvironmentVariables["HOME"] = home;
            Process p = Process.Start(start);
            Thread.Sleep(5000);
            Assert.True(File.Exists(a));
            for (int i = 0; i < 150 && !File.Exists(renamed); i++)
                Thread.Sleep(200);
            p.Kill();
            p.WaitForExit();
            Assert.True(File.Exists(renamed));
            Assert.False(File.Exists(a));
        }
    }
}
