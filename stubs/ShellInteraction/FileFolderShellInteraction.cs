// Stand-in for the Windows shell's recycle bin (the ShellInteraction helper, not available here):
// a recycled file is moved into the desktop trash folder, Trash/files under the local application data.
using System;
using System.IO;

namespace ShellInteraction
{
    public static class FileFolderShellInteraction
    {
        public static bool recycle(FileInfo file, IntPtr owner, bool allowUndo)
        {
            string trash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Trash", "files");
            Directory.CreateDirectory(trash);
            string target = Path.Combine(trash, file.Name);
            for (int i = 1; File.Exists(target) || Directory.Exists(target); i++)
                target = Path.Combine(trash, Path.GetFileNameWithoutExtension(file.Name) + "." + i + file.Extension);
            try
            {
                file.MoveTo(target);
            }
            catch (IOException)
            {
                return false;
            }
            return true;
        }
    }
}
