/*
 * Checks rules of the fusion report program through its static state and its windows. FrontEndTime
 * loads a made-up pressure log, sampled every 500 ms, into the shared FormDL4c.JointReport, runs
 * the heater-removal search and reads the private result by reflection; the search tests then
 * inspect the threshold and log it leaves behind. Other tests write report files with Reports,
 * open forms, and click through dialogs with Ui.Answering, which hands each newly opened window to
 * the next answer in order. JointReport and the display language are static, so each test resets
 * or restores what it changes, and tests run one at a time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DL4c.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: the heater-removal search, the language tables, the
    /// analyzer's units, printing many reports and the Append Notes dialog.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Sample i lands at i × 500 ms, so index 20 is 10 s. InitReportFileData empties the lists
        /// first, because JointReport outlives each call, and PressureThreshold is zeroed so that
        /// the value read afterwards is the one this call set.
        /// </summary>
        private static int FrontEndTime(short MaxPressurePSI, params short[] pressures)
        {
            ReportFile rpt = FormDL4c.JointReport;
            rpt.InitReportFileData();
            rpt.MaxPressurePSI = MaxPressurePSI;
            for (int i = 0; i < pressures.Length; i++)
            {
                rpt.aListTimeMS.Add(i * 500);
                rpt.aListPressurePSI.Add(pressures[i]);
            }
            FormDL4c.SearchPercent = 100;
            FormDL4c.PressureThreshold = 0;
            PressureProfile plot = new PressureProfile();
            plot.SetupFrontEndPoint();
            return (int)Ui.Get(plot, "FrontEndTime");
        }

        [Fact]
        public void HeaterRemovalSearchNeedsAThresholdRiseBefore90PercentOfTheLog()
        {
            // Forty samples span 0 to 19.5 s; step rises 10 psi at index 20 (10 s), and late rises
            // only at index 38 (19 s), 95% of the way through the log.
            short[] flat = Enumerable.Repeat((short)20, 40).ToArray();
            short[] step = flat.Take(20).Concat(Enumerable.Repeat((short)30, 20)).ToArray();   // +10 psi at 10 s
            short[] late = flat.Take(38).Concat(new short[] { 30, 30 }).ToArray();              // +10 psi at 19 s

            // With a 200 psi peak the threshold becomes 20 psi, so a 10 psi rise finds nothing and
            // the result stays 0. With a 20 psi peak, 10% is 2, which is raised to 3, so the same
            // step is found at 10000 ms.
            Assert.Equal(0, FrontEndTime(200, flat));
            Assert.Equal(20, FormDL4c.PressureThreshold);      // 10% of the peak
            Assert.Equal(0, FrontEndTime(200, step));          // 10 psi is under it
            Assert.Equal(10000, FrontEndTime(20, step));
            Assert.Equal(3, FormDL4c.PressureThreshold);        // never under 3 psi
            Assert.Equal(0, FrontEndTime(20, late));           // past 90% of the log
        }

        [Fact]
        public void HeaterRemovalSearchFlattensBriefJitterFirst()
        {
            // The 22 and 21 psi blip between the 20s is rewritten in the shared log itself, so the
            // check reads JointReport's list rather than the search result.
            FrontEndTime(200, 20, 20, 20, 22, 21, 20, 20, 20, 20, 20);
            Assert.All(FormDL4c.JointReport.aListPressurePSI.Cast<short>(), p => Assert.Equal(20, p));
        }

        [Fact]
        public void EveryLanguageTableHoldsEachTextTheProgramAsksFor()
        {
            // The extra indexes are texts asked for by number rather than through DL4cTEXT. Each
            // must be non-empty in every language, and an unknown language name must give the
            // English text.
            int[] asked = Enum.GetValues(typeof(DL4cTEXT)).Cast<int>()
                .Concat(new[] { 3, 4, 21, 23, 42, 43, 50, 75, 81, 82, 83, 84, 85, 86, 87, 88, 90, 91, 93, 95, 96, 97, 98,
                                109, 112, 113, 114, 138, 153, 160, 162, 163, 164, 165, 166, 167 }).ToArray();
            string[,] analyze = { { "English", "Analyze" }, { "Español", "Analizar" }, { "Português", "Analisar" },
                                  { "简体中文", "分析" }, { "Русский", "анализировать" }, { "Unknown", "Analyze" } };
            // strDisplayLanguage is static, so English is restored even when an assert fails;
            // otherwise later tests would see another language.
            try
            {
                for (int n = 0; n < analyze.GetLength(0); n++)
                {
                    FormDL4c.strDisplayLanguage = analyze[n, 0];
                    Assert.Equal(analyze[n, 1], FormDL4c.GetDisplayText((int)DL4cTEXT.ANALYZE));
                    Assert.All(asked, Inx => Assert.NotEqual("", FormDL4c.GetDisplayText(Inx)));
                    Assert.EndsWith(":", FormDL4c.GetDisplayText(75));   // ReportText drops this colon
                }
            }
            finally
            {
                FormDL4c.strDisplayLanguage = "English";
            }
        }

        [Fact]
        public void AnalyzerReadoutConvertsPsiToTheReportsUnit()
        {
            using (FormDL4c form = new FormDL4c(new string[0]))
            {
                // Each index follows PressureUnitInx: 1450 psi is about 100 bar, which is 10 MPa.
                // Index 4 is expected back in psi.
                string[] expected = { "1450psi", "100.0bar", "102.1kg/cm²", "10.000MPa", "1450psi" };
                for (short Unit = 0; Unit < expected.Length; Unit++)
                {
                    FormDL4c.JointReport.PressureUnitInx = Unit;
                    Assert.Equal(expected[Unit], Ui.Call(form, "ConvertPSItoOthers", 1450));
                }
            }
        }

        [Fact]
        public void PrintManyPrintsOnePagePerReportAndAnalyzerPrintsItsView()
        {
            string strFolder = Reports.NewFolder();
            Reports.Write(Path.Combine(strFolder, "J001.DL4"), 1);
            Reports.Write(Path.Combine(strFolder, "J002.DL4"), 1);
            using (FormDL4c form = Ui.Open())
            {
                OpenFileDialog files = (OpenFileDialog)Ui.Get(form, "openFileDialogDL4");
                files.InitialDirectory = strFolder;
                // The quoted names select both files at once. The first window opened is answered
                // by its AcceptButton and the next by OK, and the title then ends with the last
                // file loaded.
                files.FileName = "\"J001.DL4\" \"J002.DL4\"";
                Bitmap[] pages = Plots.Print(form, () => Ui.Answering(() => Ui.Item<ToolStripMenuItem>(form, "printManyToolStripMenuItem").PerformClick(),
                                                                      dialog => dialog.AcceptButton.PerformClick(), Ui.Press("OK")));
                Assert.Equal(2, pages.Length);
                Assert.EndsWith(" - J002.DL4", form.Text);

                // The analyzer view needs one OK answer and prints a single page.
                Ui.Find<Button>(form, "buttonAnalyze").PerformClick();
                pages = Plots.Print(form, () => Ui.Answering(() => Ui.Find<Button>(form, "buttonPrintAnalyzer").PerformClick(), Ui.Press("OK")));
                Assert.Single(pages);
            }
        }

        [Fact]
        public void AppendNotesWritesNothingUnlessNewNotesAreSaved()
        {
            // ReadFromFile loads into the static JointReport after InitReportFileData clears it,
            // so the dialogs see this report's notes.
            string strReport = Reports.Write(Path.Combine(Reports.NewFolder(), "J001.DL4"), 1);
            byte[] before = File.ReadAllBytes(strReport);
            FormDL4c.JointReport.InitReportFileData();
            FormDL4c.JointReport.ReadFromFile(strReport);

            // Save with the new box empty just closes.
            FormAppendNotes notes = new FormAppendNotes();
            notes.Show();
            Ui.Find<Button>(notes, "buttonSave").PerformClick();
            Assert.True(notes.IsDisposed);
            Assert.False(notes.bNotesAppended);

            // Cancel with typed notes asks first: No keeps the dialog, Yes discards them.
            notes = new FormAppendNotes();
            notes.Show();
            Ui.Find<TextBox>(notes, "textBoxNewNotes").Text = "typed";
            Ui.Answering(() => Ui.Find<Button>(notes, "buttonCancel").PerformClick(), Ui.Press("No"));
            Assert.False(notes.IsDisposed);
            Ui.Answering(() => Ui.Find<Button>(notes, "buttonCancel").PerformClick(), Ui.Press("Yes"));
            Assert.True(notes.IsDisposed);
            Assert.False(notes.bNotesAppended);

            // The report's bytes and the loaded notes must still match what Reports.Write
            // produced, since neither dialog saved anything.
            Assert.Equal(before, File.ReadAllBytes(strReport));
            Assert.Equal("First note", FormDL4c.JointReport.strNotes);
        }
    }
}
