/*
 * Checks the option controls and the settings file: the confirm-before-rename prompt, thumbnail
 * loading, which load sources start the auto-rename countdown, and that settings come back after a
 * close and reopen unless the file was changed elsewhere meanwhile.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ScanHelper.Tests
{
    public class OptionsTest : FormTest
    {
        /// <summary>
        /// An empty directory and mask put renamed files straight into the test folder as
        /// page1.jpg, page2.jpg and so on.
        /// </summary>
        private void addProfile()
        {
            type("baseDirectoryTextBox", folder);
            addProfile("Books", "Novel", "", "page", "");
        }
        private bool countingDown()
        {
            // The countdown is part of the check box text, as in "Auto Rename (15)", so a change
            // across a bit over a second means it is running.
            string before = find("autoRenameCheckBox").Text;
            pump(1100);
            return before != find("autoRenameCheckBox").Text;
        }

        [Fact]
        public void ConfirmRenameNoLeavesTheFile()
        {
            openForm();
            addProfile();
            string a = image("a.jpg", 101);
            drop(a);
            // Confirmation is on until renameConfirmCheckBox is clicked, so Rename asks first, and
            // No leaves a where it is.
            answer("No");
            click("renameButton");
            Assert.True(File.Exists(a));
            Assert.False(File.Exists(Path.Combine(folder, "page1.jpg")));
            Assert.Single(dialogs);
            Assert.StartsWith("About to rename:", dialogs[0]);
        }

        [Fact]
        public void ThumbnailModeLoadsASmallerImage()
        {
            openForm();
            click("thumbnailModeCheckBox");
            drop(image("a.jpg", 2000));
            // With thumbnail mode on, a 2000-pixel-wide file is shown narrower.
            Assert.True(shownImage().Width < 2000);
        }

        [Fact]
        public void AutoRenameAllowedBoxesDecideWhichLoadsCountDown()
        {
            openForm();
            addProfile();
            // Turns the rename confirmation off, so auto renames do not stop at a prompt.
            click("renameConfirmCheckBox");
            click("autoRenameCheckBox");
            drop(image("a.jpg", 101));
            // Drops do not count down while the manual-load box is unticked, as it is at start.
            Assert.False(countingDown());
            answer("OK");
            // Ticking it shows a notice, answered OK, and from then on drops count down.
            click("autoRenameManualCheckBox");
            drop(image("b.jpg", 102));
            Assert.True(countingDown());
            answer("OK");
            // The command-load box starts ticked, so this click turns it off: the message load
            // renames the image still counting down, the first rename and so page1.jpg, and starts
            // no countdown for c.
            click("autoRenameCmdCheckBox");
            form.sendStringMessage(TestForm.FILE_NAME, image("c.jpg", 103));
            Assert.True(File.Exists(Path.Combine(folder, "page1.jpg")));
            Assert.False(countingDown());
            Assert.Equal(new string[] { "This will only effect files loaded from now on. OK", "This will only effect files loaded from now on. OK" }, dialogs);
        }

        [Fact]
        public void SettingsAreKeptUnlessTheFileChangedOnDisk()
        {
            // Unticking confirm, ticking thumbnail and manual load, and typing a process name and
            // a base folder are what the reopened form must show again.
            openForm();
            click("renameConfirmCheckBox");
            click("thumbnailModeCheckBox");
            answer("OK");
            click("autoRenameManualCheckBox");
            type("focusProcessTextBox", "gimp");
            type("baseDirectoryTextBox", folder);
            closeForm();
            openForm();
            Assert.False(((CheckBox)find("renameConfirmCheckBox")).Checked);
            Assert.True(((CheckBox)find("thumbnailModeCheckBox")).Checked);
            Assert.True(((CheckBox)find("autoRenameManualCheckBox")).Checked);
            Assert.Equal("gimp", find("focusProcessTextBox").Text);
            Assert.Equal(folder, find("baseDirectoryTextBox").Text);
            // Adding a line and pushing the write time a minute ahead makes the file look changed
            // since the form read it.
            File.AppendAllText(settingsPath, "Changed: elsewhere\n");
            File.SetLastWriteTime(settingsPath, DateTime.Now.AddMinutes(1));
            // On close the form asks about the outside change; No keeps that change in the file
            // instead of writing over it.
            answer("No");
            closeForm();
            Assert.Contains("Changed: elsewhere", File.ReadAllText(settingsPath));
            // The first dialog is the notice from ticking the manual-load box.
            Assert.Equal(2, dialogs.Count);
            Assert.StartsWith("The settings file has been updated", dialogs[1]);
        }
    }
}
