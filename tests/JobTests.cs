/*
 * Exercises the program end to end through its windows. Each test writes report files with
 * Reports.Write into a fresh folder, opens them with the Ui helpers, and drives menu items,
 * buttons and controls. It then checks captions, texts and visibility, or reads the written file
 * back. Ui.Answering takes the action that opens dialogs plus one handler for each dialog, in the
 * order the dialogs appear. The tests share static state on FormDL4c (JointReport,
 * strDisplayLanguage, PressureThreshold) and the stored language; the language test puts its
 * changes back in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DL4c.Tests
{
    /// <summary>
    /// One test for each job that the program offers, driven through its windows.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Writes one report into a folder of its own. Version selects the file layout:
        /// ReportFileTests shows version 1 adding the spec limits and version 2 adding the GPS
        /// texts and photos. The photos are passed as raw image bytes.
        /// </summary>
        private static string Report(int Version, string strName = "J001.DL4", params byte[][] photos)
        {
            // The null is the setup callback; other tests pass a lambda there to alter fields
            // before the file is written.
            return Reports.Write(Path.Combine(Reports.NewFolder(), strName), Version, null, photos);
        }

        [Fact]
        public void StartShowsTheLogoOrOpensTheReportOnTheCommandLine()
        {
            string strReport = Report(1);
            // Program and Main are not public, so Main is found by reflection with NonPublic and
            // Static.
            MethodInfo main = typeof(FormDL4c).Assembly.GetType("DL4c.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            foreach (string[] args in new[] { new string[0], new[] { strReport } })
            {
                string strSeen = null;
                // Application.Run inside Main blocks until its form closes. A Windows Forms timer,
                // whose Tick runs on that message loop, reads the form and then closes it so
                // Invoke can return.
                Timer timer = new Timer();
                timer.Tick += (sender, e) =>
                {
                    // Last() takes the newest FormDL4c in case an earlier one is still listed in
                    // OpenForms.
                    FormDL4c form = Application.OpenForms.OfType<FormDL4c>().Last();
                    strSeen = form.Text + "|" + Ui.Find<Panel>(form, "panelLogo").Visible + "|" + Ui.Find<TextBox>(form, "textBoxReport").Text;
                    // Disposing stops the timer, so each pass of the loop is served only by its
                    // own timer.
                    timer.Dispose();
                    form.Close();
                };
                timer.Start();
                // The language is stored before Main runs because a new form picks up the stored
                // choice, as the language test shows. The expected strings are English.
                Ui.StoreLanguage("English");
                main.Invoke(null, new object[] { args });

                // With no arguments the logo shows and the report box is empty. With a path, the
                // title gains the file name and the report text starts with its numbered items.
                if (args.Length == 0)
                    Assert.Equal("AlreTix DL4c v1.0.8|True|", strSeen);
                else
                    Assert.StartsWith("AlreTix DL4c v1.0.8 - J001.DL4|False|1. Date/Time: 2010-06-24~09:56:09\r\n2. Joint No.: 42\r\n", strSeen);
            }
        }

        [Fact]
        public void OpenShowsTheReportItsPlotsAndOnlyTheOptionsItHolds()
        {
            // One folder holds three files: J001 at version 1 with spec limits, J002 at version 0
            // without them, and J003, which is plain text. This lets one form check the arrows,
            // the missing guide and the error path.
            string strFolder = Reports.NewFolder();
            string strWithSpecs = Reports.Write(Path.Combine(strFolder, "J001.DL4"), 1);
            string strWithoutSpecs = Reports.Write(Path.Combine(strFolder, "J002.DL4"), 0);
            string strNotReport = Path.Combine(strFolder, "J003.DL4");
            File.WriteAllText(strNotReport, "not a report");

            using (FormDL4c form = Ui.Open())
            {
                // The file dialog is answered with its Open button, then any message boxes with OK.
                Action<string, int> open = (strPath, MessageBoxes) => Ui.Answering(
                    () => { ((OpenFileDialog)Ui.Get(form, "openFileDialogDL4")).FileName = strPath; Ui.Item<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick(); },
                    new Action<Form>[] { dialog => dialog.AcceptButton.PerformClick() }.Concat(Enumerable.Repeat(Ui.Press("OK"), MessageBoxes)).ToArray());

                // Version 1 holds spec limits, so the fusion guide box shows. It holds no photos,
                // so the photo icon stays hidden.
                open(strWithSpecs, 0);
                Ui.Paint();
                Assert.Equal("AlreTix DL4c v1.0.8 - J001.DL4", form.Text);
                Assert.Contains("3. Job No.: 9876\r\n", Ui.Find<TextBox>(form, "textBoxReport").Text);
                Assert.False(Ui.Find<Panel>(form, "panelLogo").Visible);
                // The title shows the default 100% search range, and the summary title shows the
                // 1201 points that ReportFileTests reads from such a file.
                Assert.Equal("Front-end Plot (100% search range)", Ui.Find<Label>(form, "labelFrontEndPlotTitle").Text);
                Assert.Equal("Heater Removal Plot (Location Estimated)", Ui.Find<Label>(form, "labelOpenClose").Text);
                Assert.Equal("Summary Plot (1201 data points)", Ui.Find<Label>(form, "labelSummary").Text);
                Assert.True(Ui.Find<CheckBox>(form, "checkBoxFusionGuide").Visible);
                Assert.False(Ui.Find<PictureBox>(form, "pictureBoxShowPhoto").Visible);

                // Version 0 has no spec limits, so the fusion guide box is hidden for J002.
                open(strWithoutSpecs, 0);
                Assert.Equal("AlreTix DL4c v1.0.8 - J002.DL4", form.Text);
                Assert.False(Ui.Find<CheckBox>(form, "checkBoxFusionGuide").Visible);
                Assert.True(Ui.Find<Button>(form, "buttonPrevious").Visible);   // J002 follows J001 in its folder

                // A cancelled dialog leaves the report and its search settings as they are.
                Ui.Find<NumericUpDown>(form, "numericUpDownSearchPercentage").Value = 50;
                Ui.Answering(() => Ui.Item<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick(), Ui.Press("Cancel"));
                Assert.Equal(50, Ui.Find<NumericUpDown>(form, "numericUpDownSearchPercentage").Value);

                // The unreadable file and the bad version each raise a message box first.
                open(strNotReport, 2);
                // After the refused read, the report box shows the version error text in place of
                // J002's report.
                Assert.Equal("Incorrect Data Version", Ui.Find<TextBox>(form, "textBoxReport").Text);
                // With no logged points the analyzer does not start.
                Ui.Find<Button>(form, "buttonAnalyze").PerformClick();
                Ui.Paint();
                // The left cursor's track bar is the analyzer's visible sign, so it staying hidden
                // shows the analyzer did not open.
                Assert.False(Ui.Find<TrackBar>(form, "trackBarLeft").Visible);
            }
        }

        [Fact]
        public void ArrowsStepThroughTheReportsOfTheFolderInNameOrder()
        {
            // J002 has a lower-case extension and notes.txt sits beside the reports, so the
            // listing must match .DL4 in any case and leave other files out.
            string strFolder = Reports.NewFolder();
            Reports.Write(Path.Combine(strFolder, "J001.DL4"), 1);
            Reports.Write(Path.Combine(strFolder, "J002.dl4"), 1);
            Reports.Write(Path.Combine(strFolder, "J003.DL4"), 1);
            File.WriteAllText(Path.Combine(strFolder, "notes.txt"), "not listed");

            // Opening the middle report shows both arrows, since a report lies on each side.
            using (FormDL4c form = Ui.Open(Path.Combine(strFolder, "J002.dl4")))
            {
                Button previous = Ui.Find<Button>(form, "buttonPrevious");
                Button next = Ui.Find<Button>(form, "buttonNext");
                Assert.True(previous.Visible && next.Visible);

                // The analyzer hides the arrows; its Exit shows them again as the folder allows.
                Action analyzeAndExit = () =>
                {
                    Ui.Find<Button>(form, "buttonAnalyze").PerformClick();
                    Assert.False(previous.Visible || next.Visible);
                    Ui.Find<Button>(form, "buttonExitAnalzyer").PerformClick();
                };
                analyzeAndExit();
                Assert.True(previous.Visible && next.Visible);

                // J003 is last in name order, so only Previous remains.
                next.PerformClick();
                Assert.EndsWith(" - J003.DL4", form.Text);
                Assert.True(previous.Visible && !next.Visible);

                previous.PerformClick();
                // Two steps back from J003 pass J002 and reach J001, the first, where Previous
                // hides.
                previous.PerformClick();
                Assert.EndsWith(" - J001.DL4", form.Text);
                Assert.True(!previous.Visible && next.Visible);
                // At J001, leaving the analyzer brings back only Next, so the arrows follow the
                // folder position rather than simply turning back on.
                analyzeAndExit();
                Assert.True(!previous.Visible && next.Visible);
            }
        }

        [Fact]
        public void LanguageChangesTheTextsAndIsUsedAtTheNextStart()
        {
            string strReport = Report(1);
            try
            {
                using (FormDL4c form = Ui.Open(strReport))
                {
                    // One choice in the combo box changes the menu, the buttons, the plot titles
                    // and the report's item names.
                    Ui.Item<ToolStripComboBox>(form, "toolStripComboBoxLanguage").SelectedItem = "Español";
                    Ui.Paint();
                    Assert.Equal("Salida", Ui.Item<ToolStripMenuItem>(form, "exitToolStripMenuItem").Text);
                    Assert.Equal("Analizar", Ui.Find<Button>(form, "buttonAnalyze").Text);
                    Assert.Equal("Gráfico Inicial (100% Rango)", Ui.Find<Label>(form, "labelFrontEndPlotTitle").Text);
                    Assert.Contains("2. Fusión No.: 42\r\n", Ui.Find<TextBox>(form, "textBoxReport").Text);
                }
                // A fresh form with no arguments must show Español, so the choice was stored when
                // it was made.
                using (FormDL4c form = new FormDL4c(new string[0]))
                {
                    form.Show();
                    Assert.Equal("Español", FormDL4c.strDisplayLanguage);
                    Assert.Equal("Español", Ui.Item<ToolStripComboBox>(form, "toolStripComboBoxLanguage").Text);
                }
            }
            finally
            {
                // The finally block resets both the stored and the static language even when an
                // assert fails, because the other tests expect English texts.
                Ui.StoreLanguage("English");
                FormDL4c.strDisplayLanguage = "English";
            }
        }

        [Fact]
        public void SearchPercentageAndThresholdSearchTheHeaterRemovalPointAgain()
        {
            using (FormDL4c form = Ui.Open(Report(1)))
            {
                object plot = Ui.Get(form, "pressurePlot");
                // With the full search range the heater-removal point is at 101500 ms.
                // ReportFileTests shows that this is index 203, at 200 psi.
                Assert.Equal(101500, Ui.Get(plot, "FrontEndTime"));

                // Within the first 10% of the log only the bead rise is found.
                Ui.Find<NumericUpDown>(form, "numericUpDownSearchPercentage").Value = 10;
                Ui.Paint();
                Assert.Equal(2000, Ui.Get(plot, "FrontEndTime"));
                // The changed range also shows in the front-end plot's title.
                Assert.Equal("Front-end Plot (10% search range)", Ui.Find<Label>(form, "labelFrontEndPlotTitle").Text);

                // A 5 psi threshold finds the 10 psi step in the cool, which 25 psi passes over.
                Ui.Find<NumericUpDown>(form, "numericUpDownSearchPercentage").Value = 100;
                Ui.Find<ComboBox>(form, "comboBoxPressureThreshold").SelectedItem = "5 psi";
                // Selecting "5 psi" sets the static FormDL4c.PressureThreshold to 5, and the point
                // has moved to 450000 ms by the next assert, without a Ui.Paint.
                Assert.Equal(5, FormDL4c.PressureThreshold);
                Assert.Equal(450000, Ui.Get(plot, "FrontEndTime"));
            }
        }

        [Fact]
        public void FusionGuideTurnsTheSpecRangeShadingOnAndOff()
        {
            using (FormDL4c form = Ui.Open(Report(1)))
            {
                CheckBox guide = Ui.Find<CheckBox>(form, "checkBoxFusionGuide");
                // A version 1 report holds spec ranges and the guide starts checked, so the
                // summary plot is shaded from the start.
                Assert.True(guide.Visible && guide.Checked);
                Assert.True(Plots.Shaded(form));
                // The open/close allowance (pink) is centred on the heater-removal point, so it
                // begins where the soak band (green) ends, half the allowance before that point.
                using (Bitmap bmp = Plots.Draw(form, ePlotType.eOpenClose))
                    Assert.InRange(Plots.Columns(bmp, Color.LightPink).First() - Plots.Columns(bmp, Color.LightGreen).Last(), 0, 2);

                // Unchecking writes through to JointReport.bUserShowSpecRanges, and the summary
                // plot then loses its green soak band.
                guide.Checked = false;
                Assert.False(FormDL4c.JointReport.bUserShowSpecRanges);
                Assert.False(Plots.Shaded(form));
            }
        }

        [Fact]
        public void AnalyzerReadsPressureAndTimeAtEachCursor()
        {
            // PressureUnitInx = 1 makes the analyzer read in bar. The soak's 20 psi shows as 1.4
            // bar (20 × 0.0689 ≈ 1.38). The other cursor sits on index 1200, the last point, at
            // 600000 ms and 160 psi, which shows as 11.0 bar.
            string strReport = Reports.Write(Path.Combine(Reports.NewFolder(), "J001.DL4"), 1, rpt => rpt.PressureUnitInx = 1);
            using (FormDL4c form = Ui.Open(strReport))
            {
                Ui.Find<Button>(form, "buttonAnalyze").PerformClick();
                TrackBar left = Ui.Find<TrackBar>(form, "trackBarLeft");
                Assert.True(left.Visible);

                left.Value = 21;   // point 21 is at 10 s, in the soak at 20 psi
                // Setting Value does not raise Scroll, so the protected OnScroll is invoked by
                // reflection to raise the event the label follows. Point #21 is index 20, at 20 ×
                // 500 = 10000 ms, and the delta is 600 s − 10 s = 9:50.
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(left, new object[] { EventArgs.Empty });
                Ui.Paint();
                Assert.Equal("Analyze: 1.4bar at 0:00:10.0  (delta: 0:09:50.0)  11.0bar at 0:10:00.0", Ui.Find<Label>(form, "labelOpenClose").Text);
                Assert.Equal("#21", Ui.Find<Label>(form, "labelLeftPointNumber").Text);

                Ui.Find<Button>(form, "buttonExitAnalzyer").PerformClick();
                Ui.Paint();
                // Exiting hides the cursors and puts back the heater-removal title that the
                // analyzer had replaced.
                Assert.False(left.Visible);
                Assert.Equal("Heater Removal Plot (Location Estimated)", Ui.Find<Label>(form, "labelOpenClose").Text);
            }
        }

        [Fact]
        public void PrintGivesOnePageWithTheReportAndThreePlots()
        {
            using (FormDL4c form = Ui.Open(Report(1)))
            {
                // Plots.Print swaps in a preview controller so the pages come back as images; the
                // print dialog is answered with OK.
                Bitmap[] pages = Plots.Print(form, () => Ui.Answering(() => Ui.Item<ToolStripMenuItem>(form, "printToolStripMenuItem").PerformClick(), Ui.Press("OK")));
                Assert.Single(pages);
                // Ink in the report box's lower left and in the summary plot's lower right: the
                // page is laid out over the whole sheet.
                Bitmap page = pages[0];
                // For example, on a page 800 wide and 1000 high this area spans x 0 to 266 and y
                // 750 to 950; the next one starts at x 533.
                Assert.True(Plots.Inked(page, new Rectangle(0, page.Height * 3 / 4, page.Width / 3, page.Height / 5)));
                Assert.True(Plots.Inked(page, new Rectangle(page.Width * 2 / 3, page.Height * 3 / 4, page.Width / 3, page.Height / 5)));
            }
        }

        [Fact]
        public void AppendNotesAddsTheNotesAndWritesThemToTheFile()
        {
            // The report has version 2 and one photo, so the reread below can show that saving
            // kept the GPS text, the photo count and all 1201 points, not only the notes.
            string strReport = Report(2, "J001.DL4", Reports.Photo(Color.Red));
            using (FormDL4c form = Ui.Open(strReport))
            {
                Ui.Answering(() => Ui.Find<Button>(form, "buttonAppendNotes").PerformClick(), dialog =>
                {
                    Assert.Equal("First note", Ui.Find<TextBox>(dialog, "textBoxNotes").Text);
                    Ui.Find<TextBox>(dialog, "textBoxNewNotes").Text = "Line A\r\nLine B";
                    Ui.Find<Button>(dialog, "buttonSave").PerformClick();
                });
                // The report box is rebuilt at once, with the new lines joined after the existing
                // note.
                Assert.EndsWith(". Notes:\r\nFirst note\r\nLine A\r\nLine B", Ui.Find<TextBox>(form, "textBoxReport").Text);
            }

            // A fresh ReportFile reads the file back, so the checks see what was written, not the
            // in-memory JointReport.
            ReportFile written = new ReportFile();
            Assert.True(written.ReadFromFile(strReport));
            Assert.Equal("First note\r\nLine A\r\nLine B", written.strNotes);
            Assert.Equal(42, written.JointNumber);
            Assert.Equal("GPS: 40.7128 N, 74.0060 W", written.strLoggedGPSdata);
            Assert.Equal(1, written.NumPicsInReport);
            Assert.Equal(1201, written.aListPressurePSI.Count);
            Assert.Equal((short)160, written.aListPressurePSI[1200]);
        }

        [Fact]
        public void PhotoIconShowsTheReportsPhotos()
        {
            // There are two photos in distinct colours, so the order in which the window lists
            // them can be checked.
            using (FormDL4c form = Ui.Open(Report(2, "J001.DL4", Reports.Photo(Color.Red), Reports.Photo(Color.Lime))))
            {
                PictureBox icon = Ui.Find<PictureBox>(form, "pictureBoxShowPhoto");
                Assert.True(icon.Visible);
                // The GPS and notes items exist only from version 2, where they are items 19 and
                // 20.
                Assert.Contains("\r\n19. GPS: 40.7128 N, 74.0060 W\r\n20. Notes:\r\n", Ui.Find<TextBox>(form, "textBoxReport").Text);
                // PictureBox has no PerformClick, so the protected Control.OnClick is invoked by
                // reflection to raise Click.
                Ui.Answering(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(icon, new object[] { EventArgs.Empty }), dialog =>
                {
                    Assert.IsType<FormPhotos>(dialog);
                    // Controls[0] is the flow panel, the only control FormPhotos adds to itself.
                    PictureBox[] photos = dialog.Controls[0].Controls.OfType<PictureBox>().ToArray();
                    Assert.Equal(2, photos.Length);
                    Assert.Equal(Color.Red.ToArgb(), ((Bitmap)photos[0].Image).GetPixel(5, 5).ToArgb());
                    Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)photos[1].Image).GetPixel(5, 5).ToArgb());
                    // Closing the dialog here lets the modal call, and with it Answering, return.
                    dialog.Close();
                });
            }
        }

        [Fact]
        public void ExitDeletesTheTempPhotoFiles()
        {
            using (FormDL4c form = Ui.Open(Report(2, "J001.DL4", Reports.Photo(Color.Red))))
            {
                // The temp photo path comes from the shared JointReport that the open filled.
                string strPhoto = FormDL4c.JointReport.GetPhotoFullPathName(1);
                Assert.True(File.Exists(strPhoto));

                Ui.Item<ToolStripMenuItem>(form, "exitToolStripMenuItem").PerformClick();
                // DoEvents runs any window messages the exit left queued before the file and the
                // form are checked.
                Application.DoEvents();
                Assert.False(File.Exists(strPhoto));
                Assert.True(form.IsDisposed);
            }
        }
    }
}
