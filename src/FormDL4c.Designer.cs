using System.ComponentModel;
using System.Windows.Forms;
using System;

namespace DL4c
{
    public partial class FormDL4c : Form
    {
        private IContainer components = null;
        private MenuStrip menuStripDL4c;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripComboBox toolStripComboBoxLanguage;
        private TextBox textBoxReport;
        private OpenFileDialog openFileDialogDL4;
        private Button buttonAppendNotes;
        private Panel panelFrontEnd;
        private Label labelFrontEndPlotTitle;
        private Label labelOpenClose;
        private Panel panelOpenClose;
        private Label labelSummary;
        private Panel panelSummary;
        private ToolStripMenuItem printToolStripMenuItem;
        private PrintDialog printDialogDL4c;
        private System.Drawing.Printing.PrintDocument printDocumentDL4;
        private Label labelAlreTix;
        private PictureBox pictureBoxLogo;
        private Panel panelLogo;
        private Button buttonAnalyze;
        private TrackBar trackBarLeft;
        private Button buttonExitAnalzyer;
        private TrackBar trackBarRight;
        private Button buttonPrintAnalyzer;
        private Label labelAnalyzerInstructions;
        private Label labelRightPointNumber;
        private Label labelLeftPointNumber;
        private NumericUpDown numericUpDownSearchPercentage;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem printManyToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private CheckBox checkBoxFusionGuide;
        private Button buttonPrintReport;
        private ComboBox comboBoxPressureThreshold;
        private PictureBox pictureBoxShowPhoto;
        private Button buttonPrevious;
        private Button buttonNext;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDL4c));
            this.menuStripDL4c = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printManyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBoxLanguage = new System.Windows.Forms.ToolStripComboBox();
            this.textBoxReport = new System.Windows.Forms.TextBox();
            this.openFileDialogDL4 = new System.Windows.Forms.OpenFileDialog();
            this.buttonAppendNotes = new System.Windows.Forms.Button();
            this.panelFrontEnd = new System.Windows.Forms.Panel();
            this.labelFrontEndPlotTitle = new System.Windows.Forms.Label();
            this.labelOpenClose = new System.Windows.Forms.Label();
            this.panelOpenClose = new System.Windows.Forms.Panel();
            this.labelSummary = new System.Windows.Forms.Label();
            this.panelSummary = new System.Windows.Forms.Panel();
            this.labelRightPointNumber = new System.Windows.Forms.Label();
            this.labelLeftPointNumber = new System.Windows.Forms.Label();
            this.labelAnalyzerInstructions = new System.Windows.Forms.Label();
            this.buttonExitAnalzyer = new System.Windows.Forms.Button();
            this.buttonPrintAnalyzer = new System.Windows.Forms.Button();
            this.trackBarLeft = new System.Windows.Forms.TrackBar();
            this.trackBarRight = new System.Windows.Forms.TrackBar();
            this.printDialogDL4c = new System.Windows.Forms.PrintDialog();
            this.printDocumentDL4 = new System.Drawing.Printing.PrintDocument();
            this.labelAlreTix = new System.Windows.Forms.Label();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.buttonAnalyze = new System.Windows.Forms.Button();
            this.numericUpDownSearchPercentage = new System.Windows.Forms.NumericUpDown();
            this.checkBoxFusionGuide = new System.Windows.Forms.CheckBox();
            this.buttonPrintReport = new System.Windows.Forms.Button();
            this.comboBoxPressureThreshold = new System.Windows.Forms.ComboBox();
            this.pictureBoxShowPhoto = new System.Windows.Forms.PictureBox();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.menuStripDL4c.SuspendLayout();
            this.panelSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.panelLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSearchPercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxShowPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStripDL4c
            // 
            this.menuStripDL4c.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.menuStripDL4c.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem,
            this.toolStripComboBoxLanguage});
            resources.ApplyResources(this.menuStripDL4c, "menuStripDL4c");
            this.menuStripDL4c.Name = "menuStripDL4c";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.printToolStripMenuItem,
            this.printManyToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            resources.ApplyResources(this.menuToolStripMenuItem, "menuToolStripMenuItem");
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            resources.ApplyResources(this.printToolStripMenuItem, "printToolStripMenuItem");
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // printManyToolStripMenuItem
            // 
            this.printManyToolStripMenuItem.Name = "printManyToolStripMenuItem";
            resources.ApplyResources(this.printManyToolStripMenuItem, "printManyToolStripMenuItem");
            this.printManyToolStripMenuItem.Click += new System.EventHandler(this.printManyToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripComboBoxLanguage
            // 
            this.toolStripComboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxLanguage.Items.AddRange(new object[] {
            resources.GetString("toolStripComboBoxLanguage.Items"),
            resources.GetString("toolStripComboBoxLanguage.Items1"),
            resources.GetString("toolStripComboBoxLanguage.Items2"),
            resources.GetString("toolStripComboBoxLanguage.Items3"),
            resources.GetString("toolStripComboBoxLanguage.Items4")});
            this.toolStripComboBoxLanguage.Name = "toolStripComboBoxLanguage";
            resources.ApplyResources(this.toolStripComboBoxLanguage, "toolStripComboBoxLanguage");
            this.toolStripComboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxLanguage_SelectedIndexChanged);
            // 
            // textBoxReport
            // 
            resources.ApplyResources(this.textBoxReport, "textBoxReport");
            this.textBoxReport.BackColor = System.Drawing.Color.White;
            this.textBoxReport.Name = "textBoxReport";
            this.textBoxReport.ReadOnly = true;
            this.textBoxReport.TabStop = false;
            // 
            // openFileDialogDL4
            // 
            this.openFileDialogDL4.DefaultExt = "DL4";
            resources.ApplyResources(this.openFileDialogDL4, "openFileDialogDL4");
            // 
            // buttonAppendNotes
            // 
            resources.ApplyResources(this.buttonAppendNotes, "buttonAppendNotes");
            this.buttonAppendNotes.Name = "buttonAppendNotes";
            this.buttonAppendNotes.UseVisualStyleBackColor = true;
            this.buttonAppendNotes.Click += new System.EventHandler(this.buttonAppendNotes_Click);
            // 
            // panelFrontEnd
            // 
            resources.ApplyResources(this.panelFrontEnd, "panelFrontEnd");
            this.panelFrontEnd.BackColor = System.Drawing.Color.White;
            this.panelFrontEnd.Name = "panelFrontEnd";
            this.panelFrontEnd.Paint += new System.Windows.Forms.PaintEventHandler(this.panelFrontEnd_Paint);
            // 
            // labelFrontEndPlotTitle
            // 
            resources.ApplyResources(this.labelFrontEndPlotTitle, "labelFrontEndPlotTitle");
            this.labelFrontEndPlotTitle.Name = "labelFrontEndPlotTitle";
            // 
            // labelOpenClose
            // 
            resources.ApplyResources(this.labelOpenClose, "labelOpenClose");
            this.labelOpenClose.Name = "labelOpenClose";
            // 
            // panelOpenClose
            // 
            resources.ApplyResources(this.panelOpenClose, "panelOpenClose");
            this.panelOpenClose.BackColor = System.Drawing.Color.White;
            this.panelOpenClose.Name = "panelOpenClose";
            this.panelOpenClose.Paint += new System.Windows.Forms.PaintEventHandler(this.panelOpenClose_Paint);
            // 
            // labelSummary
            // 
            resources.ApplyResources(this.labelSummary, "labelSummary");
            this.labelSummary.BackColor = System.Drawing.SystemColors.Control;
            this.labelSummary.Name = "labelSummary";
            // 
            // panelSummary
            // 
            resources.ApplyResources(this.panelSummary, "panelSummary");
            this.panelSummary.BackColor = System.Drawing.Color.White;
            this.panelSummary.Controls.Add(this.labelRightPointNumber);
            this.panelSummary.Controls.Add(this.labelLeftPointNumber);
            this.panelSummary.Controls.Add(this.labelAnalyzerInstructions);
            this.panelSummary.Controls.Add(this.buttonExitAnalzyer);
            this.panelSummary.Controls.Add(this.buttonPrintAnalyzer);
            this.panelSummary.Controls.Add(this.trackBarLeft);
            this.panelSummary.Controls.Add(this.trackBarRight);
            this.panelSummary.Name = "panelSummary";
            this.panelSummary.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSummary_Paint);
            // 
            // labelRightPointNumber
            // 
            resources.ApplyResources(this.labelRightPointNumber, "labelRightPointNumber");
            this.labelRightPointNumber.Name = "labelRightPointNumber";
            // 
            // labelLeftPointNumber
            // 
            resources.ApplyResources(this.labelLeftPointNumber, "labelLeftPointNumber");
            this.labelLeftPointNumber.Name = "labelLeftPointNumber";
            // 
            // labelAnalyzerInstructions
            // 
            resources.ApplyResources(this.labelAnalyzerInstructions, "labelAnalyzerInstructions");
            this.labelAnalyzerInstructions.Name = "labelAnalyzerInstructions";
            // 
            // buttonExitAnalzyer
            // 
            resources.ApplyResources(this.buttonExitAnalzyer, "buttonExitAnalzyer");
            this.buttonExitAnalzyer.Name = "buttonExitAnalzyer";
            this.buttonExitAnalzyer.UseVisualStyleBackColor = true;
            this.buttonExitAnalzyer.Click += new System.EventHandler(this.buttonExitAnalzyer_Click);
            // 
            // buttonPrintAnalyzer
            // 
            resources.ApplyResources(this.buttonPrintAnalyzer, "buttonPrintAnalyzer");
            this.buttonPrintAnalyzer.Name = "buttonPrintAnalyzer";
            this.buttonPrintAnalyzer.UseVisualStyleBackColor = true;
            this.buttonPrintAnalyzer.Click += new System.EventHandler(this.buttonPrintAnalyzer_Click);
            // 
            // trackBarLeft
            // 
            resources.ApplyResources(this.trackBarLeft, "trackBarLeft");
            this.trackBarLeft.Name = "trackBarLeft";
            this.trackBarLeft.TabStop = false;
            this.trackBarLeft.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarLeft.Scroll += new System.EventHandler(this.trackBarLeft_Scroll);
            // 
            // trackBarRight
            // 
            resources.ApplyResources(this.trackBarRight, "trackBarRight");
            this.trackBarRight.Name = "trackBarRight";
            this.trackBarRight.TabStop = false;
            this.trackBarRight.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarRight.Scroll += new System.EventHandler(this.trackBarRight_Scroll);
            // 
            // printDialogDL4c
            // 
            this.printDialogDL4c.UseEXDialog = true;
            // 
            // printDocumentDL4
            // 
            this.printDocumentDL4.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentDL4_PrintPage);
            // 
            // labelAlreTix
            // 
            resources.ApplyResources(this.labelAlreTix, "labelAlreTix");
            this.labelAlreTix.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelAlreTix.Name = "labelAlreTix";
            // 
            // pictureBoxLogo
            // 
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.ErrorImage = null;
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            // 
            // panelLogo
            // 
            resources.ApplyResources(this.panelLogo, "panelLogo");
            this.panelLogo.Controls.Add(this.pictureBoxLogo);
            this.panelLogo.Name = "panelLogo";
            // 
            // buttonAnalyze
            // 
            resources.ApplyResources(this.buttonAnalyze, "buttonAnalyze");
            this.buttonAnalyze.Name = "buttonAnalyze";
            this.buttonAnalyze.UseVisualStyleBackColor = true;
            this.buttonAnalyze.Click += new System.EventHandler(this.buttonAnalyze_Click);
            // 
            // numericUpDownSearchPercentage
            // 
            resources.ApplyResources(this.numericUpDownSearchPercentage, "numericUpDownSearchPercentage");
            this.numericUpDownSearchPercentage.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownSearchPercentage.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownSearchPercentage.Name = "numericUpDownSearchPercentage";
            this.numericUpDownSearchPercentage.ReadOnly = true;
            this.numericUpDownSearchPercentage.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownSearchPercentage.ValueChanged += new System.EventHandler(this.numericUpDownSearchPercentage_ValueChanged);
            // 
            // checkBoxFusionGuide
            // 
            resources.ApplyResources(this.checkBoxFusionGuide, "checkBoxFusionGuide");
            this.checkBoxFusionGuide.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.checkBoxFusionGuide.Name = "checkBoxFusionGuide";
            this.checkBoxFusionGuide.UseVisualStyleBackColor = false;
            this.checkBoxFusionGuide.CheckedChanged += new System.EventHandler(this.checkBoxFusionGuide_CheckedChanged);
            // 
            // buttonPrintReport
            // 
            resources.ApplyResources(this.buttonPrintReport, "buttonPrintReport");
            this.buttonPrintReport.Name = "buttonPrintReport";
            this.buttonPrintReport.UseVisualStyleBackColor = true;
            this.buttonPrintReport.Click += new System.EventHandler(this.buttonPrintReport_Click);
            // 
            // comboBoxPressureThreshold
            // 
            resources.ApplyResources(this.comboBoxPressureThreshold, "comboBoxPressureThreshold");
            this.comboBoxPressureThreshold.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPressureThreshold.FormattingEnabled = true;
            this.comboBoxPressureThreshold.Items.AddRange(new object[] {
            resources.GetString("comboBoxPressureThreshold.Items"),
            resources.GetString("comboBoxPressureThreshold.Items1"),
            resources.GetString("comboBoxPressureThreshold.Items2"),
            resources.GetString("comboBoxPressureThreshold.Items3"),
            resources.GetString("comboBoxPressureThreshold.Items4")});
            this.comboBoxPressureThreshold.Name = "comboBoxPressureThreshold";
            this.comboBoxPressureThreshold.SelectedIndexChanged += new System.EventHandler(this.comboBoxPressureThreshold_SelectedIndexChanged);
            // 
            // pictureBoxShowPhoto
            // 
            resources.ApplyResources(this.pictureBoxShowPhoto, "pictureBoxShowPhoto");
            this.pictureBoxShowPhoto.Name = "pictureBoxShowPhoto";
            this.pictureBoxShowPhoto.TabStop = false;
            this.pictureBoxShowPhoto.Click += new System.EventHandler(this.pictureBoxShowPhoto_Click);
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.BackColor = System.Drawing.Color.Black;
            this.buttonPrevious.ForeColor = System.Drawing.Color.White;
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.UseVisualStyleBackColor = false;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.BackColor = System.Drawing.Color.Black;
            this.buttonNext.ForeColor = System.Drawing.Color.White;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // FormDL4c
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxShowPhoto);
            this.Controls.Add(this.checkBoxFusionGuide);
            this.Controls.Add(this.panelLogo);
            this.Controls.Add(this.labelAlreTix);
            this.Controls.Add(this.labelSummary);
            this.Controls.Add(this.panelSummary);
            this.Controls.Add(this.labelOpenClose);
            this.Controls.Add(this.panelOpenClose);
            this.Controls.Add(this.labelFrontEndPlotTitle);
            this.Controls.Add(this.panelFrontEnd);
            this.Controls.Add(this.buttonAppendNotes);
            this.Controls.Add(this.textBoxReport);
            this.Controls.Add(this.menuStripDL4c);
            this.Controls.Add(this.buttonAnalyze);
            this.Controls.Add(this.numericUpDownSearchPercentage);
            this.Controls.Add(this.buttonPrintReport);
            this.Controls.Add(this.comboBoxPressureThreshold);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrevious);
            this.MainMenuStrip = this.menuStripDL4c;
            this.Name = "FormDL4c";
            this.Load += new System.EventHandler(this.FormDL4c_Load);
            this.SizeChanged += new System.EventHandler(this.FormDL4c_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDL4c_FormClosing);
            this.menuStripDL4c.ResumeLayout(false);
            this.menuStripDL4c.PerformLayout();
            this.panelSummary.ResumeLayout(false);
            this.panelSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.panelLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSearchPercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxShowPhoto)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
