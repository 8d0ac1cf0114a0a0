/*
 * Builds the report text for chosen fusion codes and checks the pressure section it produces.
 * Build resets the shared FormDL4c.JointReport, fills it with fixed values, and lets each test
 * adjust it. It then runs ReportText.BuildReportTextPages and returns rText. The expected strings
 * follow from these values: IFP 6, 1, 7 and 8 and pressures 50, 5, 60 and 70 for bead, soak, fuse
 * and cool, with the recommended times beside them.
 */
using System;
using Xunit;

namespace DL4c.Tests
{
    /// <summary>
    /// The pressure section of the report for each group of fusion types, in English.
    /// </summary>
    public class ReportTextTests
    {
        private static string Build(Action<ReportFile> setup)
        {
            // The language is set first because the row names come from the language tables.
            FormDL4c.strDisplayLanguage = "English";
            ReportFile rpt = FormDL4c.JointReport;
            // Each build starts from the state InitReportFileData sets, not from whatever the
            // previous test left on the shared report.
            rpt.InitReportFileData();
            rpt.bDL4mUGSIreport = false;   // as ReadFromFile sets it
            rpt.strPressureUnit = "psi";
            rpt.strBeadIFP = "6";
            rpt.strSoakIFP = "1";
            rpt.strFuseIFP = "7";
            rpt.strCoolIFP = "8";
            rpt.strRecBeadPressure = "50";
            rpt.strRecSoakPressure = "5";
            rpt.strRecFusePressure = "60";
            rpt.strRecCoolPressure = "70";
            rpt.strRecBeadTime = "0:00:10";
            rpt.strRecSoakTime = "0:01:20";
            rpt.strRecOpenCloseTime = "0:00:20";
            rpt.strRecFuseTime = "0:05:00";
            rpt.strRecCoolTime = "0:03:20";
            rpt.strDragPressure = "5";
            // setup runs last, so its changes override the values above.
            setup(rpt);
            ReportText text = new ReportText();
            text.BuildReportTextPages();
            return text.rText;
        }

        [Fact]
        public void ButtIsoListsPressuresWithTimesAndPlacesThePlanerRows()
        {
            // Code 4 lists the pressure and time for each stage with no IFP column; open/close has
            // a time only.
            string strIso = Build(r => r.FusionTypeAndSpecCode = 4);
            Assert.Contains("\r\n10. Heater: \r\n11. External Probe: xxx\r\n12. Pressures (psi) and times:\r\n      \t\tpsi\r\n"
                            + "      Bead-up\t50\t0:00:10\r\n      Heat Soak\t5\t0:01:20\r\n      Fuse\t\t60\t0:05:00\r\n"
                            + "      Cool\t\t70\t0:03:20\r\n      Open/Close\t\t0:00:20\r\n13. Drag Pressure: 5\r\n14. Computer: ", strIso);

            // 20 mm planer: the bead time moves to its own row, and the fuse IFP is listed last.
            string strIso20 = Build(r => r.FusionTypeAndSpecCode = 13);
            // Code 13 moves the bead time to a Min. Bead row after the soak and adds item 14 with
            // the fuse IFP (7) and the unit, so Computer becomes item 15.
            Assert.Contains("      Bead-up\t50\t\r\n      Heat Soak\t5\t0:01:20\r\n      Min. Bead\t    \t0:00:10\r\n      Fuse\t", strIso20);
            Assert.Contains("13. Drag Pressure: 5\r\n14. Interfacial Pressure: 7psi\r\n15. Computer: ", strIso20);

            // Teflon planer: 1.0mm in the bead row, the bead time after the cool row.
            string strTeflon = Build(r => r.FusionTypeAndSpecCode = 14);
            // Code 14 puts 1.0mm in the bead row's time column and places Min. Bead after Cool.
            Assert.Contains("      Bead-up\t50\t1.0mm\r\n", strTeflon);
            Assert.Contains("      Cool\t\t70\t0:03:20\r\n      Min. Bead\t    \t0:00:10\r\n      Open/Close", strTeflon);
            Assert.Contains("13. Drag Pressure: 5\r\n14. Computer: ", strTeflon);

            // With no cool pressure, the fuse row alone is named Fuse/Cool.
            Assert.Contains("      Heat Soak\t5\t0:01:20\r\n      Fuse/Cool\t60\t0:05:00\r\n      Open/Close", Build(r => { r.FusionTypeAndSpecCode = 0; r.strRecCoolPressure = "-----"; }));
        }

        [Fact]
        public void SidewallListsForcesFromTheLabelOrPressures()
        {
            // With SidewallEnterForceFromLabel = 1 the IFP values 6, 1 and 7 are listed as forces.
            // Fuse and cool share one Fuse/Cool row, so the cool values 8 and 70 do not appear.
            Assert.Contains("12. Forces (psi): \r\n\r\n      Bead-up: 6\r\n      Heat Soak: 1\r\n      Fuse/Cool: 7\r\n13. Drag Pressure: 5\r\n",
                            Build(r => { r.FusionTypeAndSpecCode = 7; r.SidewallEnterForceFromLabel = 1; }));
            // Without the label option, the same three rows show both the IFP and the psi column.
            Assert.Contains("12. Pressures (psi): \r\n\t\tIFP\tpsi\r\n      Bead-up\t6\t50\r\n      Heat Soak\t1\t5\r\n      Fuse/Cool\t7\t60\r\n13. Drag Pressure: 5\r\n",
                            Build(r => r.FusionTypeAndSpecCode = 7));
        }

        [Fact]
        public void DualContainmentListsInterfacialAndRecommendedPressures()
        {
            // Code 8 keeps fuse and cool apart, each with its IFP and pressure.
            Assert.Contains("12. Pressures (psi): \r\n      \t\tIFP\tpsi\r\n      Bead-up\t6\t50\r\n      Heat Soak\t1\t5\r\n"
                            + "      Fuse\t\t7\t60\r\n      Cool\t\t8\t70\r\n13. Drag Pressure: 5\r\n", Build(r => r.FusionTypeAndSpecCode = 8));
        }

        [Fact]
        public void CustomAndPresetLeaveOutStagesWithNoPressure()
        {
            // Codes 9 and 12 give the same four rows when every stage has a pressure.
            foreach (int Code in new[] { 9, 12 })
                Assert.Contains("12. Pressures (psi): \r\n\t\tIFP\tpsi\r\n      Bead-up\t6\t50\r\n      Heat Soak\t1\t5\r\n"
                                + "      Fuse\t\t7\t60\r\n      Cool\t\t8\t70\r\n13. Drag Pressure: 5\r\n", Build(r => r.FusionTypeAndSpecCode = Code));
            // A fuse pressure of "-----" drops the Fuse row, so Heat Soak is followed directly by
            // Cool.
            Assert.Contains("      Heat Soak\t1\t5\r\n      Cool\t\t8\t70\r\n13.", Build(r => { r.FusionTypeAndSpecCode = 9; r.strRecFusePressure = "-----"; }));
        }

        [Fact]
        public void UgsiReportHasItsOwnPressureRowsAndNoHeaterOrDragItems()
        {
            // The UGSI rows take their values from other fields: Drag from strDragPressure (5),
            // Heat from the bead pressure (50, not the soak's 5), and Fuse/Cool from the fuse
            // pressure (60). Open/Close becomes item 11 with its time.
            string strUgsi = Build(r => { r.bDL4mUGSIreport = true; r.strFusionTypeAndSpec = "UGSI"; });
            Assert.Contains("9. Fusion Type:\r\n      UGSI\r\n10. Pressures:\r\n\t\tpsi\r\n      Drag\t\t5\r\n      Heat\t\t50\r\n"
                            + "      Fuse/Cool\t60\r\n11. Open/Close: 0:00:20\r\n12. Computer: ", strUgsi);
            // Both the heater item and the separate Drag Pressure item are left out, and the drag
            // value appears only as a pressure row.
            Assert.DoesNotContain("Heater", strUgsi);
            Assert.DoesNotContain("Drag Pressure", strUgsi);
        }
    }
}
