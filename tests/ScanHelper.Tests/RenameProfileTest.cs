/*
 * Tests RenameProfile without a form: how the next file name is built from a directory, the base
 * name, the number and its mask, and how the mask widens once the number outgrows it.
 */
using Xunit;

namespace ScanHelper.Tests
{
    public class RenameProfileTest
    {
        [Fact]
        public void NextFileNameIsInTheBaseDirectoryOrTheDirectoryAsItStands()
        {
            // Set on the class, not the profile, and used when the profile has no directory of its
            // own.
            RenameProfile.CommonDirectory = "/scans";
            RenameProfile rp = new RenameProfile();
            rp.FileNameBase = "page";
            rp.SequenceMask = "00";
            // "/scans" + "page" + 1 padded to the two digits of "00" + ".tif" gives
            // /scans/page01.tif; numbering starts at 1.
            Assert.Equal("/scans/page01.tif", rp.getNextFileName(".tif"));
            rp.SpecificDirectory = "/archive";
            // A specific directory replaces the common one as given, with no base prefixed.
            Assert.Equal("/archive/page01.tif", rp.getNextFileName(".tif"));
        }

        [Fact]
        public void AutoUpdateWidensTheMaskWhenTheNumberOutgrowsIt()
        {
            RenameProfile fixedMask = new RenameProfile();
            RenameProfile growingMask = new RenameProfile();
            fixedMask.SequenceMask = "0";
            growingMask.SequenceMask = "0";
            growingMask.AutoUpdateSequenceMask = true;
            // Nine uses take the number from 1 to 10, which no longer fits the one-digit mask "0";
            // only the profile set to auto update widens it, to "00".
            for (int i = 0; i < 9; i++)
            {
                fixedMask.filenameUsed();
                growingMask.filenameUsed();
            }
            Assert.Equal(10, growingMask.SequenceNumber);
            Assert.Equal("0", fixedMask.SequenceMask);
            Assert.Equal("00", growingMask.SequenceMask);
            // The widened mask stays when the number drops, so 1 is written "01".
            growingMask.SequenceNumber = 1;
            Assert.EndsWith("01.jpg", growingMask.getNextFileName(".jpg"));
        }
    }
}
