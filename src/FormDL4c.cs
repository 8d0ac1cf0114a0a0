/*
 * Runs the main window of a viewer for pressure-log report files. A file chosen in the Open
 * dialog, passed on the command line, or reached with the Previous/Next arrows goes through
 * SetupReportFile, which resets and fills the static JointReport, builds the report text and
 * invalidates the three plot panels. The Paint handlers then draw through pressurePlot and set the
 * plot titles, branching on bReportLoaded and on pressurePlot.bAnalyzer; analyzer mode swaps the
 * normal view for two point cursors. printDocumentDL4_PrintPage draws the same layout on paper,
 * one page per file, and chains files when printing many. Visible text comes from per-language
 * tables through GetDisplayText, and the chosen language is kept in the current user's registry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SolreZo;
using Microsoft.Win32;
using System.IO;   // For Path

namespace DL4c
{
    public partial class FormDL4c : Form
    {
        public static string strSWname = "AlreTix DL4c";
        public static string strSWversion = "v" + "1.0.8";
        public static string strSWcopyright = "\u00A9" + " " + "2012-2015";
        public static string strReportFileExt = "DL4";

        public static string strIndentSpacing = "      ";  // For printing reports.

        //
        // Registry Keys
        //
        private RegistryKey regKeySoftware;
        /// <summary>
        /// The constructor creates or opens each key under the one before it. Afterwards only
        /// regKeyData is read or written, and only for the display language.
        /// </summary>
        private RegistryKey regKeyAlreTix;
        private RegistryKey regKeySidewinder;
        private RegistryKey regKeyData;

        /// <summary>
        /// Gates plot drawing and title wording. SetupReportFile sets it true whenever a path is
        /// present, even if the read failed, and it is never set back to false in this class.
        /// </summary>
        private Boolean bReportLoaded = false;

        /// <summary>
        /// Shared, static report state. SetupReportFile resets and refills it for each file, and
        /// the text, plot and print code all read this one instance, so only one report is live at
        /// a time.
        /// </summary>
        public static ReportFile JointReport = new ReportFile();  // Pressure data from each file is read into here.
        /// <summary>
        /// LoadReportFromFile resets these to 100 and 0 for each loaded file. After that, only the
        /// search-percent box and the threshold combo change them.
        /// </summary>
        public static int SearchPercent = 100;
        public static int PressureThreshold = 0;

        /// <summary>
        /// One text table per language; GetDisplayText picks among them by strDisplayLanguage.
        /// </summary>
        private static English EnglishText = new English();
        private static Spanish SpanishText = new Spanish();
        private static Chinese ChineseText = new Chinese();
        private static Portugese PortugeseText = new Portugese();
        private static Russian RussianText = new Russian();

        /// <summary>
        /// Holds the language selector's item text, e.g. "Español". It is loaded from the registry
        /// in the constructor and saved back whenever the selector changes.
        /// </summary>
        public static string strDisplayLanguage;

        private string strProgramTitle;
        private string strPrintedReportCopyrightInfo;

        private string strReportFileNameWithPath;
        private string strReportFileNameOnly;

        /// <summary>
        /// UpdatePlotTitleText or SetupFormDL4text rebuild these titles, but they only reach the
        /// labels inside the Paint handlers.
        /// </summary>
        private string strFrontEndPlotTitle;
        private string strOpenClosePlotTitle;
        private string strSummaryPlotTitle;

        private string strAlreTix = "AlreTix Manufacturing, Inc.   www.manufacturer.example   +1(555)555-0100";


        /// <summary>
        /// Builds the on-screen report text (rText) from the shared report. It is rebuilt after a
        /// load, a language change and a note edit.
        /// </summary>
        private ReportText RptText = new ReportText();
        /// <summary>
        /// Draws all three plots on screen and on paper. It also carries the analyzer flag and
        /// cursor points that the Paint and print code branch on.
        /// </summary>
        private PressureProfile pressurePlot = new PressureProfile();

        /// <summary>
        /// Print-many state, carried across successive PrintPage calls. ManyFileInx is the list
        /// entry being printed, and bPrintManyReports tells PrintPage to advance to the next file.
        /// </summary>
        private int ManyFileInx;
        private bool bPrintManyReports;

        /// <summary>
        /// Parallel lists filled from the same dialog, so index i in each names the same file.
        /// </summary>
        private ArrayList aListFileNamesWithPath = new ArrayList();   // Files selected for printing many reports.
        private ArrayList aListFileNamesOnly = new ArrayList();

        /// <summary>
        /// Folder navigation state: the scanned folder, the sorted log files in it, and the shown
        /// file's position in that list (-1 when it is not in the list).
        /// </summary>
        private string strPathOnly = "";       // Used for file directory listing.
        private int CurrentFileInx = -1;       // Index of .DL? file currently displayed in current folder.

        private List<string> listFileName = new List<string>();   // List of all DL? files in current folder.

        /// <summary>
        /// Records which arrow picked the current file. The Open, Print and Print Many handlers
        /// reset it to NoSelection.
        /// </summary>
        enum FileButtonDirection
        {
            NoSelection,
            PreviousSelection,
            NextSelection
        }

        /// <summary>
        /// Fusion procedure codes held in ReportFile.FusionTypeAndSpecCode.
        /// </summary>
        public enum FusionType
        {
            BUTTFUSION_PLANER_ISO_20MM = 13,
            BUTTFUSION_PLANER_TEFLON = 14
        }

        private FormDL4c.FileButtonDirection fileButtonSelectionDirection;  // To help with wording of "File outside range" message.

        public FormDL4c(string[] args)
        {
            // Controls must exist before any of the following lines set their size, text or
            // visibility.
            InitializeComponent();

            // Launch window is 70% of screen width.
            Rectangle Area = Screen.PrimaryScreen.WorkingArea;
            this.Size = new Size((Area.Width * 7) / 10, Area.Height);

            // CreateSubKey opens a key that already exists, so the chain works alike on first and
            // later runs and yields writable keys.
            regKeySoftware = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software");
            regKeyAlreTix = regKeySoftware.CreateSubKey("AlreTix");
            regKeySidewinder = regKeyAlreTix.CreateSubKey("DL4");
            regKeyData = regKeySidewinder.CreateSubKey("Data");

            strProgramTitle = strSWname + " " + strSWversion;
            this.Text = strProgramTitle;
            strPrintedReportCopyrightInfo = strSWname + " " + strSWversion + "  " + strSWcopyright + "   " + strAlreTix;
            labelAlreTix.Text = strSWcopyright + "  " + strAlreTix;

            // Falls back to English when the value has never been saved.
            strDisplayLanguage = regKeyData.GetValue("Display Language", "English").ToString();

            checkBoxFusionGuide.Visible = false;        // This checkbox will show only if spec ranges are in .DL? report file.
            JointReport.bUserShowSpecRanges = true;     // Default.
            checkBoxFusionGuide.Checked = true;

            // HideAnalyzerControls enables the print and notes controls, and it hides both file
            // arrows because CurrentFileInx is still -1. That is why the disabling below must come
            // after it.
            HideAnalyzerControls();

            // The logo panel covers the client area until SetupReportFile hides it.
            ShowLogo();

            // Disabled until a report is loaded:
            buttonAppendNotes.Enabled = false;
            printToolStripMenuItem.Enabled = false;
            buttonPrintReport.Enabled = false;

            // Get DL? report filename from command line.
            if (args.Length != 0)
            {
                // A path from the command line is loaded at once, before the window is shown,
                // through the same SetupReportFile path as the Open menu.
                strReportFileNameWithPath = args[0].Trim();
                strReportFileNameOnly = Path.GetFileName(strReportFileNameWithPath);
                SetupReportFile();
            }

            // Used to help with "File outside range" message.
            fileButtonSelectionDirection = FormDL4c.FileButtonDirection.NoSelection;
        }

        //##########################  M E N U   I T E M S #####################################
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which deletes the temporary photo files.
            this.Close();   // App will die.
        }

        /// <summary>
        /// Runs after the constructor, so a report loaded from the command line is already in place
        /// when the controls get their localised text.
        /// </summary>
        private void FormDL4c_Load(object sender, EventArgs e)
        {
            numericUpDownSearchPercentage.BackColor = System.Drawing.Color.White;

            // Shows the saved language in the selector, then applies it to every control.
            toolStripComboBoxLanguage.Text = strDisplayLanguage;
            SetupFormDL4text();
        }

        #region AlreTixLogo
        //
        // AlreTix Logo
        //
        private void HideLogo()
        {
            panelLogo.Visible = false;
        }

        private void ShowLogo()
        {
            // Covers the area below the menu strip and centres the image in it. Example: a 1000 x
            // 700 client area and a 400 x 200 image give left 300 and top 250.
            panelLogo.Location = new Point(menuStripDL4c.Left, menuStripDL4c.Bottom);
            panelLogo.Height = this.ClientSize.Height - menuStripDL4c.Bottom;
            panelLogo.Width = this.ClientSize.Width;
            pictureBoxLogo.Left = (this.ClientSize.Width - pictureBoxLogo.Image.Width) / 2;
            pictureBoxLogo.Top = (this.ClientSize.Height - pictureBoxLogo.Image.Height) / 2;
            pictureBoxLogo.Width = pictureBoxLogo.Image.Width;
            pictureBoxLogo.Height = pictureBoxLogo.Image.Height;
            panelLogo.Visible = true;
        }
        #endregion

        #region LanguageTranslation
        private void toolStripComboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saving to the registry makes this choice the default at the next start. The open
            // report text is rebuilt so its wording follows the new language.
            strDisplayLanguage = toolStripComboBoxLanguage.Text;
            regKeyData.SetValue("Display Language", strDisplayLanguage);
            SetupFormDL4text();
            // The plot titles are set as the panels paint.
            panelFrontEnd.Invalidate();
            panelOpenClose.Invalidate();
            panelSummary.Invalidate();
            if (bReportLoaded)
            {
                RptText.BuildReportTextPages();  // Changing menu item language.
                textBoxReport.Text = RptText.rText;
            }
        }

        /// <summary>
        /// Inx is a DL4cTEXT value cast to int. Any language name not listed, including English,
        /// falls through to the English table.
        /// </summary>
        public static string GetDisplayText(int Inx)   // This one is for the FrmDL4.
        {
            switch (strDisplayLanguage)
            {
                case "Español":     return SpanishText.GetMessage(Inx);
                case "Português":   return PortugeseText.GetMessage(Inx);
                case "简体中文":     return ChineseText.GetMessage(Inx);
                case "Русский":     return RussianText.GetMessage(Inx);
                default:            return EnglishText.GetMessage(Inx);
            }
        }

        /// <summary>
        /// Called on load and on each language change. Items that open a dialog get "..." appended.
        /// </summary>
        private void SetupFormDL4text()
        {
            menuToolStripMenuItem.Text = GetDisplayText((int)DL4cTEXT.FILE);
            exitToolStripMenuItem.Text = GetDisplayText((int)DL4cTEXT.EXIT);

            buttonAnalyze.Text = GetDisplayText((int)DL4cTEXT.ANALYZE);
            openToolStripMenuItem.Text = GetDisplayText((int)DL4cTEXT.OPEN_FILE);
            buttonAppendNotes.Text = GetDisplayText((int)DL4cTEXT.APPEND_NOTES) + "...";
            printToolStripMenuItem.Text = GetDisplayText((int)DL4cTEXT.PRINT_REPORT) + "...";
            printManyToolStripMenuItem.Text = GetDisplayText((int)DL4cTEXT.PRINT_MANY) + "...";

            buttonPrintAnalyzer.Text = GetDisplayText((int)DL4cTEXT.PRINT_REPORT);
            buttonPrintReport.Text = GetDisplayText((int)DL4cTEXT.PRINT_REPORT);
            buttonExitAnalzyer.Text = GetDisplayText((int)DL4cTEXT.EXIT);

            // Analyzer instructions.
            labelAnalyzerInstructions.Text = GetDisplayText((int)DL4cTEXT.ANALYZER_INSTRUCTIONS);

            // Plot titles
            if (bReportLoaded)
                UpdatePlotTitleText();
            else
            {
                // Without a loaded report, the titles carry no percent or point count.
                strFrontEndPlotTitle = GetDisplayText((int)DL4cTEXT.TITLE_FRONT_END_PLOT);
                strOpenClosePlotTitle = GetDisplayText((int)DL4cTEXT.TITLE_OPEN_CLOSE_PLOT);
                strSummaryPlotTitle = GetDisplayText((int)DL4cTEXT.TITLE_SUMMARY_PLOT);
            }

            // Only takes effect in analyzer mode, where the summary label shows the localised
            // Analyze caption.
            AdjustSummaryPlotTitleLocation();
        }
        #endregion

        #region OpenFileButton
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileButtonSelectionDirection = FormDL4c.FileButtonDirection.NoSelection;   // Used for "File outside range" message wording".

            // Get report path from open file dialog.
            openFileDialogDL4.Multiselect = false;
            // Cancelling leaves the current report and the folder state untouched.
            if (openFileDialogDL4.ShowDialog() != DialogResult.OK)
                return;
            strReportFileNameWithPath = openFileDialogDL4.FileName.Trim();
            // SafeFileName is the name without its folder; it is used for the window title and the
            // printed header.
            strReportFileNameOnly = openFileDialogDL4.SafeFileName.Trim();
            SetupReportFile();
        }

        //--------
        private void GetAllFilesInCurrentFolder()
        {
            string strPath;

            strPath = Path.GetDirectoryName(strReportFileNameWithPath);
            // Besides skipping a rescan of the same folder, this check stops recursion.
            // UpdateFileSelector calls SetupReportFile, which calls back here, and the path
            // already stored in strPathOnly makes that second call skip the rescan. So strPathOnly
            // must be assigned before UpdateFileSelector runs.
            if (strPath != strPathOnly)  // Ignore same folder request.
            {
                strPathOnly = strPath;
                CurrentFileInx = -1;
                listFileName.Clear();

                // Keeps any extension starting with "dl", in any case, e.g. ".DL4".
                listFileName = Directory.GetFiles(strPathOnly).Where(s => Path.GetExtension(s).StartsWith(".dl", StringComparison.OrdinalIgnoreCase)).ToList();
                // List<string>.Sort compares as text, so "A10" sorts before "A9". The order is
                // numeric only when the numbers share one width, e.g. when they are zero-padded.
                listFileName.Sort();   // Logger files are numberically sorted alphabetically, 
                                       //   so direct sorting will give sorted numeric order.
                CurrentFileInx = listFileName.FindIndex(s => s == strReportFileNameWithPath);  // Loc of clicked file in list..
                UpdateFileSelector();  // Enable/Disable PreviousFile and NextFile buttons.
            }
            else   // Same folder: the index and the arrows follow the file, which is loaded already.
            {
                // The path compare is exact and case-sensitive; a result of -1 hides both arrows.
                CurrentFileInx = listFileName.FindIndex(s => s == strReportFileNameWithPath);
                ShowFileArrows();
            }
        }

        //--------
        // Shows each arrow only where the folder list holds a file on that side of the current one.
        private void ShowFileArrows()
        {
            // Example: with five files and index 4, Previous shows and Next hides; with index -1
            // both are hidden.
            buttonPrevious.Visible = CurrentFileInx > 0;
            buttonNext.Visible = CurrentFileInx != -1 && CurrentFileInx < listFileName.Count - 1;
        }

        //--------
        // This will enable/Disable <-PreviousFile and NextFile-> buttons.
        //
        private void UpdateFileSelector()
        {
            // Reloads whatever file CurrentFileInx names, so the arrow handlers only move the
            // index and then call this. At -1 nothing is loaded.
            ShowFileArrows();

            if (CurrentFileInx != -1)  // Has file in current folder.
            {
                strReportFileNameWithPath = listFileName[CurrentFileInx];
                strReportFileNameOnly = Path.GetFileName(strReportFileNameWithPath);
                SetupReportFile();
            }
        }

        //-----------------------
        //-----------------------
        private Boolean SetupReportFile()  // Open report from Open... File menu.
        {
            // The photo icon is hidden first and shown again only if the new file holds pictures.
            pictureBoxShowPhoto.Visible = false;

            textBoxReport.Text = "";
            // Clears the shared report before the read so nothing from the previous file survives.
            JointReport.InitReportFileData();
            // A cancelled open dialog never gets here; an empty path means no file was chosen.
            if (strReportFileNameWithPath != "")   // User did not hit cancel button.
            {
                // A failed read still hides the logo and lays out the reset report and plots. The
                // report text is then replaced with the invalid-file message, and the method still
                // returns true.
                Boolean ReportError = true;
                if (JointReport.ReadFromFile(strReportFileNameWithPath))
                    ReportError = false;
                HideLogo();
                LoadReportFromFile();
                if (ReportError)
                    textBoxReport.Text = GetDisplayText((int)DL4cTEXT.INVALID_REPORT_FILE);

                // From here the file counts as loaded for painting, printing and notes, whether or
                // not the read succeeded.
                bReportLoaded = true;
                buttonAppendNotes.Enabled = true;
                printToolStripMenuItem.Enabled = true;
                buttonPrintReport.Enabled = true;
                this.Text = strProgramTitle + " - " + strReportFileNameOnly;
                panelFrontEnd.Invalidate();
                panelOpenClose.Invalidate();
                panelSummary.Invalidate();
                if (JointReport.bSpecRangesAvailable)
                    checkBoxFusionGuide.Visible = true;
                else
                    checkBoxFusionGuide.Visible = false;

                // Shows the threshold that LoadReportFromFile just reset to zero, e.g. "0 psi".
                comboBoxPressureThreshold.Text = PressureThreshold.ToString() + " psi";
                if (JointReport.NumPicsInReport > 0)
                    pictureBoxShowPhoto.Visible = true;

                // Runs last, after the report is shown. When the folder has changed, it can
                // re-enter this method through UpdateFileSelector.
                GetAllFilesInCurrentFolder();
                // Print-many prints only when this returns true.
                return (true);
            }
            else   // No files present.
                return (false);
        }

        //--------
        private void LoadReportFromFile()
        {
            PressureThreshold = 0;                               // This prevents searching pressurized tail.
            SearchPercent = 100;                                 // This searches full length of cords.
            // Setting Value raises ValueChanged when the number differs. That runs the same
            // front-end setup and title update as a user change.
            numericUpDownSearchPercentage.Value = SearchPercent;
            // The text is rebuilt after the settings reset so it reflects the new file.
            RptText.BuildReportTextPages();
            textBoxReport.Text = RptText.rText;

            UpdatePlotTitleText();
            pressurePlot.SetupFrontEndPoint();    // This is needed to add End of Cords point for new report.
        }

        //--------
        private void UpdatePlotTitleText()
        {
            // Example: SearchPercent 50 and 350 logged points give titles ending "(50% ...)" and
            // "(350 ...)", with the words taken from the current language.
            strFrontEndPlotTitle = GetDisplayText((int)DL4cTEXT.TITLE_FRONT_END_PLOT) + " (" 
                                   + SearchPercent + "% " + GetDisplayText((int)DL4cTEXT.OF_TAIL) + ")";
            strOpenClosePlotTitle = GetDisplayText((int)DL4cTEXT.TITLE_OPEN_CLOSE_PLOT) ;
            strSummaryPlotTitle = GetDisplayText((int)DL4cTEXT.TITLE_SUMMARY_PLOT) + " (" 
                                   + JointReport.aListPressurePSI.Count + " " + GetDisplayText((int)DL4cTEXT.POINTS) + ")";
        }
        #endregion

        #region AppendNotesButton
        //--------
        private void buttonAppendNotes_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current notes, trimmed. After it closes, the report text
            // is rebuilt only if notes were appended.
            FormAppendNotes notesForm = new FormAppendNotes();

            notesForm.textBoxNotes.Text = JointReport.strNotes.Trim();
            notesForm.ShowDialog();
            if (notesForm.bNotesAppended)
            {
                RptText.BuildReportTextPages();
                textBoxReport.Text = RptText.rText;
            }
            // ShowDialog does not dispose the form when it closes, so it is disposed here.
            notesForm.Dispose();
        }
        #endregion

        #region SplittersMove
        /// <summary>
        /// Lays the three plot panels down the right of the report box, all with equal height and
        /// width.
        /// </summary>
        private void FormDL4c_SizeChanged(object sender, EventArgs e)
        {
            int lowerPanelTopOffset = 17;
            int panelTitleOffset = 16;
            int panelHeight;

            int RightEdgeOfTextBox = textBoxReport.Right;
            int OffsetForLeftTextBoxToRightTitleGap = panelFrontEnd.Left - RightEdgeOfTextBox;
            // The right margin mirrors the gap between the text box and the panels. Example: text
            // box right 300, panel left 310 and client right 1000 give width 680, so the panels
            // end 10 pixels from the edge.
            panelSummary.Width = panelOpenClose.Width = panelFrontEnd.Width = ClientRectangle.Right - panelFrontEnd.Left - OffsetForLeftTextBoxToRightTitleGap;

            pictureBoxLogo.Left = (this.ClientSize.Width - pictureBoxLogo.Image.Width) / 2;
            pictureBoxLogo.Top = (this.ClientSize.Height - pictureBoxLogo.Image.Height) / 2;

            buttonAnalyze.Left = panelFrontEnd.Left + (panelFrontEnd.Width - buttonAnalyze.Width) / 2;

            SetupAnalyzerControlLocations();

            // i.e., if textBoxReport from Title through Height = 327 --> Each panel will be: (327 - ((2 * 16))) / 3 = 98.3 -> 98.
            panelHeight = (textBoxReport.Height / 3) - (panelTitleOffset * 2);
            // Example: a text box 600 high gives panels 200 - 32 = 168 high. The first title sits
            // 12 below the text box top (16 * 8 / 10 in integer maths). Each panel sits 16 below
            // its title, and each next title 17 below the previous panel.
            labelFrontEndPlotTitle.Top = textBoxReport.Top + (panelTitleOffset * 8 / 10);   // Lower about 1/5 of a line.
            panelFrontEnd.Top = labelFrontEndPlotTitle.Top + panelTitleOffset;
            panelFrontEnd.Height = panelHeight;

            labelOpenClose.Top = panelFrontEnd.Bottom + lowerPanelTopOffset;
            panelOpenClose.Top = labelOpenClose.Top + panelTitleOffset;
            panelOpenClose.Height = panelHeight;

            labelSummary.Top = panelOpenClose.Bottom + lowerPanelTopOffset;
            panelSummary.Top = labelSummary.Top + panelTitleOffset;
            panelSummary.Height = panelHeight;

            // Repaint so the plots rescale to the new panel sizes.
            panelFrontEnd.Invalidate();
            panelOpenClose.Invalidate();
            panelSummary.Invalidate();
        }
        #endregion

        #region PlotPanels
        //
        // PANELS containing graphs
        //
        private int ScreenPlotWidthOffset = 40;  // Used to leave space at right for Y-axis numbers.

        /// <summary>
        /// In analyzer mode the top panel shows the whole summary plot under the summary title.
        /// Otherwise it shows the front-end plot, or only the plain title when no report is loaded.
        /// Titles are set here, so anything that changes them must invalidate this panel.
        /// </summary>
        private void panelFrontEnd_Paint(object sender, PaintEventArgs e)
        {
            if (pressurePlot.bAnalyzer)   // Show both front end and summary on summary panel.
            {
                labelFrontEndPlotTitle.Text = strSummaryPlotTitle;

                // 0f means x = 0,  0f means y = 0
                pressurePlot.DrawPressureProfile(ePlotType.eSummary, 0f, 0f,
                                                panelFrontEnd.Width - ScreenPlotWidthOffset, panelFrontEnd.Height, panelFrontEnd.Bottom, e.Graphics);
            }
            else if (bReportLoaded)
            {
                labelFrontEndPlotTitle.Text = strFrontEndPlotTitle;

                // 0f means x = 0,  0f means y = 0
                pressurePlot.DrawPressureProfile(ePlotType.eFrontEnd, 0f, 0f,
                                                panelFrontEnd.Width - ScreenPlotWidthOffset, panelFrontEnd.Height, panelFrontEnd.Bottom, e.Graphics);
            }
            else
                labelFrontEndPlotTitle.Text = GetDisplayText((int)DL4cTEXT.TITLE_FRONT_END_PLOT);
        }

        private void panelOpenClose_Paint(object sender, PaintEventArgs e)
        {
            // In analyzer mode the title is rebuilt from the two cursor points on every repaint,
            // so the cursor handlers only need to invalidate.
            if (pressurePlot.bAnalyzer)
            {
                BuildAnalyzerPlotTitle();
                pressurePlot.DrawPressureProfile(ePlotType.eOpenClose, 0f, 0f,
                                                panelOpenClose.Width - ScreenPlotWidthOffset, panelOpenClose.Height, panelOpenClose.Bottom, e.Graphics);
            }
            else
            {
                labelOpenClose.Text = strOpenClosePlotTitle;
                if (bReportLoaded)
                {
                    // 0f means x = 0,  0f means y = 0
                    pressurePlot.DrawPressureProfile(ePlotType.eOpenClose, 0f, 0f,
                                                    panelOpenClose.Width - ScreenPlotWidthOffset, panelOpenClose.Height, panelOpenClose.Bottom, e.Graphics);
                }
            }
        }

        /// <summary>
        /// Cursor values are 1-based track-bar positions, hence the -1: left cursor 1 reads element
        /// 0. The casts unbox, so the time list must hold boxed ints and the pressure list boxed
        /// shorts, or the cast throws.
        /// </summary>
        private void BuildAnalyzerPlotTitle()
        {
            // Data in y-axis scale for points selected by time cursors in analyzer.
            int StartTimeMS = (int)JointReport.aListTimeMS[pressurePlot.AnalyzerLeftPoint - 1];
            int StopTimeMS = (int)JointReport.aListTimeMS[pressurePlot.AnalyzerRightPoint - 1];
            int StartPSI = (short)JointReport.aListPressurePSI[pressurePlot.AnalyzerLeftPoint - 1];
            int StopPSI = (short)JointReport.aListPressurePSI[pressurePlot.AnalyzerRightPoint - 1];
            // Convert to strings.
            int TimeDiffMS = StopTimeMS - StartTimeMS;
            string strStartTime = pressurePlot.TimeCntToHrMnSecSub(StartTimeMS, true);
            string strStopTime = pressurePlot.TimeCntToHrMnSecSub(StopTimeMS, true);
            string strTimeDiff = pressurePlot.TimeCntToHrMnSecSub(TimeDiffMS, true);
            string strStartPressure = ConvertPSItoOthers(StartPSI);
            string strStopPressure = ConvertPSItoOthers(StopPSI);

            // Build title
            labelOpenClose.Text = GetDisplayText((int)DL4cTEXT.ANALYZE) + ": "
                                   + strStartPressure + " " + GetDisplayText((int)DL4cTEXT.AT) + " " + strStartTime + "  (" 
                                   + GetDisplayText((int)DL4cTEXT.TIME_DIFF) + ": " + strTimeDiff + ")  " 
                                   + strStopPressure + " " + GetDisplayText((int)DL4cTEXT.AT) + " " + strStopTime;
        }

        /// <summary>
        /// Formats a psi reading in the report's chosen unit; index 0 and any unlisted index give
        /// whole psi. Example: 290 psi shows as "290psi", "20.0bar" (/14.5) or "2.000MPa" (/145).
        /// </summary>
        private string ConvertPSItoOthers(int PSItoConvert)
        {
            switch (JointReport.PressureUnitInx)
            {
                default:   return (PSItoConvert.ToString("F0") + "psi");
                case 1:    double Bars = PSItoConvert / 14.5;   return (Bars.ToString("F1") + "bar");
                case 2:    double KPa = PSItoConvert / 14.2;    return (KPa.ToString("F1") + "kg/cm²");
                case 3:    double MPa = PSItoConvert / 145.0;   return (MPa.ToString("F3") + "MPa");
            }
        }

        private void panelSummary_Paint(object sender, PaintEventArgs e)
        {
            // In analyzer mode this panel only holds the analyzer controls and draws no plot.
            if (pressurePlot.bAnalyzer)
                return;
            if (bReportLoaded)
            {
                labelSummary.Text = strSummaryPlotTitle;

                // 0f means x = 0,  0f means y = 0
                pressurePlot.DrawPressureProfile(ePlotType.eSummary, 0f, 0f,
                                                panelSummary.Width - ScreenPlotWidthOffset, panelSummary.Height, panelSummary.Bottom, e.Graphics);
            }
            else
                labelSummary.Text = GetDisplayText((int)DL4cTEXT.TITLE_SUMMARY_PLOT);
        }
        #endregion

        #region PrintingReportFramework
        //#################################################################################################
        // PRINTING
        //
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileButtonSelectionDirection = FormDL4c.FileButtonDirection.NoSelection;   // Used for "File outside range" message wording".

            DialogResult PrintRptResult = printDialogDL4c.ShowDialog();   // Actually a 'Print Setup' dialog.
            if (PrintRptResult == System.Windows.Forms.DialogResult.OK)
            {
                // Only one page prints here: bPrintManyReports is false, so PrintPage leaves
                // HasMorePages false.
                printDocumentDL4.DocumentName = strReportFileNameWithPath;
                printDocumentDL4.PrinterSettings = printDialogDL4c.PrinterSettings;
                printDocumentDL4.Print();
            }
        }

        //----------------------
        // This method is used to change the report string so that its formatting 
        // looks good both on printed page and on screen.
        //
        private string FixTextPrintingFormatIssues(string str)
        {
            // Only the first match of each pattern is changed. Languages other than the three
            // below pass through unchanged.
            int pLoc;

            if (strDisplayLanguage == "Español")
            {
                // Format issue: 'Calentamiento' is left justified with no taps, while 'Ventana Fusión' hasTaps.
                pLoc = str.IndexOf("Calentamiento\t\t");
                if (pLoc >= 0)
                {
                    // 13 is the length of "Calentamiento", so pLoc points at the first tab.
                    // Removing it leaves one tab.
                    pLoc += 13;
                    str = str.Remove(pLoc, 1);
                }
            }
            else if (strDisplayLanguage == "English")
            {
                // Format issue: 'Window' is left justified with no taps, while 'Fuse' has Taps.
                pLoc = str.IndexOf("Fuse\t\t");
                if (pLoc >= 0)
                {
                    // 4 is the length of "Fuse", so one of the two tabs is dropped.
                    pLoc += 4;
                    str = str.Remove(pLoc, 1);
                }
            }
            else if (strDisplayLanguage == "Português")
            {
                // Indent starting heat.
                pLoc = str.IndexOf("    Cordão Inicial\t");
                // Removes three of the four leading spaces, leaving a one-space indent.
                if (pLoc >= 0)
                    str = str.Remove(pLoc, 3);

                // Indent heat and adjust timing.
                pLoc = str.IndexOf("    Aquecimento\t");
                if (pLoc >= 0)
                    str = str.Remove(pLoc, 3);

                // Indent minimum bead height
                pLoc = str.IndexOf("    Cordão Mínimo\t");
                if (pLoc >= 0)
                    str = str.Remove(pLoc, 3);

                // Indent Cool Down
                pLoc = str.IndexOf("    Resfriamento\t");
                if (pLoc >= 0)
                    str = str.Remove(pLoc, 3);

                // Indent Open/Close
                pLoc = str.IndexOf("    Abrir/Fechar\t");
                if (pLoc >= 0)
                    str = str.Remove(pLoc, 3);

                // 'Fusão' is left justified with no taps, while other locations thave a tap:
                pLoc = str.IndexOf("    Fusão\t");
                if (pLoc >= 0)
                {
                    // The tab is inserted first, at 9 (four spaces plus "Fusão"), which doubles
                    // the tab. Removing the spaces first would shift that position by three.
                    str = str.Insert(pLoc + 9, "\t");
                    str = str.Remove(pLoc, 3);
                }

                // Indent Cool time
                pLoc = str.IndexOf("    Resfriar\t");
                if (pLoc >= 0)
                    str = str.Remove(pLoc, 3);
            }

            return (str);
        }

        //-------
        //-------
        //        eFrontEnd,                    ePlotType
        //        0f, 0f,                       (X, Y) --> refer to referene point from parent.
        //        panelFrontEnd.Width - 40,     (Width of parent)
        //        panelFrontEnd.Height,         (Height of parent)
        //
        //        panelFrontEnd.Bottom,         Height of parent referenced to parent's parent

        private void printDocumentDL4_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws one whole report page: title, file name, footer, boxed report text on the left
            // and three plot boxes on the right. Coordinates are in the printer graphics' default
            // hundredths of an inch, measured from the printable area's corner. So 50 -
            // printableArea.Top puts an item half an inch from the paper edge.
            System.Drawing.Graphics g = e.Graphics;
            // Mono leaves PrintableArea empty (0 x 0); the page bounds stand in for it then.
            System.Drawing.RectangleF printableArea = e.PageSettings.PrintableArea;
            if (printableArea.IsEmpty)
                printableArea = e.PageBounds;
            float widthOffsetFromPaper, heightOffsetFromPaper;
            string MasterTitleText = "AlreTix " + GetDisplayText((int)DL4cTEXT.DL4C) + " (DL4)";
            System.Drawing.Font fontTitle = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Bold);
            System.Drawing.SizeF fontSizeTitle = g.MeasureString(MasterTitleText, fontTitle);
            string ReportTitlePath;
            System.Drawing.Font fontReportTitlePath;
            System.Drawing.SizeF fontSizeReportTitlePath;
            float ReportTitlePath_Padding;
            float ReportTitlePath_LeftMargin, ReportTitlePath_Top;

            // Centres the title across the printable width.
            widthOffsetFromPaper = (printableArea.Width - fontSizeTitle.Width) / 2;
            heightOffsetFromPaper = 50.0f - (fontSizeTitle.Height / 8) - printableArea.Top;
            g.DrawString(MasterTitleText, fontTitle, System.Drawing.Brushes.Black, widthOffsetFromPaper, heightOffsetFromPaper);

            ReportTitlePath = strReportFileNameOnly;
            fontReportTitlePath = new System.Drawing.Font("Arial", 6, System.Drawing.FontStyle.Regular);
            fontSizeReportTitlePath = g.MeasureString(ReportTitlePath, fontReportTitlePath);
            ReportTitlePath_Padding = fontSizeReportTitlePath.Height / 8;
            ReportTitlePath_Top = heightOffsetFromPaper + fontSizeTitle.Height + ReportTitlePath_Padding;
            // Sets the left margin half an inch from the paper edge.
            ReportTitlePath_LeftMargin = 50.0f - printableArea.Left;
            g.DrawString(ReportTitlePath, fontReportTitlePath, System.Drawing.Brushes.Black, ReportTitlePath_LeftMargin, ReportTitlePath_Top);

            // LHS text box.
            float rectX = ReportTitlePath_LeftMargin;
            float rectY = ReportTitlePath_Top + fontSizeReportTitlePath.Height + ReportTitlePath_Padding;
            // The report text column is 275 hundredths, or 2.75 inches, wide.
            float rectWidth = 275f;
            System.Drawing.SizeF copyrightTextSize = g.MeasureString(strPrintedReportCopyrightInfo, fontReportTitlePath);

            // Print copyright line at bottom of report.
            float copyrightInfoY = printableArea.Height - (50.0f - printableArea.Top);
            // The footer sits half an inch above the printable bottom, centred across the page.
            g.DrawString(strPrintedReportCopyrightInfo, fontReportTitlePath, System.Drawing.Brushes.Black, (printableArea.Width - copyrightTextSize.Width) / 2, copyrightInfoY);

            // Get report text.
            string strRptText;
            System.Drawing.Font rptFont;

            // Set height of text box.
            // The box runs from rectY down to a half-inch margin above the paper bottom, less a
            // quarter of the small font height.
            float rectHeight = printableArea.Height - rectY - (50.0f - printableArea.Top);
            rectHeight -= (fontSizeReportTitlePath.Height / 4);   // Cosmetic fix for putting report on one page height.
            g.DrawRectangle(System.Drawing.Pens.Black, rectX, rectY, rectWidth, rectHeight);

            strRptText = textBoxReport.Text;
            // Prints the on-screen report text, after the language-specific tab fixes.
            strRptText = FixTextPrintingFormatIssues(strRptText);
            rptFont = new System.Drawing.Font("Arial", 8.5f);
            // Insets the text 5 units on every side. DrawString wraps inside the rectangle and
            // clips whatever does not fit.
            System.Drawing.RectangleF rectPrintReportText = new System.Drawing.RectangleF(rectX + 5, rectY + 5, rectWidth - 10, rectHeight - 10);
            g.DrawString(strRptText, rptFont, System.Drawing.Brushes.Black, rectPrintReportText);

            // RHS Graphs
            float rectPlotX = rectX + rectWidth + 10;
            // The plots fill the rest of the width, up to a half-inch right margin.
            float rectPlotWidth = printableArea.Width - rectPlotX - (50.0f - printableArea.Left);

            float rectFrontEndPlotY, rectOpenClosePlotY, rectSummaryPlotY, rectPlotHeight;
            rectFrontEndPlotY = rectY;
            // Three boxes plus two 25-unit gaps fill the text box height. Example: rectHeight 950
            // gives boxes 300 high at offsets 0, 325 and 650, so the last ends at 950, level with
            // the text box.
            rectPlotHeight = (rectHeight - 50) / 3;
            rectOpenClosePlotY = rectFrontEndPlotY + 25 + rectPlotHeight;
            rectSummaryPlotY = rectOpenClosePlotY + 25 + rectPlotHeight;

            // PLOT-1 Title
            System.Drawing.Font fontPlotTitle = new System.Drawing.Font("Arial", 8.5f, System.Drawing.FontStyle.Bold);
            // Printed titles come from the on-screen labels, so analyzer titles print as they are
            // shown.
            System.Drawing.SizeF fontSizePlotTitle = g.MeasureString(labelFrontEndPlotTitle.Text, fontPlotTitle);
            g.DrawString(labelFrontEndPlotTitle.Text, fontPlotTitle, System.Drawing.Brushes.Black, rectPlotX + ((rectPlotWidth - fontSizePlotTitle.Width) / 2), rectFrontEndPlotY + fontSizePlotTitle.Height / 4);
            // PLOT-2 Title
            fontSizePlotTitle = g.MeasureString(labelOpenClose.Text, fontPlotTitle);
            g.DrawString(labelOpenClose.Text, fontPlotTitle, System.Drawing.Brushes.Black, rectPlotX + ((rectPlotWidth - fontSizePlotTitle.Width) / 2), rectOpenClosePlotY + fontSizePlotTitle.Height / 4);
            // PLOT-3 Title
            if (pressurePlot.bAnalyzer == false)   // No summary in Analyzer mode.
            {
                fontSizePlotTitle = g.MeasureString(strSummaryPlotTitle, fontPlotTitle);
                g.DrawString(strSummaryPlotTitle, fontPlotTitle, System.Drawing.Brushes.Black, rectPlotX + ((rectPlotWidth - fontSizePlotTitle.Width) / 2), rectSummaryPlotY + fontSizePlotTitle.Height / 4);
            }

            // All three frames are drawn even in analyzer mode, where the third stays empty.
            g.DrawRectangle(System.Drawing.Pens.Black, rectPlotX, rectFrontEndPlotY, rectPlotWidth, rectPlotHeight);
            g.DrawRectangle(System.Drawing.Pens.Black, rectPlotX, rectOpenClosePlotY, rectPlotWidth, rectPlotHeight);
            g.DrawRectangle(System.Drawing.Pens.Black, rectPlotX, rectSummaryPlotY, rectPlotWidth, rectPlotHeight);
            System.Drawing.RectangleF RcRtFrontEnd = new System.Drawing.RectangleF(rectPlotX, rectFrontEndPlotY, rectPlotWidth, rectPlotHeight);
            System.Drawing.RectangleF RcRtOpenClose = new System.Drawing.RectangleF(rectPlotX, rectOpenClosePlotY, rectPlotWidth, rectPlotHeight);
            System.Drawing.RectangleF RcRtSummary = new System.Drawing.RectangleF(rectPlotX, rectSummaryPlotY, rectPlotWidth, rectPlotHeight);

            pressurePlot.SetupFrontEndPoint();

            // Leaves 50 units at the right of each box for axis numbers, like
            // ScreenPlotWidthOffset does on screen.
            rectPlotWidth -= 50;
            // Uses the last measured title height: the open/close title in analyzer mode, the
            // summary title otherwise.
            float PlotTitleOffref = fontSizePlotTitle.Height / 2;  // How much to raise plot above title line.


            // 0f means x = 0,  0f means y = 0
            if (pressurePlot.bAnalyzer)
                pressurePlot.DrawPressureProfile(ePlotType.eSummary, rectPlotX, (rectFrontEndPlotY + PlotTitleOffref),
                                                 rectPlotWidth, (rectPlotHeight - PlotTitleOffref), RcRtFrontEnd.Bottom, g);
            else
                pressurePlot.DrawPressureProfile(ePlotType.eFrontEnd, rectPlotX, (rectFrontEndPlotY + PlotTitleOffref),
                                                rectPlotWidth, (rectPlotHeight - PlotTitleOffref), RcRtFrontEnd.Bottom, g);
            pressurePlot.DrawPressureProfile(ePlotType.eOpenClose, rectPlotX, (rectOpenClosePlotY + PlotTitleOffref),
                                             rectPlotWidth, (rectPlotHeight - PlotTitleOffref), RcRtOpenClose.Bottom, g);
            if (pressurePlot.bAnalyzer == false)   // No summary in Analyzer mode.
                pressurePlot.DrawPressureProfile(ePlotType.eSummary, rectPlotX, (rectSummaryPlotY + PlotTitleOffref),
                                                 rectPlotWidth, (rectPlotHeight - PlotTitleOffref), RcRtSummary.Bottom, g);
            // The fonts are created for each page and disposed here.
            fontTitle.Dispose();
            fontReportTitlePath.Dispose();
            rptFont.Dispose();
            fontPlotTitle.Dispose();

            // !!! EXIT IF PRINTING A BUNCH OF REPORTS !!!
            if (bPrintManyReports)
            {
                // Each PrintPage call prints one file. Setting HasMorePages true makes the print
                // system call this handler again, after the next file has been loaded into the
                // shared report. Example: three files print as pages for index 0, 1 and 2, and
                // then the flag clears.
                ManyFileInx++;
                if (ManyFileInx >= aListFileNamesOnly.Count)   // End of list.  !!!EXIT!!!
                {
                    bPrintManyReports = false;
                    e.HasMorePages = false;
                }
                else   // Next report.  !!!EXIT!!!
                {
                    strReportFileNameWithPath = (string)aListFileNamesWithPath[ManyFileInx];
                    strReportFileNameOnly = (string)aListFileNamesOnly[ManyFileInx];
                    e.HasMorePages = true;
                    SetupReportFile();
                }
            }
        }
        #endregion

        #region AnalyzerButton
        private void buttonAnalyze_Click(object sender, EventArgs e)
        {
            // Without logged points there is nothing for the cursors to read.
            if (JointReport.aListPressurePSI.Count == 0)
                return;
            // Turns on analyzer mode before the bars get their range and the panels repaint.
            ShowAnalyzerControls();
            SetupAnalyzerControlLocations();  // Only done once, but populate once data is loaded.
            // Minimum and Maximum are set before Value because TrackBar throws when Value is
            // outside them. Example: 350 points give both bars the range 1..350, with left at 1
            // and right at 350.
            trackBarLeft.Minimum = trackBarRight.Minimum = 1;
            trackBarLeft.Maximum = trackBarRight.Maximum = JointReport.aListPressurePSI.Count;
            trackBarLeft.Value = trackBarLeft.Minimum;
            trackBarRight.Value = trackBarRight.Maximum;
            pressurePlot.AnalyzerLeftPoint = trackBarLeft.Value;
            pressurePlot.AnalyzerRightPoint = trackBarRight.Value;
            labelLeftPointNumber.Text = "#" + trackBarLeft.Minimum.ToString();
            // Both bars share one Maximum, so the left bar's Maximum equals the right cursor's
            // starting value.
            labelRightPointNumber.Text = "#" + trackBarLeft.Maximum.ToString();
            panelFrontEnd.Invalidate();
            panelOpenClose.Invalidate();
            panelSummary.Invalidate();
        }

        /// <summary>
        /// The analyzer controls are children of panelSummary, so these are panel coordinates.
        /// panelOpenClose's width is used because SizeChanged keeps all the panels equally wide.
        /// </summary>
        private void SetupAnalyzerControlLocations()
        {
            // Instructions at middle-ish of 2nd panel:
            labelAnalyzerInstructions.Left = (panelOpenClose.Width - labelAnalyzerInstructions.Width) / 2;
            // Reads trackBarLeft's current Bottom before the bar is moved. Once an earlier pass
            // has set the bar's Top to the button height, this works out to the bar's own height.
            labelAnalyzerInstructions.Top = trackBarLeft.Bottom - buttonPrintAnalyzer.Height;

            // Slider bars for right of screen width:
            trackBarLeft.Left = labelAnalyzerInstructions.Left;
            trackBarLeft.Top = buttonPrintAnalyzer.Height;
            // Example: instructions 480 wide give bars 160 + 60 = 220 wide, with the right bar
            // ending flush with the instructions' right edge.
            trackBarLeft.Width = (labelAnalyzerInstructions.Width / 3) + (labelAnalyzerInstructions.Width / 8);

            trackBarRight.Left = labelAnalyzerInstructions.Right - trackBarLeft.Width;
            trackBarRight.Top = trackBarLeft.Top;
            trackBarRight.Width = trackBarLeft.Width;

            labelLeftPointNumber.Left = trackBarLeft.Left + (trackBarLeft.Width - labelLeftPointNumber.Width) / 2;
            labelLeftPointNumber.Top = trackBarLeft.Top - labelLeftPointNumber.Height;
            labelRightPointNumber.Left = trackBarRight.Left + (trackBarRight.Width - labelRightPointNumber.Width) / 2;
            labelRightPointNumber.Top = labelLeftPointNumber.Top;

            // Print button at bottom of 2nd panel
            buttonPrintAnalyzer.Left = labelAnalyzerInstructions.Left;
            buttonPrintAnalyzer.Top = labelAnalyzerInstructions.Bottom;

            // Exit button at bottom of last panel
            buttonExitAnalzyer.Left = labelAnalyzerInstructions.Right - buttonExitAnalzyer.Width;
            buttonExitAnalzyer.Top = buttonPrintAnalyzer.Top;

            AdjustSummaryPlotTitleLocation();
        }

        //--------
        private void AdjustSummaryPlotTitleLocation()
        {
            // Handles analyzer mode only; HideAnalyzerControls restores the normal position and
            // alignment.
            if (pressurePlot.bAnalyzer)   // Instructions in middle of screen width (if any room left).
            {
                labelSummary.Text = GetDisplayText((int)DL4cTEXT.ANALYZE);
                labelSummary.TextAlign = ContentAlignment.BottomCenter;
                labelSummary.Left = labelOpenClose.Left + (panelOpenClose.Width - labelSummary.Width) / 2;
            }
        }

        //--------
        private void ShowAnalyzerControls()
        {
            // Sets the analyzer flag that every Paint handler and PrintPage branch on. It also
            // locks out opening, printing, notes and the file arrows, so the loaded report stays
            // the one the cursor indices point into.
            pressurePlot.bAnalyzer = true;
            trackBarLeft.Visible = true;
            trackBarRight.Visible = true;
            buttonPrintAnalyzer.Visible = true;
            buttonExitAnalzyer.Visible = true;
            labelAnalyzerInstructions.Visible = true;
            labelLeftPointNumber.Visible = true;
            labelRightPointNumber.Visible = true;

            openToolStripMenuItem.Enabled = false;
            printToolStripMenuItem.Enabled = false;
            buttonPrintReport.Enabled = false;
            buttonAppendNotes.Enabled = false;
            buttonAnalyze.Enabled = false;

            numericUpDownSearchPercentage.Visible = false;
            comboBoxPressureThreshold.Visible = false;

            printManyToolStripMenuItem.Enabled = false;
            panelSummary.BackColor = BackColor;  // Same as form color so that instructions display proper color.
            AdjustSummaryPlotTitleLocation();

            buttonPrevious.Visible = false;
            buttonNext.Visible = false;
        }

        //--------
        private void HideAnalyzerControls()
        {
            // Re-enables every control without checking for a report. A caller that runs before a
            // report exists must disable the report controls again afterwards, as the constructor
            // does.
            pressurePlot.bAnalyzer = false;
            trackBarLeft.Visible = false;
            trackBarRight.Visible = false;
            buttonPrintAnalyzer.Visible = false;
            buttonExitAnalzyer.Visible = false;
            labelAnalyzerInstructions.Visible = false;
            labelLeftPointNumber.Visible = false;
            labelRightPointNumber.Visible = false;

            openToolStripMenuItem.Enabled = true;
            printToolStripMenuItem.Enabled = true;
            buttonPrintReport.Enabled = true;
            buttonAppendNotes.Enabled = true;
            buttonAnalyze.Enabled = true;

            numericUpDownSearchPercentage.Visible = true;
            comboBoxPressureThreshold.Visible = true;

            printManyToolStripMenuItem.Enabled = true;
            panelSummary.BackColor = System.Drawing.Color.White; // Show graph in white box.
            labelSummary.Left = labelOpenClose.Left;
            labelSummary.TextAlign = ContentAlignment.TopLeft;

            // The arrows reappear only where the folder list has a file on that side.
            ShowFileArrows();
        }

        private void buttonExitAnalzyer_Click(object sender, EventArgs e)
        {
            // panelSummary repaints without an explicit Invalidate because its BackColor changes
            // back to white.
            HideAnalyzerControls();
            panelFrontEnd.Invalidate();
            panelOpenClose.Invalidate();
        }

        private void trackBarLeft_Scroll(object sender, EventArgs e)
        {
            // Pushes the left cursor back to one point before the right cursor when it reaches or
            // passes it. Only the top two panels need repainting, because the summary panel draws
            // nothing in analyzer mode.
            if (trackBarLeft.Value >= trackBarRight.Value)
                trackBarLeft.Value = trackBarRight.Value - 1;

            pressurePlot.AnalyzerLeftPoint = trackBarLeft.Value;
            labelLeftPointNumber.Text = "#" + trackBarLeft.Value.ToString();
            panelFrontEnd.Invalidate();
            panelOpenClose.Invalidate();
        }

        private void trackBarRight_Scroll(object sender, EventArgs e)
        {
            // Mirror rule: the right cursor is put one point after the left cursor when it reaches
            // or passes it.
            if (trackBarRight.Value <= trackBarLeft.Value)
                trackBarRight.Value = trackBarLeft.Value + 1;

            pressurePlot.AnalyzerRightPoint = trackBarRight.Value;
            labelRightPointNumber.Text = "#" + trackBarRight.Value.ToString();
            panelFrontEnd.Invalidate();
            panelOpenClose.Invalidate();
        }

        /// <summary>
        /// Prints the page with the analyzer plots in place, through the same PrintPage handler.
        /// </summary>
        private void buttonPrintAnalyzer_Click(object sender, EventArgs e)
        {
            // Print settings after button pushed:
            DialogResult PrintRptResult = printDialogDL4c.ShowDialog();
            if (PrintRptResult == System.Windows.Forms.DialogResult.OK)
            {
                printDocumentDL4.DocumentName = strReportFileNameWithPath;
                printDocumentDL4.PrinterSettings = printDialogDL4c.PrinterSettings;
                printDocumentDL4.Print();
            }
        }

        #endregion

        #region SearchPercentBox
        private void numericUpDownSearchPercentage_ValueChanged(object sender, EventArgs e)
        {
            // User can change whole or percent of cord searched for weld conditions.

            SearchPercent = (int)numericUpDownSearchPercentage.Value;
            // The box is read-only and steps by 5 from a minimum of 5, so only its arrows change
            // it. The front-end point is recomputed before the titles so the repaint uses the new
            // percentage.
            pressurePlot.SetupFrontEndPoint();
            UpdatePlotTitleText();

            panelFrontEnd.Invalidate();
            panelOpenClose.Invalidate();
            panelSummary.Invalidate();
        }
        #endregion

        #region PrintManyReports
        //----------------
        // Print multiple files...
        //
        private void printManyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileButtonSelectionDirection = FormDL4c.FileButtonDirection.NoSelection;   // Used for "File outside range" message wording".

            // Build list of report filenames...
            openFileDialogDL4.Multiselect = true;
            // Multiselect is switched on here; the single-file Open handler switches it off again.
            if (openFileDialogDL4.ShowDialog() != DialogResult.OK)
                return;
            aListFileNamesWithPath.Clear();
            aListFileNamesOnly.Clear();
            aListFileNamesWithPath.AddRange(openFileDialogDL4.FileNames);
            aListFileNamesOnly.AddRange(openFileDialogDL4.SafeFileNames);

            DialogResult PrintRptResult = printDialogDL4c.ShowDialog();   // Actually a 'Print Setup' dialog.
            // Both dialogs must succeed. The first file is loaded before Print so the first page
            // shows it, and PrintPage loads each later one.
            if (PrintRptResult == System.Windows.Forms.DialogResult.OK && aListFileNamesWithPath.Count > 0)
            {
                ManyFileInx = 0;
                bPrintManyReports = true;

                // Setup this file before printing...
                strReportFileNameWithPath = (string)aListFileNamesWithPath[ManyFileInx];
                strReportFileNameOnly = (string)aListFileNamesOnly[ManyFileInx];
                if (SetupReportFile())
                {
                    printDocumentDL4.DocumentName = strReportFileNameWithPath;
                    printDocumentDL4.PrinterSettings = printDialogDL4c.PrinterSettings;
                    printDocumentDL4.Print();
                }
            }
        }
        #endregion


        //---------------

        private void checkBoxFusionGuide_CheckedChanged(object sender, EventArgs e)
        {
            JointReport.bUserShowSpecRanges = checkBoxFusionGuide.Checked; // Default is true.

            // The setting lives on the shared report, so all three plots are redrawn.
            panelFrontEnd.Invalidate();
            panelOpenClose.Invalidate();
            panelSummary.Invalidate();
        }

        //--------------
        private void buttonPrintReport_Click(object sender, EventArgs e)
        {
            // Takes the same path as the menu item, including the reset of the arrow direction.
            printToolStripMenuItem_Click(sender, e);
        }

        //---------------
        private void comboBoxPressureThreshold_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strPressureThreshold;
            // TrimEnd strips any trailing run of these characters. Example: "150 psi" becomes
            // "150". Convert.ToInt16 throws on text that is not a whole number within short range.
            char[] charsToTrim = { ' ', 'p', 's', 'i' };
            strPressureThreshold = comboBoxPressureThreshold.Text.TrimEnd(charsToTrim);
            if (strPressureThreshold.Length > 0)
            {
                FormDL4c.PressureThreshold = Convert.ToInt16(strPressureThreshold);
                pressurePlot.SetupFrontEndPoint();
                UpdatePlotTitleText();

                panelFrontEnd.Invalidate();
                panelOpenClose.Invalidate();
                panelSummary.Invalidate();
            }
        }
        //---------------

        private void pictureBoxShowPhoto_Click(object sender, EventArgs e)
        {
            // Modal; the photo form is disposed after it closes because ShowDialog does not do so.
            FormPhotos photosForm = new FormPhotos();
            photosForm.ShowDialog();
            photosForm.Dispose();
        }

        //----------
        private void FormDL4c_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Delete any temp files created from viewing photo array in data logger files.
            JointReport.DeleteTempPhotoFiles();
        }

        //--------
        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            // At the first file the index stays put, and UpdateFileSelector reloads the same file.
            if (CurrentFileInx > 0)
            {
                CurrentFileInx--;
                fileButtonSelectionDirection = FormDL4c.FileButtonDirection.PreviousSelection;   // Used for "File outside range" message wording".
            }
            UpdateFileSelector();
        }

        //--------
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // At the last file the index stays put, and UpdateFileSelector reloads the same file.
            if (CurrentFileInx < listFileName.Count - 1)
            {
                CurrentFileInx++;
                fileButtonSelectionDirection = FormDL4c.FileButtonDirection.NextSelection;   // Used for "File outside range" message wording".
            }
            UpdateFileSelector();
        }
    }
}
