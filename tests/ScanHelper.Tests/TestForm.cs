/*
 * sendStringMessage encodes the text as UTF-8, copies the bytes and a struct pointing at them into
 * unmanaged memory, and calls WndProc directly on the calling thread, so the form has handled the
 * message before both blocks are freed.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ScanHelper.Tests
{
    // MainForm as a second launch reaches it: a WM_COPYDATA message handed to its WndProc.
    public class TestForm : MainForm
    {
        /// <summary>
        /// The message kind goes in dwData: one file name, or a batch of quoted file names.
        /// </summary>
        public const uint FILE_NAME = 1;
        public const uint BATCH_FILE_NAMES = 2;

        /// <summary>
        /// Same field order as the native COPYDATASTRUCT: an id, a byte count and a pointer to the
        /// bytes.
        /// </summary>
        private struct CopyData
        {
            public uint dwData;
            public uint cbData;
            public IntPtr lpData;
        }

        public void sendStringMessage(uint messageId, string message)
        {
            // No terminating zero is added; the byte count goes in cbData.
            byte[] data = Encoding.UTF8.GetBytes(message);
            CopyData cds = new CopyData();
            cds.dwData = messageId;
            cds.cbData = (uint)data.Length;
            cds.lpData = Marshal.AllocHGlobal(data.Length);
            Marshal.Copy(data, 0, cds.lpData, data.Length);
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CopyData)));
            Marshal.StructureToPtr(cds, p, false);
            // 0x004A is the WM_COPYDATA message id; wParam is zero where a real sender would pass
            // its window.
            Message m = Message.Create(Handle, 0x004A, IntPtr.Zero, p);
            // Handled synchronously, not posted, so the memory can be freed as soon as this
            // returns.
            WndProc(ref m);
            Marshal.FreeHGlobal(cds.lpData);
            Marshal.FreeHGlobal(p);
        }
    }
}
