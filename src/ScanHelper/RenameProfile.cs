/*
 * Builds numbered file paths from a profile's base name, sequence number and directory settings.
 * getNextFileName only reads state; calling filenameUsed afterwards advances to the next number.
 */
using System;
using System.IO;

namespace ScanHelper
{
    public class RenameProfile
    {
        // Marks a SpecificDirectory that lies under the CommonDirectory.
        public const char LocalDirectoryChar = '.';
        /// <summary>
        /// Shared by every profile; an empty or dot-prefixed SpecificDirectory resolves against it.
        /// </summary>
        public static string CommonDirectory = "";

        public string Category = "";
        public string ProfileName = "";
        public string SpecificDirectory = "";
        public string FileNameBase = "";
        public string SequenceMask = "";
        public bool AutoUpdateSequenceMask;
        public int SequenceNumber = 1;

        public override string ToString()
        {
            return ProfileName;
        }
        public string getNextFileName(string extension)
        {
            try
            {
                // Base "scan", number 7, mask "000" and extension ".jpg" give "scan007.jpg"; any
                // exception here yields null.
                string name = FileNameBase + SequenceNumber.ToString(SequenceMask) + extension;
                if (name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                    return null;
                string folder = SpecificDirectory;
                if (folder.StartsWith(LocalDirectoryChar.ToString()))
                    folder = CommonDirectory + folder.Substring(1);
                else if (folder == "")
                    folder = CommonDirectory;
                return Path.Combine(folder, name);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public void filenameUsed()
        {
            SequenceNumber++;
            // Widens the mask by one zero once the number outgrows it: reaching 100 turns mask
            // "00" into "000".
            if (AutoUpdateSequenceMask && (SequenceNumber.ToString().Length > SequenceMask.Length))
                SequenceMask = "0" + SequenceMask;
        }
    }
}
