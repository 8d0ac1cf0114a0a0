/*
 * Checks ReportFile against files written by Reports.Write. The first test writes the same fields
 * and two photos at versions 0, 1 and 2, reads each back with ReadFromFile, and compares field by
 * field; later versions add the spec limits, then the GPS texts and temp photo files. The second
 * test checks which version strings ReadFromFile accepts, with Ui.Answering dismissing the message
 * box of a refused file.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace DL4c.Tests
{
    public class ReportFileTests
    {
        [Fact]
        public void EachVersionReadsBackTheFieldsItWrote()
        {
            string strFolder = Reports.NewFolder();
            byte[] red = Reports.Photo(Color.Red), blue = Reports.Photo(Color.Blue);
            for (int Version = 0; Version <= 2; Version++)
            {
                string strPath = Reports.Write(Path.Combine(strFolder, "J00" + Version + ".DL4"), Version, null, red, blue);
                ReportFile rpt = new ReportFile();
                Assert.True(rpt.ReadFromFile(strPath));

                Assert.Equal(Version, rpt.DataVersionNum);
                Assert.Equal("2010-06-24~09:56:09", rpt.strDateAndTime);   // slashes read back as dashes
                Assert.Equal("ISF1618GS", rpt.strMachineModel);
                Assert.Equal("First note", rpt.strNotes);
                Assert.Equal(1201, rpt.aListTimeMS.Count);
                // Index 203 is at 101500 ms, which is 203 × 500, and holds 200 psi.
                Assert.Equal(101500, rpt.aListTimeMS[203]);
                Assert.Equal((short)200, rpt.aListPressurePSI[203]);

                // Version 1 adds the spec pressure limits, and with them the spec ranges.
                Assert.Equal(Version > 0 ? 140 : 0, rpt.MinCoolPressurePSI);
                Assert.Equal(Version > 0, rpt.bSpecRangesAvailable);

                // Version 2 adds the GPS texts and the photos, written to the temp photo files.
                Assert.Equal(Version > 1 ? "40.7128,-74.0060" : "", rpt.strGPSlatLong);
                Assert.Equal(Version > 1 ? 2 : 0, rpt.NumPicsInReport);
                if (Version > 1)
                {
                    // The temp photo files hold exactly the bytes written. There is no file for
                    // photo 3, because only two photos were given.
                    Assert.Equal(red, File.ReadAllBytes(rpt.GetPhotoFullPathName(1)));
                    Assert.Equal(blue, File.ReadAllBytes(rpt.GetPhotoFullPathName(2)));
                    Assert.False(File.Exists(rpt.GetPhotoFullPathName(3)));
                }
            }
        }

        [Fact]
        public void OnlyDL4VersionStringsAreRead()
        {
            string strFolder = Reports.NewFolder();
            ReportFile rpt = new ReportFile();
            // "DL4-aaa" is read as version 0 and the rest of the file still loads, as the joint
            // number shows.
            Assert.True(rpt.ReadFromFile(Reports.Write(Path.Combine(strFolder, "a.DL4"), 0, r => r.strDataVersion = "DL4-aaa")));
            Assert.Equal(0, rpt.DataVersionNum);
            Assert.Equal(42, rpt.JointNumber);

            // A version that is not a number, and a file that does not start with "DL4-", are
            // refused with a message box.
            foreach (string strVersion in new[] { "DL4-0x1", "DL5-001" })
            {
                string strPath = Reports.Write(Path.Combine(strFolder, strVersion + ".DL4"), 0, r => r.strDataVersion = strVersion);
                rpt = new ReportFile();
                // bRead starts true, so the assert proves ReadFromFile returned false rather than
                // the lambda never running.
                bool bRead = true;
                Ui.Answering(() => bRead = rpt.ReadFromFile(strPath), Ui.Press("OK"));
                Assert.False(bRead);
            }
        }
    }
}
