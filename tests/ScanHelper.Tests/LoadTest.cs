/*
 * Checks each way images reach the form: a drop of several files, a double click that opens a file
 * dialog, a batch handed over by message that waits for the Load Batch button, and the warning
 * shown when the format changes from one image to the next.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace ScanHelper.Tests
{
    public class LoadTest : FormTest
    {
        [Fact]
        public void DropOfTwoFilesLoadsBoth()
        {
            openForm();
            string a = image("a.jpg", 101);
            string b = image("b.jpg", 102);
            drop(a, b);
            // The last dropped file is shown, and the strip holds the newest first: b in its first
            // box, a in its second.
            Assert.Equal(102, shownImage().Width);
            Panel strip = (Panel)find("previewPanel");
            Assert.Equal(102, ((PictureBox)strip.Controls[0]).Image.Width);
            Assert.Equal(101, ((PictureBox)strip.Controls[1]).Image.Width);
            Assert.Contains(b, find("mainImageLable").Text);
            Assert.Empty(dialogs);
        }

        [Fact]
        public void DoubleClickOpensAFileDialog()
        {
            openForm();
            string a = image("a.jpg", 101);
            // The queued answer types a's path into the file dialog, then presses Open.
            answer("Open|" + a);
            raise(find("mainImage"), "OnDoubleClick", EventArgs.Empty);
            pump(100);
            Assert.Equal(101, shownImage().Width);
            Assert.Single(dialogs);
        }

        [Fact]
        public void HandedOffBatchWaitsForLoadBatch()
        {
            openForm();
            string a = image("a.jpg", 101);
            string b = image("b.jpg", 102);
            // Answers the notice that a batch arrived; after it nothing is shown yet and the Load
            // Batch button appears.
            answer("No");
            // Each path quoted and followed by a space, the way the form receives a batch from a
            // second launch.
            form.sendStringMessage(TestForm.BATCH_FILE_NAMES, "\"" + a + "\" \"" + b + "\" ");
            Assert.Null(shownImage());
            Assert.True(find("loadBatchButton").Visible);
            // Answers the confirmation the Load Batch button shows; the asserts below show the
            // batch is loaded anyway.
            answer("No");
            click("loadBatchButton");
            Assert.Equal(102, shownImage().Width);
            Assert.Equal(101, ((PictureBox)find("previewImage2")).Image.Width);
            Assert.False(find("loadBatchButton").Visible);
            Assert.Equal(2, dialogs.Count);
            Assert.StartsWith("A new batch of images has been loaded", dialogs[0]);
            Assert.StartsWith("You are about to load a batch", dialogs[1]);
        }

        [Fact]
        public void AnImageOfAnotherTypeIsWarnedOf()
        {
            openForm();
            drop(image("a.jpg", 101));
            answer("OK");
            // A PNG after a JPEG: the image is still loaded, and the one OK dismisses the warning.
            drop(image("b.png", 102));
            Assert.Equal(102, shownImage().Width);
            Assert.Equal(new string[] { "Warning! The loaded image differs in format from the previous image. OK" }, dialogs);
        }
    }
}
