/*
 * Runs the main window of an image-review tool that shows newly loaded image files, keeps the five
 * most recent in a cache with clickable previews, and moves each file to a name produced by the
 * selected rename profile, either on request or after a countdown. Files arrive from the command
 * line, the open dialog, drag and drop, or WM_COPYDATA messages sent by a second launch, which
 * hands its arguments to the running instance and closes. Every load goes through loadImage, which
 * first fires any pending auto-rename of the current image, then pushes the new image into the
 * cache and restarts the countdown. Profile edits flow between the combo boxes, text boxes and the
 * profile list through a refresh chain that ends in updateInfoLabels. All settings and profiles
 * are written to a key-value text file on close and read back on load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ShellInteraction;

namespace ScanHelper
{
    public partial class MainForm : Form
    {
        // Constants
        private const uint WM_COPYDATA = 0x004A;
        private const bool actuallyRename = true;
        /// <summary>
        /// Separates key from value on each settings line, e.g. "ProfileMask: 000"; splitValue
        /// splits at its first occurrence.
        /// </summary>
        private const string FileCategoryDelimiter = ": ";
        /// <summary>
        /// Keys of the settings file: the global keys are written first, then one block of Profile
        /// keys for each profile.
        /// </summary>
        private const string FileConfirmRename = "ConfirmRename";
        private const string FileUseThumbnailMode = "UseThumbnailMode";
        private const string FileFocusApplication = "FocusApplication";
        private const string FileAutoRename = "AutoRename";
        private const string FileAutoRenameAllowedAutomated = "AutoRenameAutomated";
        private const string FileAutoRenameAllowedManual = "AutoRenameManual";
        private const string FileBaseDirectory = "BaseDirectory";
        private const string FileLastProfile = "LastProfile";
        /// <summary>
        /// A line holding only this text starts each profile block in the settings file.
        /// </summary>
        private const string FileProfileDelimiter = "-----";
        private const string FileProfileCategory = "ProfileCategory";
        private const string FileProfileName = "ProfileName";
        private const string FileProfileDirectory = "ProfileDirectory";
        private const string FileProfileFileName = "ProfileFileName";
        private const string FileProfileMask = "ProfileMask";
        private const string FileProfileAutoUpdate = "ProfileAutoUpdate";
        /// <summary>
        /// A double quote wraps each filename when a batch is packed into one string, so paths
        /// containing spaces survive the round trip.
        /// </summary>
        private const string filenameConjoiner = "\"";
        /// <summary>
        /// Number of one-minute buckets used for the short-term files-per-hour figure.
        /// </summary>
        private const int ShortAverageDuration = 10;
        /// <summary>
        /// Number of views the status label cycles through, numbered 0 to 3 in updateInfoStatus.
        /// </summary>
        private const int TotalInfoStatus = 4;
        private const bool WarnImageTypeChanged = true;
        /// <summary>
        /// Number of loaded images kept in memory and the upper bound on the number of preview
        /// boxes.
        /// </summary>
        private const int imageCacheSize = 5;

        // Globals
        private DateTime startTime = DateTime.Now;
        /// <summary>
        /// Total images loaded since start, shown directly and used for the overall hourly rate.
        /// </summary>
        private int filesOpened;
        /// <summary>
        /// Per-minute load counts: slot 0 is the current minute and older minutes sit at higher
        /// indexes, shifted along by fileLoadedStats.
        /// </summary>
        private int[] filesOpenedMinute = new int[ShortAverageDuration];
        /// <summary>
        /// Whole minutes since startTime at the last recorded load, compared with the current value
        /// to detect when a new bucket must begin.
        /// </summary>
        private long statsLastMinute;
        /// <summary>
        /// When true the status label advances on each statusTimer tick; clicks on the label turn
        /// this off or toggle it.
        /// </summary>
        private bool autoUpdateInfoStatus = true;
        /// <summary>
        /// Index of the status view shown, from 0 to TotalInfoStatus - 1.
        /// </summary>
        private int currentInfoStatus;
        /// <summary>
        /// Cache slot shown in the first preview box; redoSampleImageBoxes keeps it at most
        /// imageCacheSize minus the box count so every box maps to a valid slot.
        /// </summary>
        private int previewOffset;
        /// <summary>
        /// Extension of the previously loaded image, compared with each new one by
        /// warnImageFormateChanged.
        /// </summary>
        private String lastImageFormat = "";
        /// <summary>
        /// False until the first image loads, so the first load never produces a format warning.
        /// </summary>
        private bool lastImageFormatValid = false;
        /// <summary>
        /// Settings file in the user's Personal folder, read in MainForm_Load and rewritten when
        /// the form closes.
        /// </summary>
        private string settingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ScanHelperSettings.txt");
        private string dumpFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Scan Helper Deleted Images");
        /// <summary>
        /// Process whose main window is brought to the front after each load; the settings file and
        /// the text box can replace this default.
        /// </summary>
        private string focusProcessName = "mpnex20";
        /// <summary>
        /// Stays false until MainForm_Load has applied the settings, so an instance that forwards
        /// its files and closes early does not write the settings file.
        /// </summary>
        private bool allowSaveSettings = false;
        private const bool confirmOverwrite = true;
        /// <summary>
        /// When true, rename asks before moving each file.
        /// </summary>
        private bool confirmRename = true;
        /// <summary>
        /// When true, loadImage keeps a reduced copy sized to the main picture box instead of the
        /// full image.
        /// </summary>
        private bool useThumbnailMode = false;
        /// <summary>
        /// Countdown length in timer ticks; with the one-second interval set by resetAutoRename
        /// this is 15 seconds.
        /// </summary>
        private const int AutoRenameSeconds = 15;
        /// <summary>
        /// AutoRenameable value given to images from the command line or from another instance.
        /// </summary>
        private bool autoRenameAllowedAutomated = true;
        /// <summary>
        /// AutoRenameable value given to images opened by dialog or dropped on the main picture.
        /// </summary>
        private bool autoRenameAllowedManual = false;
        /// <summary>
        /// AutoRenameable value given to images loaded from a batch.
        /// </summary>
        private bool autoRenameAllowedBatch = true;
        /// <summary>
        /// Backing fields; assign through AutoRenameActive and AutoRenameCountDown so the checkbox
        /// caption follows the change.
        /// </summary>
        private bool _autoRenameActive;
        private int _autoRenameCountDown;
        /// <summary>
        /// Write time of the settings file when it was last read or written; saveSettings compares
        /// against it to detect another writer.
        /// </summary>
        private DateTime fileLastModifiedTime = DateTime.Now;
        /// <summary>
        /// Batches from the command line or from other instances, waiting to be loaded one at a
        /// time in arrival order by loadBatch.
        /// </summary>
        private Queue<BatchJob> batches = new Queue<BatchJob>();

        // WinAPI specific
        private enum MessageType : uint { UNSPECIFIED, FILE_NAME, BATCH_FILE_NAMES };

        /// <summary>
        /// Brings the focus process's main window to the front after each load.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow", CharSet = CharSet.Auto)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Sends WM_COPYDATA to a running instance; the call returns only after that window has
        /// handled the message.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        // Data
        private ImageCache activeImage;
        /// <summary>
        /// Newest image in slot 0 and oldest in the last slot; loadImage shifts entries up one slot
        /// and releases the image that falls off the end.
        /// </summary>
        private ImageCache[] imageCache = new ImageCache[imageCacheSize];
        /// <summary>
        /// Every profile in the order loaded or added, which is also the order saveSettings writes
        /// them.
        /// </summary>
        private List<RenameProfile> renameProfiles = new List<RenameProfile>();
        /// <summary>
        /// Profile that rename uses; while null, renaming does nothing and setAutoRename refuses to
        /// turn auto mode on.
        /// </summary>
        private RenameProfile activeRenameProfile;


        // Functions //
        public MainForm()
        {
            InitializeComponent();
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Set size
            Rectangle rec = Screen.GetWorkingArea(this);
            // Places the window on the right half of the screen's working area at full height,
            // e.g. a working area 1920 wide gives Left 960 and Width 960.
            this.Left = rec.Width / 2;
            this.Top = 0;
            this.Width = this.Left;
            this.Height = rec.Height;
            mainImage.AllowDrop = true;

            // Determine startup settings
            loadSettings();
            // args[0] is the program path, so exactly one extra argument is treated as a single
            // file and two or more as a batch.
            string[] args = Environment.GetCommandLineArgs();
            List<string> files = new List<string>();
            if (args.Length >= 2)
            {
                MessageType src;
                string cmd;
                if (args.Length == 2)
                {
                    cmd = args[1];
                    src = MessageType.FILE_NAME;
                }
                else
                {
                    for (int i = 1; i < args.Length; i++)
                    {
                        files.Add(args[i]);
                    }
                    // Packs the batch into one quoted string so it fits in a single message to
                    // another instance.
                    cmd = mangleBatchFilenames(files);
                    src = MessageType.BATCH_FILE_NAMES;
                }

                // Offers the files to any other window of a process with this name; if a send
                // succeeds this instance closes before allowSaveSettings is set, leaving the
                // settings file untouched.
                if (sendStringMessage(Process.GetCurrentProcess().ProcessName, (uint)src, cmd))
                {
                    Close();
                    return;
                }
                // No other instance took the files, so this instance handles them itself.
                if (src == MessageType.FILE_NAME)
                    loadImage(cmd, autoRenameAllowedAutomated);
                else
                {
                    newBatch(files);
                }
            }

            // Pushes the loaded values back through the setters so every checkbox and text box
            // matches them, including the defaults when no settings file exists.
            setConfirmRename(confirmRename);
            setUseThumbnailMode(useThumbnailMode);
            setAutoRename(AutoRenameActive);
            setAutoRenameAllowedAutomated(autoRenameAllowedAutomated);
            setAutoRenameAllowedManual(autoRenameAllowedManual);
            setFocusApplication(focusProcessName);
            // From here on, closing the form writes the settings file.
            allowSaveSettings = true;
            updateBatchVisualState();

            // Builds the preview boxes for the current panel width, then selects the Rename button
            // as the starting focus.
            redoSampleImageBoxes();
            renameButton.Select();

        }
        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            // Preview box count depends on panel width, so the boxes are rebuilt after each
            // resize.
            redoSampleImageBoxes();
        }
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_COPYDATA)
            {
                // lParam points to the sender's CopyDataStruct, whose data is only guaranteed
                // during this message, so processCopiedData copies the bytes out before returning.
                CopyDataStruct cds = (CopyDataStruct)m.GetLParam(typeof(CopyDataStruct));
                processCopiedData(cds);
            }
            base.WndProc(ref m);
        }
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // saveSettings returns false if the user declines to overwrite a newer settings file;
            // closing continues either way.
            saveSettings();
        }

        private void mainImage_DoubleClick(object sender, EventArgs e)
        {
            // Allows one existing file; it loads with the manual-load auto-rename permission.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.Multiselect = false;
            ofd.ShowReadOnly = false;
            ofd.ValidateNames = true;
            DialogResult r = ofd.ShowDialog();
            if (r == DialogResult.OK)
            {
                loadImage(ofd.FileName, autoRenameAllowedManual);
            }
        }
        private void openFileButton_Click(object sender, EventArgs e)
        {
            // Does nothing when no image is active or its file has been moved or deleted outside
            // the program.
            if ((activeImage != null) && (File.Exists(activeImage.Filename)))
            {
                Process.Start(activeImage.Filename);
            }
        }
        /// <summary>
        /// Maps a clicked preview box to a cache slot using the number in its name plus the current
        /// preview offset.
        /// </summary>
        public void PreviewImage_Click(object sender, EventArgs e)
        {
            // Extract number.
            UInt32 nextImage = 0;
            PictureBox p = (PictureBox)sender;
            // Collects every digit in the box name as one number, e.g. "previewImage2" gives 2,
            // which with previewOffset 1 selects cache slot 2.
            foreach (Char c in p.Name)
            {
                if (Char.IsDigit(c))
                {
                    nextImage *= 10; // Up the base of all current numbers.
                    nextImage += UInt32.Parse(c.ToString()); // Add the new number.
                }
            }
            changeActiveImage((int)nextImage - 1 + previewOffset);

        }
        private void mainImage_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; anything else shows the no-drop cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Link;
            else
                e.Effect = DragDropEffects.None;
        }
        private void mainImage_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                Object o = e.Data.GetData(DataFormats.FileDrop);
                // Dropped files load in list order; each load fires any pending auto-rename of the
                // previous image, and the last file ends up active.
                if (o is string[])
                {
                    string[] files = (string[])o;
                    for (int i = 0; i < files.Length; i++)
                        loadImage(files[i], autoRenameAllowedManual);
                }

            }
        }
        private void loadBatchButton_Click(object sender, EventArgs e)
        {
            loadBatch();
        }
        private void PreviousPreviewButton_Click(object sender, EventArgs e)
        {
            // Moves the preview window toward older images, stopping when the last box reaches the
            // oldest slot, e.g. with 2 boxes the offset can rise to 3.
            if (previewOffset + previewImages() < imageCacheSize) previewOffset++;
            updateImages();
        }
        private void NextPreviewButton_Click(object sender, EventArgs e)
        {
            // Moves the preview window toward newer images, stopping at slot 0.
            if (previewOffset > 0) previewOffset--;
            updateImages();
        }
        private void statusLabel_Click(object sender, EventArgs e)
        {
            // A first click freezes the status view; later clicks step through the views by hand.
            if (autoUpdateInfoStatus)
                autoUpdateInfoStatus = false;
            else
                nextInfoStatus();
        }
        
        private void statusLabel_DoubleClick(object sender, EventArgs e)
        {
            // Double-click switches automatic cycling on or off.
            autoUpdateInfoStatus = !autoUpdateInfoStatus;
        }

        private void directoryButton_Click(object sender, EventArgs e)
        {
            // Opens the folder of the active image, skipping it when that folder no longer exists.
            if (activeImage != null)
            {
                String dir = Path.GetDirectoryName(activeImage.Filename);
                if (Directory.Exists(dir))
                    Process.Start("explorer", dir);
            }
        }
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            deleteActiveImage();
        }
        private void AutoRenameTimer_Tick(object sender, EventArgs e)
        {
            // Runs once a second while the countdown is active; when auto mode has been turned off
            // it just stops the timer and resets the count.
            if (AutoRenameActive)
            {
                // The Pause button holds the count without stopping the timer.
                if (!pauseCheckBox.Checked) AutoRenameCountDown -= 1;
                // At zero the timer is stopped before renaming, so it cannot tick again while
                // rename's dialogs are open.
                if (AutoRenameCountDown == 0)
                {
                    startStopAutoRename(false);
                    autoRename();
                }
            }
            else
            {
                startStopAutoRename(false);
            }
        }
        private void statusTimer_Tick(object sender, EventArgs e)
        {
            // Fires every five seconds, as set in the designer.
            if (autoUpdateInfoStatus)
                nextInfoStatus();
        }

        private void AutoRenameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAutoRename(autoRenameCheckBox.Checked);
        }
        private void RenameButton_Click(object sender, EventArgs e)
        {
            rename();
        }
        private void RenameConfirmCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setConfirmRename(renameConfirmCheckBox.Checked);
        }
        private void thumbnailModeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setUseThumbnailMode(thumbnailModeCheckBox.Checked);
        }
        private void autoRenameCmdCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAutoRenameAllowedAutomated(autoRenameCmdCheckBox.Checked);
        }
        private void autoRenameManualCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAutoRenameAllowedManual(autoRenameManualCheckBox.Checked);
        }
        private void autoRenameCmdCheckBox_Click(object sender, EventArgs e)
        {
            // Shown after each click on either permission checkbox, because these settings are
            // only read when a file loads.
            warnAutoRenameChangedAllowed();
        }
        private void autoRenameManualCheckBox_Click(object sender, EventArgs e)
        {
            warnAutoRenameChangedAllowed();
        }
        private void focusProcessTextBox_TextChanged(object sender, EventArgs e)
        {
            setFocusApplication(focusProcessTextBox.Text);
        }

        private void BaseDirectoryTextBox_TextChanged(object sender, EventArgs e)
        {
            // The base directory is held statically on RenameProfile, so every profile shares it.
            RenameProfile.CommonDirectory = baseDirectoryTextBox.Text;
        }
        private void BaseDirectoryButton_Click(object sender, EventArgs e)
        {
            // Starts the dialog at the current path; the result is written back even after Cancel,
            // then simplifyPath shortens the specific directory if it lies under the base.
            folderBrowserDialog.SelectedPath = baseDirectoryTextBox.Text;
            folderBrowserDialog.ShowDialog();
            baseDirectoryTextBox.Text = folderBrowserDialog.SelectedPath;
            simplifyPath();
        }
        private void SpecificDirectoryButton_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = specificDirectoryTextBox.Text;
            folderBrowserDialog.ShowDialog();
            specificDirectoryTextBox.Text = folderBrowserDialog.SelectedPath;
            simplifyPath();
        }
        private void CategoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Drops the active profile when the category no longer matches it, then lists only the
            // profiles in the new category.
            if ((activeRenameProfile != null) && (activeRenameProfile.Category != categoryComboBox.Text))
                activeRenameProfile = null;
            refreshProfilesComboBox();
            // Selecting index 0 picks the first profile of the category, which raises
            // ProfileNameComboBox_SelectedIndexChanged and makes it active.
            if ((activeRenameProfile == null) || (activeRenameProfile.Category != categoryComboBox.Text))
                profileNameComboBox.SelectedIndex = 0;
        }
        private void ProfileNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateActiveRenameProfile();
        }
        private void AutoUpdateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Takes effect at once, without pressing Update.
            if (activeRenameProfile != null)
                activeRenameProfile.AutoUpdateSequenceMask = autoUpdateCheckBox.Checked;
        }
        private void ResetButton_Click(object sender, EventArgs e)
        {
            // Stores any unsaved edits first so the refresh does not overwrite them, restarts the
            // sequence at 1, shows the profile's values, then stores the controls back and
            // refreshes the lists.
            if (activeRenameProfile != null)
            {
                changeActiveRenameProfileSettings();
                activeRenameProfile.SequenceNumber = 1;
                refreshActiveRenameProfile();
                changeActiveRenameProfileSettings();
            }
        }
        private void AddButton_Click(object sender, EventArgs e)
        {
            createNewRenameProfile();
        }
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            changeActiveRenameProfileSettings();
        }
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            removeActiveRenameProfile();
        }

        /// <summary>
        /// Loads a file into a new cache entry and makes it active; returns false, with the cache
        /// unchanged, when the file cannot be read as an image.
        /// </summary>
        private bool loadImage(string imageFileName, bool allowRename)
        {
            ImageCache newImage = new ImageCache();
            // Any image still waiting for auto-rename is renamed now, before the new image
            // replaces it as the active one.
            autoRename();
            Image img;
            try
            {
                if (!this.useThumbnailMode)
                {
                    // Reading the bytes into memory leaves the file unlocked, so it can be renamed
                    // or deleted while still displayed.
                    MemoryStream m = new MemoryStream(File.ReadAllBytes(imageFileName));
                    img = System.Drawing.Image.FromStream(m);
                }
                else
                {
                    // Image.FromFile keeps the file open until the image is disposed; disposing
                    // the original after taking the thumbnail releases it.
                    img = Image.FromFile(imageFileName);
                    float thumbWidth = mainImage.Width;
                    float thumbHeight = mainImage.Height;
                    // Shrinks the main picture box size to the image's aspect ratio, so the
                    // thumbnail is not stretched.
                    aspectCorrectResize(img.Width, img.Height, ref thumbWidth, ref thumbHeight);
                    Image i = img.GetThumbnailImage((int)thumbWidth, (int)thumbHeight, null, IntPtr.Zero);
                    img.Dispose();
                    img = i;
                }
                newImage.Image = img;
                newImage.Filename = imageFileName;
                newImage.AutoRenameable = allowRename;
                // Counted only after the image has decoded successfully.
                fileLoadedStats();

                // Compares extensions only, so ".JPG" after ".jpg" also warns.
                warnImageFormateChanged(Path.GetExtension(imageFileName));
            }
            catch (System.Exception ex)
            {
                // The pending auto-rename at the top has already run even when this load fails.
                MessageBox.Show("Error loading image. Error: " + ex.Message);
                return false;
            }
            // The oldest entry is about to be pushed out, so its image is released first.
            if (imageCache[imageCacheSize - 1] != null)
                if (imageCache[imageCacheSize - 1].Image != null)
                    imageCache[imageCacheSize - 1].Image.Dispose();
            // Copies from the end downward so nothing is overwritten before it moves, e.g.
            // [A,B,C,D,E] becomes [A,A,B,C,D] and then slot 0 takes the new image.
            for (int i = 0; i < imageCacheSize - 1; i++)
                imageCache[imageCacheSize - 1 - i] = imageCache[imageCacheSize - 1 - i - 1];
            imageCache[0] = newImage;
            // The new image becomes active and the main picture and previews are redrawn.
            changeActiveImage(0);
            // Starts the countdown only when this load source permits auto-rename;
            // startStopAutoRename checks auto mode and the new entry's flag as well.
            if (allowRename) startStopAutoRename(true);
            // Hands focus to the first running process with the configured name, if any.
            Process[] p = Process.GetProcessesByName(focusProcessName);
            if (p.Length > 0) SetForegroundWindow(p[0].MainWindowHandle);
            // Forces collection so the memory of replaced and disposed images is freed promptly.
            GC.Collect();
            return true;
        }

        /// <summary>
        /// Shrinks one output side so the output keeps the input's aspect ratio, e.g. a 2000x3000
        /// image in a 468x215 box gives 143x215, while a 3000x1000 image gives 468x156.
        /// </summary>
        private void aspectCorrectResize(float widthIn, float heightIn, ref float widthOut, ref float heightOut)
        {
            float outputAspect = widthOut / heightOut;
            float inputAspect = widthIn / heightIn;
            if (inputAspect <= outputAspect)
                widthOut = heightOut * inputAspect;
            else
                heightOut = (float)(widthOut * (1d / inputAspect));
        }
        private void changeActiveImage(int index)
        {
            // Out-of-range indexes are ignored, e.g. a preview click computed past the cache.
            if ((index >= 0) && (index < imageCacheSize))
            {
                activeImage = imageCache[index];
                updateImages();
            }
        }
        /// <summary>
        /// Refreshes the labels, the main picture and every preview box from the cache.
        /// </summary>
        private void updateImages()
        {
            Image img = null;
            updateInfoLabels();

            // Update main image
            if (activeImage != null)
                img = activeImage.Image;
            setImage(mainImage, img);

            // Update preview region.
            for (int i = 0; i < previewImages(); i++)
            {
                PictureBox p = previewImage(i);
                if (p != null)
                {
                    img = null;
                    // The clamp in redoSampleImageBoxes keeps i + previewOffset below
                    // imageCacheSize here.
                    if (imageCache[i + previewOffset] != null)
                        img = imageCache[i + previewOffset].Image;
                    setImage(p, img);
                }
            }
        }
        /// <summary>
        /// The picture box only displays the image; cache code handles disposal.
        /// </summary>
        private void setImage(PictureBox pb, Image img)
        {
            if (img != null)
            {
                pb.SizeMode = PictureBoxSizeMode.Zoom;
                pb.Image = img;
            }
            else pb.Image = null;
        }
        /// <summary>
        /// Each control in the preview panel is one preview box, so the control count is the box
        /// count.
        /// </summary>
        private int previewImages()
        {
            return previewPanel.Controls.Count;
        }
        private PictureBox previewImage(int index)
        {
            if (index < previewImages())
                return (PictureBox)previewPanel.Controls[index];
            return null;
        }
        /// <summary>
        /// Rebuilds the preview boxes to fit the panel width, then redraws them.
        /// </summary>
        private void redoSampleImageBoxes()
        {
            int height = previewPanel.Height;
            // Set number need
            previewPanel.Controls.Clear();
            // Boxes are 100 wide with 10 between, e.g. a width of 306 gives (206 / 110) + 1 = 2
            // boxes, capped at imageCacheSize.
            int count = (previewPanel.Width - 100) / 110 + 1;
            if (count > imageCacheSize)
                count = imageCacheSize;
            // With fewer boxes the offset may now point past the end, e.g. 2 boxes allow an offset
            // of at most 3.
            if (previewOffset > imageCacheSize - count)
                previewOffset = imageCacheSize - count;
            // Leftover width is split on both sides, e.g. 306 - 210 = 96 puts the boxes at x 48
            // and 158.
            int centering = previewPanel.Width - (100 * count + 10 * (count - 1));

            // Make Boxes
            for (int i = 0; i < count; i++)
            {
                PictureBox p = new PictureBox();
                p.Location = new Point(centering / 2 + i * 110, 0);
                p.Size = new Size(100, height);
                p.BorderStyle = BorderStyle.FixedSingle;
                // Numbers start at 1; PreviewImage_Click reads the digits back and subtracts 1.
                p.Name = "previewImage" + (i + 1).ToString();
                p.TabStop = false;
                p.Click += new EventHandler(PreviewImage_Click);
                previewPanel.Controls.Add(p);
            }
            updateImages();
        }
        private void deleteActiveImage()
        {
            if (activeImage != null)
            {
                // If the file cannot be recycled, the cache and display stay as they were.
                if (!deleteFile(activeImage.Filename))
                {
                    MessageBox.Show("Unable to delete image.");
                    return;
                }
                // Delete from our cache
                bool fileFound = false;
                // Disposes the matching entry's image and shifts later entries down one slot, e.g.
                // deleting C from [A,B,C,D,E] gives [A,B,D,E,null].
                for (int i = 0; i < imageCacheSize; i++)
                {
                    if ((imageCache[i] == activeImage) && (imageCache[i] != null))
                    {
                        fileFound = true;
                        if (imageCache[i].Image != null)
                            imageCache[i].Image.Dispose();
                    }
                    if (fileFound && (i < (imageCacheSize - 1)))
                        imageCache[i] = imageCache[i + 1];
                }
                // The shift leaves the last entry duplicated, so it is cleared.
                if (fileFound) imageCache[imageCacheSize - 1] = null; // We do this because there has to be a null in this last spot.
            }
            // The newest image becomes active after a delete, or stays as it was when the cache is
            // empty.
            activeImage = imageCache[0];
            updateImages();
        }
        /// <summary>
        /// Sends the file to the recycle bin through the shell helper; returns false if the file is
        /// missing, the helper reports failure, the file still exists afterwards, or an exception
        /// is thrown.
        /// </summary>
        private bool deleteFile(string path)
        {
            bool ok = false;
            if (File.Exists(path))
            {
                try
                {
                    FileInfo fi = new FileInfo(path);
                    ok = FileFolderShellInteraction.recycle(fi, this.Handle, true);
                    // Success is only accepted once the file is really gone from its path.
                    if (ok && File.Exists(path))
                        ok = false;
                }
                catch (Exception) { }
            }
            return ok;
        }
        /// <summary>
        /// Warns when the extension differs from the previous load, then records the new one.
        /// </summary>
        private void warnImageFormateChanged(string newFormat)
        {
            if (lastImageFormatValid && (newFormat != lastImageFormat))
                MessageBox.Show("Warning! The loaded image differs in format from the previous image.");
            lastImageFormat = newFormat;
            lastImageFormatValid = true;
        }
        private void fileLoadedStats()
        {
            // Record the stats
            Int64 minutes = (Int64)DateTime.Now.Subtract(startTime).TotalMinutes;
            // On the first load in a new minute, every bucket moves one slot older and slot 0
            // restarts at zero.
            if (statsLastMinute != minutes)
            {
                // We just advanced a minute from last file situation.
                statsLastMinute = minutes;
                // Moves from the oldest slot downward, so the value in the last slot falls away.
                for (int i = (ShortAverageDuration-1); i > 0; i--)
                {
                    filesOpenedMinute[i] = filesOpenedMinute[i - 1];
                }
                filesOpenedMinute[0] = 0;
            }
            filesOpened++;
            filesOpenedMinute[0]++;
        }
        private void nextInfoStatus()
        {
            // Wraps from 3 back to 0.
            currentInfoStatus = (currentInfoStatus + 1) % TotalInfoStatus;
            updateInfoStatus();
        }
        /// <summary>
        /// Fills the status label with the current view; with no active image the label keeps its
        /// old text.
        /// </summary>
        private void updateInfoStatus()
        {
            if (activeImage != null)
            {
                string text = "";
                switch (currentInfoStatus)
                {
                    // The path root picks the drive, e.g. 2048 MB free shows "2 GB", while 512 MB
                    // shows "512 MB".
                    case 0: // Show remaining drive space.
                        string drive = "N\\A";
                        if (Path.IsPathRooted(activeImage.Filename))
                        {
                            DriveInfo dInfo = new DriveInfo(Path.GetPathRoot(activeImage.Filename));
                            long byteRemaining = dInfo.TotalFreeSpace;
                            // The division runs on whole numbers, so the part below one MB is
                            // dropped before the conversion to float.
                            float sizeMB = byteRemaining / (1024 * 1024); // Ammount of free space in MB.
                            if (sizeMB >= 1024f)
                                drive = (Math.Round(sizeMB / 1024f, 3) + " GB");
                            else
                                drive = (Math.Round(sizeMB, 3) + " MB");
                        }
                        text = "Free Drive Space: " + drive;
                        break;
                    case 1: // Show total files loaded
                        text = "Total Files Loaded: " + filesOpened;
                        break;
                    case 2: // Show total files per hour
                        // Total loads over elapsed hours, e.g. 30 files in 1800 seconds gives 30 /
                        // 0.5 = 60.
                        text = "Files Per Hour (Total): " + Math.Round((filesOpened / ((float)DateTime.Now.Subtract(startTime).TotalSeconds / 3600f)));
                        break;
                    case 3: // Show files per hour based on last ShortAverageDuration minutes
                        float averageFilesLoaded = 0;
                        for (int i = 0; i < ShortAverageDuration; i++)
                            averageFilesLoaded += filesOpenedMinute[i];
                        // Sums the buckets and scales to an hour, e.g. 20 files over the 10
                        // buckets gives 20 * 6 = 120.
                        text = "File Per Hour (Last " + ShortAverageDuration + " Minutes): " + Math.Round(averageFilesLoaded*(60f/ShortAverageDuration));
                        break;
                }
                statusLabel.Text = text;
            }
        }
        /// <summary>
        /// Whether auto mode is on; setting it refreshes the checkbox caption.
        /// </summary>
        private bool AutoRenameActive
        {

            get
            {
                return _autoRenameActive;
            }
            set
            {
                _autoRenameActive = value;
                updateAutoRenameCaption();
            }
        }
        /// <summary>
        /// Ticks left before auto-rename; setting it refreshes the caption, e.g. "Auto Rename
        /// (15)".
        /// </summary>
        private int AutoRenameCountDown
        {
            get
            {
                return _autoRenameCountDown;
            }
            set
            {
                _autoRenameCountDown = value;
                updateAutoRenameCaption();
            }
        }
        private void updateAutoRenameCaption()
        {
            if (AutoRenameActive)
                autoRenameCheckBox.Text = "Auto Rename (" + AutoRenameCountDown.ToString() + ")";
            else
                autoRenameCheckBox.Text = "Auto Rename";
        }
        /// <summary>
        /// Turns auto mode on or off, forcing it off with a message when no profile is active, then
        /// syncs the timer and the checkbox.
        /// </summary>
        private void setAutoRename(bool on)
        {
            if (on && activeRenameProfile == null)
            {
                MessageBox.Show("Can't select auto mode with no active rename profile.");
                on = false;
            }
            AutoRenameActive = on;
            startStopAutoRename(on);
            // Changing Checked re-enters through AutoRenameCheckBox_CheckedChanged, e.g. when on
            // was forced back to false; that call repeats the same value.
            autoRenameCheckBox.Checked = on;
        }
        /// <summary>
        /// Sets a 15-second countdown at one tick per second.
        /// </summary>
        private void resetAutoRename()
        {
            AutoRenameCountDown = AutoRenameSeconds;
            autoRenameTimer.Interval = 1000;
        }
        /// <summary>
        /// Lets the timer run only when auto mode is on and the active image may be auto-renamed;
        /// every other case stops it and resets the count.
        /// </summary>
        private void startStopAutoRename(bool start)
        {
            if (AutoRenameActive && activeImage != null && activeImage.AutoRenameable)
            {
                if (start)
                {
                    // A running countdown is not restarted, so repeated start calls keep the time
                    // already elapsed.
                    if (!autoRenameTimer.Enabled)
                        resetAutoRename();
                    autoRenameTimer.Enabled = true;
                }
                else
                {
                    autoRenameTimer.Enabled = false;
                    resetAutoRename();
                }
            }
            else
            {
                autoRenameTimer.Enabled = false;
                resetAutoRename();
            }
        }
        /// <summary>
        /// Renames the active image now if auto mode is on and the image is still marked
        /// auto-renameable.
        /// </summary>
        private void autoRename()
        {
            if (AutoRenameActive)
            {
                startStopAutoRename(false);
                if (activeImage != null && activeImage.AutoRenameable)
                    rename();
            }
        }
        /// <summary>
        /// Moves the active image's file to the profile's next name, asking about overwrite and, if
        /// enabled, about the rename; any Yes/No refusal returns false.
        /// </summary>
        private bool rename()
        {
            if (activeRenameProfile != null && activeImage != null)
            {
                try
                {
                    // Stops the countdown so it cannot fire while the dialogs below are open.
                    startStopAutoRename(false);
                    String current = activeImage.Filename;
                    // The new name keeps the current file's extension.
                    String next = activeRenameProfile.getNextFileName(Path.GetExtension(current));
                    // Check if creating a valid file name worked.
                    if (next == null)
                    {
                        MessageBox.Show("Failed to generate a vaild new file name. Please check the parameters and try again.");
                        return false;
                    }
                    // See if we are trying to overwrite an existing file.
                    if (File.Exists(next))
                    {
                        // On Yes the existing target goes to the recycle bin first; if that fails
                        // nothing is renamed.
                        DialogResult dr = MessageBox.Show("The file you are renameing to, if you continue you will overwrite the following file: \r\n" + next + "\r\n\r\n Do you want to overwrite the file?", "Confirm Overwrite", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.No)
                            return false;
                        // Else we want to overwrite it.
                        if (!deleteFile(next))
                        {
                            MessageBox.Show("Unable overwrite the file.");
                            return false;
                        }
                    }
                    // We are OK to rename, just need to confirm.
                    if (confirmRename)
                    {
                        // Shows both full paths before the move.
                        DialogResult dr = MessageBox.Show("About to rename:\r\n" + current + "\r\nTo:\r\n" + next + "\r\n\r\n Do you want to rename the file?", "Confirm Rename", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.No)
                            return false;
                        // Else we want to rename
                    }


                    // Last case we want to rename.
                    if (File.Exists(current))
                    {
                        // if user deleted in meantime we don't want to break.
                        string folder = Path.GetDirectoryName(next);
                        // Creates the target folder when the name includes one; an existing folder
                        // is left as it is.
                        if (folder != "")
                            Directory.CreateDirectory(folder);
                        // After the move the cache entry follows the file, is marked done so
                        // auto-rename skips it, and the profile is told its name was used before
                        // the fields refresh.
                        File.Move(current, next);
                        activeImage.Filename = next;
                        activeImage.AutoRenameable = false;
                        activeRenameProfile.filenameUsed();
                        refreshActiveRenameProfile();
                    }
                    else MessageBox.Show("Can't find the file to rename.");
                }
                catch (System.Exception ex)
                {
                    // Errors from the move or folder creation are reported, and the image keeps
                    // its old name.
                    MessageBox.Show("Error renaming file. Error: " + ex.Message);
                }
            }
            return true;
        }
        /// <summary>
        /// Each setter stores the value and mirrors it into its control; the control's change event
        /// then calls back with the same value.
        /// </summary>
        private void setConfirmRename(bool confirm)
        {
            confirmRename = confirm;
            renameConfirmCheckBox.Checked = confirm;
        }
        private void setUseThumbnailMode(bool thumbnailMode)
        {
            useThumbnailMode = thumbnailMode;
            thumbnailModeCheckBox.Checked = thumbnailMode;
        }
        private void setAutoRenameAllowedAutomated(bool state)
        {
            autoRenameAllowedAutomated = state;
            autoRenameCmdCheckBox.Checked = state;
        }
        private void setAutoRenameAllowedManual(bool state)
        {
            autoRenameAllowedManual = state;
            autoRenameManualCheckBox.Checked = state;
        }
        private void setFocusApplication(string processName)
        {
            focusProcessName = processName;
            focusProcessTextBox.Text = focusProcessName;
        }
        /// <summary>
        /// Reminds the user that the permission applies to later loads only, and that auto mode
        /// itself may still be off.
        /// </summary>
        private void warnAutoRenameChangedAllowed()
        {
            string text = "This will only effect files loaded from now on.";
            if (!autoRenameCheckBox.Checked)
                text += "\r\n\r\nNote you must still turn on the auto renamer.";
            MessageBox.Show(text);
        }

        /// <summary>
        /// Shows the active file's full path and its length, plus the name the active profile would
        /// give it next.
        /// </summary>
        private void updateInfoLabels()
        {
            if (activeImage != null)
            {
                mainImageLable.Text = activeImage.Filename + " (Length: " + activeImage.Filename.Length + ")";
            }
            else mainImageLable.Text = "";

            if (activeRenameProfile != null && activeImage != null)
            {
                // Asks the profile for the next name without using it up; only rename advances it.
                renameInfoLabel.Text = "Renaming: " + activeImage.Filename +
                                       "\r\n\r\n" +
                                       "To: " + activeRenameProfile.getNextFileName(Path.GetExtension(activeImage.Filename));
            }
            else renameInfoLabel.Text = "";
        }
        private void smartSetCategoryComboBox(string text)
        {
            categoryComboBox.Text = text;
        }
        /// <summary>
        /// Only assigns when the text differs, since setting Text can change the selection and
        /// raise SelectedIndexChanged again.
        /// </summary>
        private void smartSetProfileNameComboBox(string text)
        {
            if (profileNameComboBox.Text != text)
            {
                profileNameComboBox.Text = text;
            }
        }

        /// <summary>
        /// Rebuilds the category list and selects the active profile's category; the chain
        /// continues through refreshProfilesComboBox and refreshActiveRenameProfile to
        /// updateInfoLabels.
        /// </summary>
        private void refreshCategoriesComboBox()
        {
            categoryComboBox.Items.Clear();
            categoryComboBox.Items.AddRange(findCategories(renameProfiles).ToArray());
            if (activeRenameProfile != null)
                smartSetCategoryComboBox(activeRenameProfile.Category);
            else
                smartSetCategoryComboBox("");
            refreshProfilesComboBox();
        }
        private void refreshProfilesComboBox()
        {
            profileNameComboBox.Items.Clear();
            // Lists only profiles whose category exactly matches the combo box text.
            List<RenameProfile> choices = findProfilesInCategory(renameProfiles, categoryComboBox.Text);
            profileNameComboBox.Items.AddRange(choices.ToArray());
            if (activeRenameProfile != null)
                smartSetProfileNameComboBox(activeRenameProfile.ProfileName);
            else
                smartSetProfileNameComboBox("");
            refreshActiveRenameProfile();
        }
        /// <summary>
        /// Returns each distinct category once, in order of first appearance.
        /// </summary>
        private List<string> findCategories(List<RenameProfile> rp)
        {
            List<string> categories = new List<string>();
            for (int i = 0; i < rp.Count; i++)
            {
                string category = rp[i].Category;
                if (!categories.Contains(category))
                    categories.Add(category);
            }
            return categories;
        }
        private List<RenameProfile> findProfilesInCategory(List<RenameProfile> rp, string category)
        {
            List<RenameProfile> profiles = new List<RenameProfile>();
            for (int i = 0; i < rp.Count; i++)
            {
                if (rp[i].Category == category)
                    profiles.Add(rp[i]);
            }
            return profiles;
        }
        /// <summary>
        /// Rewrites a specific directory under the base directory as relative, compared without
        /// case, e.g. base "D:\Scans" and "D:\Scans\Maps" become LocalDirectoryChar followed by
        /// "\Maps".
        /// </summary>
        private void simplifyPath()
        {
            string dir = baseDirectoryTextBox.Text;
            string sub = specificDirectoryTextBox.Text;
            if ((dir != "") && sub.ToLower().StartsWith(dir.ToLower()))
            {
                sub = RenameProfile.LocalDirectoryChar + sub.Substring(dir.Length);
                specificDirectoryTextBox.Text = sub;
            }
        }
        /// <summary>
        /// Makes the selected profile active; when nothing is selected, auto mode is turned off and
        /// the active profile is left as it was.
        /// </summary>
        private void updateActiveRenameProfile()
        {
            object o = profileNameComboBox.SelectedItem;
            if (o != null)
                activeRenameProfile = (RenameProfile)o;
            else
                setAutoRename(false);
            refreshActiveRenameProfile();
        }
        /// <summary>
        /// Builds a profile from the current field values, appends it, makes it active and rebuilds
        /// both lists.
        /// </summary>
        private void createNewRenameProfile()
        {
            RenameProfile rp = new RenameProfile();
            rp.Category = categoryComboBox.Text;
            rp.ProfileName = profileNameComboBox.Text;
            rp.SpecificDirectory = specificDirectoryTextBox.Text;
            rp.FileNameBase = fileNameBaseTextBox.Text;
            rp.SequenceMask = sequenceMaskTextBox.Text;
            rp.AutoUpdateSequenceMask = autoUpdateCheckBox.Checked;
            renameProfiles.Add(rp);
            activeRenameProfile = rp;
            refreshCategoriesComboBox();
        }
        /// <summary>
        /// Removes the profile selected in the name box, clears the active profile, and rebuilds
        /// the lists.
        /// </summary>
        private void removeActiveRenameProfile()
        {
            // Delete selected
            object o = profileNameComboBox.SelectedItem;
            if (o != null)
            {
                renameProfiles.Remove((RenameProfile)o);
                activeRenameProfile = null;
            }
            refreshCategoriesComboBox();
        }
        /// <summary>
        /// Copies the active profile into the fields, or blanks them when none is active, then
        /// refreshes the rename preview.
        /// </summary>
        private void refreshActiveRenameProfile()
        {
            if (activeRenameProfile != null)
            {
                smartSetCategoryComboBox(activeRenameProfile.Category);
                smartSetProfileNameComboBox(activeRenameProfile.ProfileName);
                specificDirectoryTextBox.Text = activeRenameProfile.SpecificDirectory;
                fileNameBaseTextBox.Text = activeRenameProfile.FileNameBase;
                sequenceMaskTextBox.Text = activeRenameProfile.SequenceMask;
                autoUpdateCheckBox.Checked = activeRenameProfile.AutoUpdateSequenceMask;
            }
            else
            {
                smartSetCategoryComboBox("");
                smartSetProfileNameComboBox("");
                specificDirectoryTextBox.Text = "";
                fileNameBaseTextBox.Text = "";
                sequenceMaskTextBox.Text = "";
                autoUpdateCheckBox.Checked = false;
            }
            // Update the displayed from/to rename.
            updateInfoLabels();
        }
        /// <summary>
        /// Writes the field values into the active profile, then rebuilds the lists so renamed
        /// categories and names show up.
        /// </summary>
        private void changeActiveRenameProfileSettings()
        {
            if (activeRenameProfile != null)
            {
                activeRenameProfile.Category = categoryComboBox.Text;
                activeRenameProfile.ProfileName = profileNameComboBox.Text;
                activeRenameProfile.SpecificDirectory = specificDirectoryTextBox.Text;
                activeRenameProfile.FileNameBase = fileNameBaseTextBox.Text;
                activeRenameProfile.SequenceMask = sequenceMaskTextBox.Text;
                activeRenameProfile.AutoUpdateSequenceMask = autoUpdateCheckBox.Checked;
                refreshCategoriesComboBox();
            }
        }

        /// <summary>
        /// Writes all settings and profiles, asking first if the file changed since it was last
        /// read or written; returns false only when the user declines.
        /// </summary>
        private bool saveSettings()
        {
            if (allowSaveSettings)
            {
                // Another program instance or an editor may have written the file in the meantime.
                if (File.Exists(settingsPath))
                {
                    // check modified date
                    DateTime lastModified = File.GetLastWriteTime(settingsPath);
                    if (lastModified > fileLastModifiedTime)
                    {
                        DialogResult result = MessageBox.Show("The settings file has been updated since the time when the settings file was loaded, this could indicate concurency problems and cause the loss of some settings.\r\n\r\nDo you want to overwrite the settings file?",
                            "Settings Concurrancy", MessageBoxButtons.YesNo);
                        if (result == DialogResult.No)
                            return false;
                    }
                }
                // The file is rewritten from scratch each time.
                StreamWriter sw = new StreamWriter(settingsPath);
                writeValue(sw, FileFocusApplication, focusProcessName.ToString());
                writeValue(sw, FileConfirmRename, confirmRename.ToString());
                writeValue(sw, FileUseThumbnailMode, useThumbnailMode.ToString());
                writeValue(sw, FileAutoRename, autoRenameCheckBox.Checked.ToString());
                writeValue(sw, FileAutoRenameAllowedAutomated, autoRenameAllowedAutomated.ToString());
                writeValue(sw, FileAutoRenameAllowedManual, autoRenameAllowedManual.ToString());
                writeValue(sw, FileBaseDirectory, baseDirectoryTextBox.Text);
                for (int i = 0; i < renameProfiles.Count; i++)
                {
                    writeProfileDelimiter(sw);
                    // The marker is written right after the block's delimiter, so on load it
                    // refers to the profile being built.
                    if (activeRenameProfile != null && activeRenameProfile == renameProfiles[i])
                        writeValue(sw, FileLastProfile, System.Boolean.TrueString);
                    writeValue(sw, FileProfileCategory, renameProfiles[i].Category);
                    writeValue(sw, FileProfileName, renameProfiles[i].ProfileName);
                    writeValue(sw, FileProfileDirectory, renameProfiles[i].SpecificDirectory);
                    writeValue(sw, FileProfileFileName, renameProfiles[i].FileNameBase);
                    writeValue(sw, FileProfileMask, renameProfiles[i].SequenceMask);
                    writeValue(sw, FileProfileAutoUpdate, renameProfiles[i].AutoUpdateSequenceMask.ToString());
                }
                sw.Close();
                // Records this write so the next save does not treat it as outside change.
                fileLastModifiedTime = File.GetLastWriteTime(settingsPath);
            }
            return true;
        }
        /// <summary>
        /// Reads the key-value file line by line, applying global keys as they come and gathering
        /// profile keys into the profile being built, which is added at each delimiter and at the
        /// end.
        /// </summary>
        private bool loadSettings()
        {
            // With no file, the current time is the baseline for saveSettings's change check.
            fileLastModifiedTime = DateTime.Now;
            if (File.Exists(settingsPath))
            {
                fileLastModifiedTime = File.GetLastWriteTime(settingsPath);
                string key="", value="";
                // True once any profile key has been read, so a delimiter without fields adds no
                // empty profile.
                bool profileLoadActive = false;
                RenameProfile rp = new RenameProfile();
                bool loadActiveProfile = false;
                bool loadActiveProfileGood = false;
                renameProfiles.Clear();
                StreamReader sr = new StreamReader(settingsPath);
                string line = sr.ReadLine();
                while (line != null)
                {
                    if (isProfileDelimiter(line))
                    {
                        // Start of a new profile.
                        if (profileLoadActive)
                        {
                            renameProfiles.Add(rp);
                            rp = new RenameProfile();
                            profileLoadActive = false;
                        }
                        // Else the delimiter doesn't mean a thing because it's proceding a new profile immediately.
                    }
                    else if (splitValue(line, out key, out value))
                    {
                        // Each key is tested on its own with exact case, and unknown keys are
                        // ignored.
                        if (key.Equals(FileFocusApplication))
                        {
                            setFocusApplication(value);
                        }
                        if (key.Equals(FileConfirmRename))
                        {
                            bool v;
                            if (bool.TryParse(value, out v))
                                setConfirmRename(v);
                        }
                        if (key.Equals(FileUseThumbnailMode))
                        {
                            bool v;
                            if (bool.TryParse(value, out v))
                                setUseThumbnailMode(v);
                        }
                        // Stored and applied only after all profiles are read, since setAutoRename
                        // refuses to turn on without an active profile.
                        if (key.Equals(FileAutoRename))
                        {
                            bool v;
                            if (bool.TryParse(value, out v))
                            {
                                loadActiveProfileGood = true;
                                loadActiveProfile = v;
                            }
                        }
                        if (key.Equals(FileAutoRenameAllowedAutomated))
                        {
                            bool v;
                            if (bool.TryParse(value, out v))
                                setAutoRenameAllowedAutomated(v);
                        }
                        if (key.Equals(FileAutoRenameAllowedManual))
                        {
                            bool v;
                            if (bool.TryParse(value, out v))
                                setAutoRenameAllowedManual(v);
                        }
                        if (key.Equals(FileBaseDirectory))
                        {
                            baseDirectoryTextBox.Text = value;
                        }
                        // Marks the profile being built as active, comparing the value without
                        // case.
                        if (key.Equals(FileLastProfile) && (value.ToLower() == Boolean.TrueString.ToLower()))
                            activeRenameProfile = rp;
                        if (key.Equals(FileProfileCategory))
                        {
                            rp.Category = value;
                            profileLoadActive = true;
                        }
                        if (key.Equals(FileProfileName))
                        {
                            rp.ProfileName = value;
                            profileLoadActive = true;
                        }
                        if (key.Equals(FileProfileDirectory))
                        {
                            rp.SpecificDirectory = value;
                            profileLoadActive = true;
                        }
                        if (key.Equals(FileProfileFileName))
                        {
                            rp.FileNameBase = value;
                            profileLoadActive = true;
                        }
                        if (key.Equals(FileProfileMask))
                        {
                            rp.SequenceMask = value;
                            profileLoadActive = true;
                        }
                        if (key.Equals(FileProfileAutoUpdate))
                        {
                            bool v = false;
                            if(bool.TryParse(value, out v))
                                rp.AutoUpdateSequenceMask = v;
                            profileLoadActive = true;
                        }
                    }
                    line = sr.ReadLine();
                }
                // The last block has no closing delimiter, so it is added here.
                if (profileLoadActive)
                    renameProfiles.Add(rp);
                if (loadActiveProfileGood)
                    setAutoRename(loadActiveProfile);
                sr.Close();
                // Fills the combo boxes with the loaded profiles and selects the active one.
                refreshCategoriesComboBox();
                return false;
            }
            return false;
        }
        private void writeProfileDelimiter(TextWriter file)
        {
            file.WriteLine(FileProfileDelimiter);
        }
        /// <summary>
        /// Surrounding spaces on the line are ignored.
        /// </summary>
        private bool isProfileDelimiter(string line)
        {
            return line.Trim().Equals(FileProfileDelimiter.Trim());
        }
        private void writeValue(TextWriter file, string category, string value)
        {
            file.WriteLine(composeValue(category, value));
        }
        private string composeValue(string category, string value)
        {
            return (category + FileCategoryDelimiter + value);
        }
        /// <summary>
        /// Splits at the first ": ", e.g. "ProfileMask: 000" gives key "ProfileMask" and value
        /// "000"; "Key: " gives an empty value, and lines without the separator return false.
        /// </summary>
        private bool splitValue(string line, out string category, out string value)
        {
            bool parsed = false;
            int separator = line.IndexOf(FileCategoryDelimiter);
            category = "";
            value = "";
            if ((separator != -1) && line != String.Empty)
            {
                category = line.Substring(0, separator);
                int postDelimiter = separator + FileCategoryDelimiter.Length;
                int valueLength = line.Length - postDelimiter;
                if (valueLength > 0)
                    value = line.Substring(postDelimiter, valueLength);
                parsed = true;
            }
            return parsed;
        }

        /// <summary>
        /// Sends the text as UTF-8 in a WM_COPYDATA message to every other main window of the named
        /// process; returns true if any send reports no error.
        /// </summary>
        private bool sendStringMessage(string processName, UInt32 messageId, string message)
        {
            bool sent = false;
            Process[] processes = Process.GetProcessesByName(processName);
            foreach (Process p in processes)
            {
                IntPtr h = p.MainWindowHandle;
                // Skips this form's own window and processes that have no main window.
                if (this.Handle != h && h != IntPtr.Zero)
                {
                    CopyDataStruct cds = new CopyDataStruct();
                    // The byte count, not the character count, sets cbData, so non-ASCII paths
                    // arrive whole.
                    int len = System.Text.Encoding.UTF8.GetByteCount(message);
                    byte[] myData = System.Text.Encoding.UTF8.GetBytes(message);
                    IntPtr myBuffer = Marshal.AllocHGlobal(len);
                    Marshal.Copy(myData, 0, myBuffer, len);

                    cds.dwData = messageId;
                    cds.cbData = (uint)len;
                    cds.lpData = myBuffer;

                    // The structure itself also goes in unmanaged memory, since lParam must be a
                    // pointer to it.
                    IntPtr CDS = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CopyDataStruct)));

                    Marshal.StructureToPtr(cds, CDS, false);

                    // SendMessage waits until the receiver has handled the message, so both
                    // buffers can be freed right after.
                    SendMessage(h, WM_COPYDATA, this.Handle, CDS);
                    // A zero last error counts as delivered.
                    int error = Marshal.GetLastWin32Error();
                    if (error == 0)
                        sent = true;

                    Marshal.FreeHGlobal(myBuffer);
                    Marshal.FreeHGlobal(CDS);
                }
            }
            return sent;
        }
        /// <summary>
        /// Decodes filenames from another instance and loads them; message types other than the two
        /// file types are ignored.
        /// </summary>
        private void processCopiedData(CopyDataStruct data)
        {
            uint messageType = data.dwData;
            switch (messageType)
            {
                case (uint)MessageType.FILE_NAME:
                case (uint)MessageType.BATCH_FILE_NAMES:
                    int len = (int)data.cbData;
                    byte[] array = new byte[len];
                    Marshal.Copy(data.lpData, array, 0, len);
                    // Uses UTF-8 on both ends with exactly cbData bytes, so no terminating zero is
                    // expected.
                    string s = System.Text.Encoding.UTF8.GetString(array, 0, len);
                    if (messageType == (uint)MessageType.FILE_NAME)
                        loadImage(s, autoRenameAllowedAutomated);
                    if (messageType == (uint)MessageType.BATCH_FILE_NAMES)
                    {
                        List<string> filenames = mangleBatchFilenames(s);
                        newBatch(filenames);
                    }
                    break;
            }
        }

        /// <summary>
        /// Fields in the order WM_COPYDATA expects: a message type, the byte count, then the
        /// pointer to the data.
        /// </summary>
        private struct CopyDataStruct
        {
            public uint dwData;
            public uint cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// The Load Batch button is shown only while batches are waiting.
        /// </summary>
        private void updateBatchVisualState()
        {
            if (batchesWaiting())
                loadBatchButton.Visible = true;
            else
                loadBatchButton.Visible = false;
        }
        private bool batchesWaiting()
        {
            return (batches.Count > 0);
        }
        /// <summary>
        /// Queues a batch and asks about loading it only when the queue was empty; later batches
        /// just wait for the Load Batch button.
        /// </summary>
        private void newBatch(List<string> filenames)
        {
            bool notBatchesWaiting = !batchesWaiting();
            BatchJob bj = new BatchJob(filenames);
            batches.Enqueue(bj);
            if (notBatchesWaiting)
            {
                DialogResult result = MessageBox.Show("A new batch of images has been loaded, are you ready to process these now?", "Batch Process", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                    loadBatch();
            }
            updateBatchVisualState();
        }
        /// <summary>
        /// Loads the oldest waiting batch, offering to turn auto mode on first.
        /// </summary>
        private void loadBatch()
        {
            if (batchesWaiting())
            {
                if (!AutoRenameActive)
                {
                    // Have to turn on AutoRename.
                    DialogResult result = MessageBox.Show("You are about to load a batch of images but the auto renamer is not on. Do you want to turn it on?", "AutoRenamer State", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                        setAutoRename(true);
                }
                BatchJob bj = batches.Dequeue();
                List<string> filenames = bj.Filenames;
                foreach (string filename in filenames)
                {
                    // With auto mode on, each load renames the image before it, so the batch is
                    // renamed file by file as it loads.
                    loadImage(filename, autoRenameAllowedBatch);
                    // Processes pending window messages between loads, so the form repaints and
                    // stays responsive during the batch.
                    Application.DoEvents();
                }
            }
            updateBatchVisualState();
        }
        /// <summary>
        /// True if the text contains the quote used to wrap batch filenames.
        /// </summary>
        private bool isMangledFlenames(string s)
        {
            return (s.Contains(filenameConjoiner));
        }
        /// <summary>
        /// Wraps each name in quotes followed by a space, e.g. ["a b.jpg", "c.jpg"] gives "\"a
        /// b.jpg\" \"c.jpg\" "; names that contain a quote are reported and left out.
        /// </summary>
        private string mangleBatchFilenames(List<string> l)
        {
            string mangledList = "";
            foreach (string s in l)
            {
                if (isMangledFlenames(s))
                {
                    MessageBox.Show("Debug assertation failed. The filename contains \", need to implement character escaping to make this work.\n\nNote: This file will not be processed: \n" + s);
                    continue;
                }
                mangledList += filenameConjoiner + s + filenameConjoiner + " ";
            }
            return mangledList;
        }
        /// <summary>
        /// Splits at the quotes and drops the pieces that are blank after trimming, e.g. "\"a
        /// b.jpg\" \"c.jpg\" " gives "a b.jpg" and "c.jpg".
        /// </summary>
        private List<string> mangleBatchFilenames(string s)
        {
            List<string> l = new List<string>();
            string[] split = s.Split(new string[] { filenameConjoiner }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string local in split)
            {
                string filename = local.Trim();
                if (filename.Length == 0) continue;
                l.Add(filename);
            }
            return l;
        }

    }
}
