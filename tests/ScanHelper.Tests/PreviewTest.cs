/*
 * Checks the preview strip that lists loaded images newest first, removing the shown image to the
 * trash folder, and the status label, whose text cycles through statistics on its own until
 * clicked and then steps one per click.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ScanHelper.Tests
{
    public class PreviewTest : FormTest
    {
        /// <summary>
        /// Boxes are named previewImage1, previewImage2 and so on; an empty box gives 0.
        /// </summary>
        private int previewWidth(int box)
        {
            Image img = ((PictureBox)find("previewImage" + box)).Image;
            return (img == null) ? 0 : img.Width;
        }

        [Fact]
        public void StripScrollsThroughTheCache()
        {
            openForm();
            drop(image("1.jpg", 101), image("2.jpg", 102), image("3.jpg", 103), image("4.jpg", 104), image("5.jpg", 105));
            // Five images are loaded but the strip has three boxes at this form width.
            Assert.Equal(3, find("previewPanel").Controls.Count);
            click("nextPreviewButton");
            Assert.Equal(105, previewWidth(1));
            click("previousPreviewButton");
            click("previousPreviewButton");
            click("previousPreviewButton");
            Assert.Equal(new int[] { 103, 102, 101 }, new int[] { previewWidth(1), previewWidth(2), previewWidth(3) });
            // Clicking a preview box shows its image in the main picture.
            click("previewImage3");
            Assert.Equal(101, shownImage().Width);
            click("nextPreviewButton");
            Assert.Equal(new int[] { 104, 103, 102 }, new int[] { previewWidth(1), previewWidth(2), previewWidth(3) });
            // A wider form, once OnResizeEnd runs, gets five boxes, refilled from the newest
            // image.
            form.Width += 400;
            raise(form, "OnResizeEnd", EventArgs.Empty);
            Assert.Equal(new int[] { 105, 104, 103, 102, 101 }, new int[] { previewWidth(1), previewWidth(2), previewWidth(3), previewWidth(4), previewWidth(5) });
            Assert.Empty(dialogs);
        }

        [Fact]
        public void DeleteRecyclesTheActiveImage()
        {
            openForm();
            string a = image("a.jpg", 101);
            string b = image("b.jpg", 102);
            drop(a, b);
            // The shown image is b, the last dropped; it goes to the trash folder under local
            // application data.
            click("deleteButton");
            Assert.False(File.Exists(b));
            string trash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Trash/files");
            Assert.True(File.Exists(Path.Combine(trash, "b.jpg")));
            // After removal a is shown and the strip holds only a, so the second box is empty.
            Assert.Equal(101, shownImage().Width);
            Assert.Equal(new int[] { 101, 0 }, new int[] { previewWidth(1), previewWidth(2) });
            Assert.Empty(dialogs);
        }

        [Fact]
        public void StatusClicksStopTheCyclingThenStep()
        {
            openForm();
            drop(image("a.jpg", 101));
            // The first click stops the cycling; five and a half seconds with no change show it
            // stays stopped.
            click("statusLabel");
            string stopped = find("statusLabel").Text;
            pump(5500);
            Assert.Equal(stopped, find("statusLabel").Text);
            string shown = "";
            // Four clicks show the four statistics once each, starting wherever the cycle stopped.
            for (int i = 0; i < 4; i++)
            {
                click("statusLabel");
                shown += find("statusLabel").Text + ";";
            }
            // Searching in the text doubled finds the sequence whichever of the four came first.
            Assert.Contains("Total Files Loaded: 1;Files Per Hour (Total): ", shown + shown);
            // One file in ten minutes is a rate of 1 × 60 / 10 = 6 per hour.
            Assert.Contains(";File Per Hour (Last 10 Minutes): 6;Free Drive Space: ", shown + shown);
        }
    }
}
