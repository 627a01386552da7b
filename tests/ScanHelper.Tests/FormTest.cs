/*
 * Base for the form tests: each test gets a fresh folder under the temp path, starts with no
 * settings file, opens a MainForm subclass and drives it by control name, through public members
 * or protected On... methods called by reflection, pumping messages after each step. Dialogs are
 * modal and block the test's own call, so a Windows Forms timer started in the constructor ticks
 * inside their message loop and presses a button taken from a queue the test filled beforehand.
 * Each dialog met is logged with the button pressed, for the tests to assert on. The assembly
 * attribute runs tests one at a time, as they share the settings file, the open-forms list and the
 * trash folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScanHelper.Tests
{
    // Shows a MainForm, uses its controls by name, answers its dialogs and makes the images it loads.
    public class FormTest : IDisposable
    {
        /// <summary>
        /// Deleted before each test so no settings carry over; tests that close and reopen the form
        /// depend on what the first form leaves here.
        /// </summary>
        protected static readonly string settingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ScanHelperSettings.txt");
        protected string folder;
        /// <summary>
        /// Null while no form is open, so closeForm, and with it Dispose, can run after a test that
        /// already closed the form.
        /// </summary>
        protected TestForm form;
        // The dialogs met, in order: their text, then the button pressed; "!" marks one no answer was queued for.
        protected List<string> dialogs = new List<string>();
        /// <summary>
        /// Buttons to press, used front first; an answer is removed only when a dialog actually
        /// showed a button with that text.
        /// </summary>
        private Queue<string> answers = new Queue<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it also runs inside a modal dialog's
        /// loop while the test's call is blocked there.
        /// </summary>
        private System.Windows.Forms.Timer answerTimer = new System.Windows.Forms.Timer();

        public FormTest()
        {
            // The "N" format gives 32 hex digits without dashes, so each test's folder name is
            // unique.
            folder = Path.Combine(Path.GetTempPath(), "scanhelper-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // File.Delete does not throw when the file is absent, so a clean start needs no
            // existence check.
            File.Delete(settingsPath);
            // A dialog stays up for about this long before the timer answers it.
            answerTimer.Interval = 100;
            answerTimer.Tick += new EventHandler(answerTimer_Tick);
            // The timer runs for the whole test, so a dialog no answer was queued for is still
            // dismissed, by its first button, and logged with "!".
            answerTimer.Start();
        }
        public void Dispose()
        {
            // xUnit creates one instance per test and disposes it afterwards, so a form left open
            // by a test is closed here.
            closeForm();
            answerTimer.Dispose();
        }

        protected void openForm()
        {
            form = new TestForm();
            form.Show();
            // Gives the form's load and startup work time to finish before the test looks at its
            // controls.
            pump(300);
        }
        protected void closeForm()
        {
            if (form != null)
            {
                // A dialog raised while closing is modal and is answered by the timer inside Close
                // itself; the pump afterwards lets remaining messages run before another form
                // opens.
                form.Close();
                form.Dispose();
                pump(100);
                form = null;
            }
        }
        protected Control find(string name)
        {
            // Searches nested containers too; with no control of that name, indexing the empty
            // array throws and fails the test.
            return form.Controls.Find(name, true)[0];
        }
        protected void click(string name)
        {
            Control c = find(name);
            // Buttons have a public PerformClick; other controls (labels, picture boxes, check
            // boxes) get their protected OnClick called, which for a check box also toggles
            // Checked.
            if (c is Button)
                ((Button)c).PerformClick();
            else
                raise(c, "OnClick", EventArgs.Empty);
            // Lets handlers, timers and posted messages that the click set off run before the test
            // asserts.
            pump(100);
        }
        protected void type(string name, string text)
        {
            // Setting Text raises TextChanged as typing would, but no key events.
            find(name).Text = text;
            pump(50);
        }
        protected static void raise(Control c, string method, EventArgs e)
        {
            // Calls the control's protected event method so its own handlers run as if the user
            // acted; the argument must be of the type that method takes.
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }
        protected static void pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // A do-while pumps at least once even for zero; DoEvents runs pending messages, the
            // answer timer's ticks included, and the sleep keeps the loop from spinning.
            do
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            while (DateTime.Now < end);
        }

        // Queues the button to press on the next dialog; "Open|path" types path in a file dialog first.
        protected void answer(string button)
        {
            answers.Enqueue(button);
        }
        private void answerTimer_Tick(object sender, EventArgs e)
        {
            // Any visible open form other than the main one is treated as a dialog; only one is
            // answered per tick.
            foreach (Form f in Application.OpenForms)
            {
                if (f is MainForm || !f.Visible)
                    continue;
                // With nothing queued, wanted is empty, matches no button, and the first button is
                // pressed and logged with "!".
                string wanted = (answers.Count > 0) ? answers.Peek() : "";
                string typed = null;
                // "Open|/tmp/x/a.jpg" splits into the button "Open" and the text "/tmp/x/a.jpg".
                if (wanted.Contains("|"))
                {
                    typed = wanted.Substring(wanted.IndexOf('|') + 1);
                    wanted = wanted.Substring(0, wanted.IndexOf('|'));
                }
                List<Control> controls = new List<Control>();
                // Buttons and combo boxes may sit inside nested containers, so the whole control
                // tree is flattened, depth first.
                collect(f, controls);
                Button first = null;
                Button chosen = null;
                foreach (Control c in controls)
                {
                    if (c is Button && c.Visible)
                    {
                        if (first == null) first = (Button)c;
                        // Access-key ampersands are stripped, so "&Yes" matches "Yes"; if several
                        // buttons match, the last one found wins.
                        if (c.Text.Replace("&", "") == wanted) chosen = (Button)c;
                    }
                    // The exact type test skips ComboBox subclasses; the typed text goes into each
                    // plain ComboBox in the dialog.
                    if (typed != null && c.GetType() == typeof(ComboBox))
                        c.Text = typed;
                }
                // The queued answer is kept when no button matched, so a stray dialog does not use
                // up an answer meant for a later one.
                if (chosen == null)
                    chosen = first;
                else
                    answers.Dequeue();
                // A message box keeps its text in a private field of this name; other dialogs are
                // logged by their title.
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                // A box "Save?" answered as queued with "No" is logged "Save? No"; the same box
                // with nothing queued and OK as first button is logged "Save? !OK".
                dialogs.Add((text != null ? (string)text.GetValue(f) : f.Text) + (chosen.Text.Replace("&", "") == wanted ? " " : " !") + chosen.Text.Replace("&", ""));
                chosen.PerformClick();
                // One dialog per tick; a dialog opened by this click is answered on a later tick.
                return;
            }
        }
        private static void collect(Control parent, List<Control> into)
        {
            foreach (Control c in parent.Controls)
            {
                into.Add(c);
                // Depth first: a container's own children follow it in the list before its next
                // sibling.
                collect(c, into);
            }
        }

        // A new image file of this width (each test image gets its own width, so that it can be told apart on screen).
        protected string image(string name, int width)
        {
            string path = Path.Combine(folder, name);
            // Tests tell images apart by Width alone; the height is fixed at 60.
            Bitmap b = new Bitmap(width, 60);
            Graphics g = Graphics.FromImage(b);
            // The red channel comes from the width, for example 101 gives red 101 and 300 gives
            // 44.
            g.Clear(Color.FromArgb(width % 256, 120, 200));
            g.Dispose();
            // A ".png" name is saved as PNG and any other name as JPEG.
            b.Save(path, path.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
            b.Dispose();
            return path;
        }
        protected void addProfile(string category, string name, string directory, string fileNameBase, string mask)
        {
            // The combo boxes are set through Text, so a category or name not listed yet can be
            // entered.
            type("categoryComboBox", category);
            type("profileNameComboBox", name);
            type("specificDirectoryTextBox", directory);
            type("fileNameBaseTextBox", fileNameBase);
            type("sequenceMaskTextBox", mask);
            click("addButton");
        }
        protected Image shownImage()
        {
            return ((PictureBox)find("mainImage")).Image;
        }
        protected void drop(params string[] files)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, files);
            // OnDragDrop is called directly with a FileDrop data object, so DragEnter and the
            // effect it would set are not exercised.
            raise(find("mainImage"), "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
            pump(100);
        }
    }
}
