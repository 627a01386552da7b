/*
 * Pairs an image with its file name and an auto-rename flag.
 */
using System.Drawing;

namespace ScanHelper
{
    public class ImageCache
    {
        public Image Image;
        public string Filename;
        public bool AutoRenameable;
    }
}
