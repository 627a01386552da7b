/*
 * Drives renaming through the form with a profile sending images to out/novel under the test
 * folder as page001, page002 and so on: a plain run of renames, the overwrite prompt, the timed
 * auto rename with pause, the profile editing buttons and what is kept after reopening, and the
 * refusals for a bad name or no profile.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ScanHelper.Tests
{
    public class RenameTest : FormTest
    {
        /// <summary>
        /// The base folder typed into the form; a profile directory such as "./novel" is taken
        /// relative to it.
        /// </summary>
        private string baseDirectory;

        private void openFormWithProfile()
        {
            openForm();
            baseDirectory = Path.Combine(folder, "out");
            type("baseDirectoryTextBox", baseDirectory);
            // The mask "000" pads numbers to three digits, so 1 becomes 001.
            addProfile("Books", "Novel", "./novel", "page", "000");
        }
        private string renamed(string name)
        {
            // Where a renamed file with this name is expected: out/novel/name.
            return Path.Combine(Path.Combine(baseDirectory, "novel"), name);
        }

        [Fact]
        public void RenameMovesEachImageToTheNextNameInTheSequence()
        {
            openFormWithProfile();
            // Turns the confirmation off, so these renames go ahead without a dialog.
            click("renameConfirmCheckBox");
            string a = image("a.jpg", 101);
            string b = image("b.jpg", 102);
            drop(a);
            // renameInfoLabel shows the target before anything moves; the number advances only
            // after a rename, so b gets 002.
            Assert.Contains("To: " + renamed("page001.jpg"), find("renameInfoLabel").Text);
            click("renameButton");
            drop(b);
            Assert.Contains("To: " + renamed("page002.jpg"), find("renameInfoLabel").Text);
            click("renameButton");
            Assert.False(File.Exists(a) || File.Exists(b));
            Assert.True(File.Exists(renamed("page001.jpg")) && File.Exists(renamed("page002.jpg")));
            Assert.Empty(dialogs);
        }

        [Fact]
        public void OverwritePromptNoKeepsBothYesRecyclesTheOldFile()
        {
            openFormWithProfile();
            click("renameConfirmCheckBox");
            Directory.CreateDirectory(renamed(""));
            // An older, 150-pixel-wide file already holds the first target name.
            File.Move(image("old.jpg", 150), renamed("page001.jpg"));
            string a = image("a.jpg", 101);
            drop(a);
            // No to the overwrite prompt leaves both a and the existing page001.jpg untouched.
            answer("No");
            click("renameButton");
            Assert.True(File.Exists(a));
            Assert.Equal(150, Image.FromFile(renamed("page001.jpg")).Width);
            // Yes sends the old page001.jpg to the trash folder and then renames a to that name;
            // the widths tell the two files apart.
            answer("Yes");
            click("renameButton");
            Assert.False(File.Exists(a));
            Assert.Equal(101, Image.FromFile(renamed("page001.jpg")).Width);
            string trash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Trash/files");
            Assert.Equal(150, Image.FromFile(Path.Combine(trash, "page001.jpg")).Width);
            Assert.Equal(2, dialogs.Count);
            // Both dialogs are the overwrite prompt, answered No then Yes.
            Assert.StartsWith("The file you are renameing to", dialogs[0]);
            Assert.EndsWith(" Yes", dialogs[1]);
        }

        [Fact]
        public void AutoRenameCountsDownPausesAndRenamesBeforeTheNextLoad()
        {
            openFormWithProfile();
            click("renameConfirmCheckBox");
            click("autoRenameCheckBox");
            string a = image("a.jpg", 101);
            string b = image("b.jpg", 102);
            // A load by message starts a 15-second countdown shown in the check box text.
            form.sendStringMessage(TestForm.FILE_NAME, a);
            Assert.Equal("Auto Rename (15)", find("autoRenameCheckBox").Text);
            pump(2100);
            // After 2.1 seconds either 13 or 14 may show, since the ticks are not aligned with the
            // pump.
            Assert.Contains(find("autoRenameCheckBox").Text, new string[] { "Auto Rename (13)", "Auto Rename (14)" });
            // Pausing freezes the count, and a is not renamed while paused.
            click("pauseCheckBox");
            string held = find("autoRenameCheckBox").Text;
            pump(2100);
            Assert.Equal(held, find("autoRenameCheckBox").Text);
            Assert.True(File.Exists(a));
            // A new load while a's rename is pending renames a first, even paused, so it becomes
            // page001.jpg.
            form.sendStringMessage(TestForm.FILE_NAME, b);
            Assert.True(File.Exists(renamed("page001.jpg")));
            // Once unpaused, b's countdown runs out; the file is checked every 200 ms for up to 20
            // seconds.
            click("pauseCheckBox");
            for (int i = 0; i < 100 && File.Exists(b); i++)
                pump(200);
            Assert.True(File.Exists(renamed("page002.jpg")));
            // After that rename the count shows 15 again.
            Assert.Equal("Auto Rename (15)", find("autoRenameCheckBox").Text);
            Assert.Empty(dialogs);
        }

        [Fact]
        public void ProfilesAreAddedPickedUpdatedResetRemovedAndKept()
        {
            openFormWithProfile();
            click("renameConfirmCheckBox");
            Directory.CreateDirectory(Path.Combine(baseDirectory, "maps"));
            type("categoryComboBox", "Maps");
            type("profileNameComboBox", "City");
            type("specificDirectoryTextBox", Path.Combine(baseDirectory, "maps"));
            answer("OK");
            // The button turns an absolute path under the base folder into "./maps"; the OK
            // answers the one dialog it shows.
            click("specificDirectoryButton");
            Assert.Equal("./maps", find("specificDirectoryTextBox").Text);
            type("fileNameBaseTextBox", "map");
            type("sequenceMaskTextBox", "00");
            click("addButton");
            drop(image("a.jpg", 101));

            ComboBox categories = (ComboBox)find("categoryComboBox");
            // Picking a category fills in its profile and updates the rename preview; the Maps
            // mask "00" gives map01.
            categories.SelectedItem = "Books";
            pump(50);
            Assert.Equal("Novel", find("profileNameComboBox").Text);
            Assert.Equal("./novel", find("specificDirectoryTextBox").Text);
            Assert.EndsWith("novel/page001.jpg", find("renameInfoLabel").Text);
            categories.SelectedItem = "Maps";
            pump(50);
            Assert.Equal("City", find("profileNameComboBox").Text);
            Assert.EndsWith("maps/map01.jpg", find("renameInfoLabel").Text);

            type("fileNameBaseTextBox", "plan");
            // Update stores the new base name in the selected profile, and the preview follows.
            click("updateButton");
            Assert.EndsWith("maps/plan01.jpg", find("renameInfoLabel").Text);
            // A rename takes the profile's number to 2.
            click("renameButton");
            Assert.EndsWith("maps/plan02.jpg", find("renameInfoLabel").Text);
            // Reset takes the number back to 1.
            click("resetButton");
            Assert.EndsWith("maps/plan01.jpg", find("renameInfoLabel").Text);
            ((ComboBox)find("profileNameComboBox")).SelectedIndex = 0;
            // Removing City, the only Maps profile, also drops the Maps category, leaving Books
            // alone.
            click("removeButton");
            Assert.Equal(1, categories.Items.Count);
            Assert.Equal("Books", categories.Items[0]);

            // The category selected at close is the one brought back on reopen, with its profile's
            // fields and the base folder.
            categories.SelectedItem = "Books";
            closeForm();
            openForm();
            Assert.Equal("Novel", find("profileNameComboBox").Text);
            Assert.Equal("page", find("fileNameBaseTextBox").Text);
            Assert.Equal(baseDirectory, find("baseDirectoryTextBox").Text);
            Assert.Single(dialogs);
        }

        [Fact]
        public void AnInvalidNameOrNoProfileIsRefused()
        {
            openForm();
            // Two answers: one for the refusal to tick auto rename with no profile, one for the
            // refusal of the bad name below.
            answer("OK");
            answer("OK");
            click("autoRenameCheckBox");
            Assert.False(((CheckBox)find("autoRenameCheckBox")).Checked);
            baseDirectory = folder;
            // A base name of "a/b" cannot make a valid new name, so Rename refuses and a stays.
            addProfile("Books", "Novel", "", "a/b", "000");
            string a = image("a.jpg", 101);
            drop(a);
            click("renameButton");
            Assert.True(File.Exists(a));
            Assert.Equal(new string[] { "Can't select auto mode with no active rename profile. OK", "Failed to generate a vaild new file name. Please check the parameters and try again. OK" }, dialogs);
        }
    }
}
