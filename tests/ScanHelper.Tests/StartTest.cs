/*
 * Runs the built ScanHelper.exe as a separate process under mono, with images on its command line
 * and a settings file in a HOME of its own, waits for the renamed file to appear on disk, then
 * kills the process and checks the files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace ScanHelper.Tests
{
    public class StartTest : FormTest
    {
        // Launches the built program with these images and its own HOME, whose settings turn Auto Rename on.
        private Process start(params string[] images)
        {
            // The settings file here replaces the one the in-process tests use, and nothing is
            // shared with them.
            string home = Path.Combine(folder, "home");
            Directory.CreateDirectory(home);
            // Options come before the "-----" line and the profile after it; with the test folder
            // as base, "./novel" and the mask 000 give folder/novel/page001.jpg.
            File.WriteAllText(Path.Combine(home, "ScanHelperSettings.txt"), "ConfirmRename: False\nAutoRename: True\nBaseDirectory: " + folder +
                "\n-----\nLastProfile: True\nProfileCategory: Books\nProfileName: Novel\nProfileDirectory: ./novel\nProfileFileName: page\nProfileMask: 000\n");
            // Each path is quoted so that spaces in it survive as one argument.
            string arguments = "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScanHelper.exe") + "\"";
            foreach (string image in images)
                arguments += " \"" + image + "\"";
            ProcessStartInfo start = new ProcessStartInfo("mono", arguments);
            // Environment variables can be set only when the process is started without the shell.
            start.UseShellExecute = false;
            start.EnvironmentVariables["HOME"] = home;
            return Process.Start(start);
        }
        private string renamed(string name)
        {
            string path = Path.Combine(folder, "novel/" + name);
            // Waits up to 150 × 200 ms = 30 seconds, then returns the path whether or not the file
            // appeared, leaving the check to the caller.
            for (int i = 0; i < 150 && !File.Exists(path); i++)
                Thread.Sleep(200);
            return path;
        }

        [Fact]
        public void StartedWithAnImageItShowsItAndAutoRenamesItAfterTheCountDown()
        {
            string a = image("a.jpg", 101);
            Process p = start(a);
            // Five seconds in, the countdown has not run out, so a has not been renamed yet.
            Thread.Sleep(5000);
            Assert.True(File.Exists(a));
            string renamedA = renamed("page001.jpg");
            // Killed only after the rename, so the file checks below see its result.
            p.Kill();
            p.WaitForExit();
            Assert.True(File.Exists(renamedA));
            Assert.False(File.Exists(a));
        }

        [Fact]
        public void StartedWithABatchAnsweredYesItAutoRenamesEachImageAsTheNextLoads()
        {
            string a = image("a.jpg", 101);
            string b = image("b.jpg", 102);
            Process p = start(a, b);
            // The batch box is the started program's own: the Enter key answers it Yes.
            Process.Start("xdotool", "search --sync --onlyvisible --name \"Batch Process\" windowfocus --sync key Return").WaitForExit(60000);
            // Loading b renames a; b stays because its own countdown has not finished when the
            // process is killed.
            string renamedA = renamed("page001.jpg");
            p.Kill();
            p.WaitForExit();
            Assert.True(File.Exists(renamedA));
            Assert.False(File.Exists(a));
            Assert.True(File.Exists(b));
        }
    }
}
