/*
 * Lets the user add notes to the open report. The constructor builds the controls and takes their
 * captions from FormDL4c.GetDisplayText. Save joins the new text onto
 * FormDL4c.JointReport.strNotes and writes the report. Closing asks before dropping typed text.
 * bNotesAppended links the Save handler to that closing check, so a saved dialog closes without
 * the question. textBoxNotes is public and is never filled in this class; the test finds the
 * existing notes in it, so whoever opens the dialog fills it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DL4c
{
    /// <summary>
    /// Shows the report's notes, read-only, and appends newly typed text to them. Saving writes
    /// the whole report back to its file; appended notes cannot be changed afterwards.
    /// </summary>
    public class FormAppendNotes : Form
    {
        public TextBox textBoxNotes;
        private TextBox textBoxNewNotes;
        private Label labelWarning;
        private Button buttonSave;
        private Button buttonCancel;

        public bool bNotesAppended = false;   // True once new notes are written to the report file.

        public FormAppendNotes()
        {
            InitializeComponent();

            this.Text = FormDL4c.GetDisplayText((int)DL4cTEXT.APPEND_NOTES);
            labelWarning.Text = FormDL4c.GetDisplayText(109);
            buttonSave.Text = FormDL4c.GetDisplayText(3);
            buttonCancel.Text = FormDL4c.GetDisplayText(4);
        }

        private void InitializeComponent()
        {
            this.textBoxNotes = new System.Windows.Forms.TextBox();
            this.labelWarning = new System.Windows.Forms.Label();
            this.textBoxNewNotes = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxNotes
            // 
            this.textBoxNotes.Location = new System.Drawing.Point(12, 12);
            this.textBoxNotes.Multiline = true;
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.ReadOnly = true;
            this.textBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNotes.Size = new System.Drawing.Size(460, 150);
            this.textBoxNotes.TabStop = false;
            // 
            // labelWarning
            // 
            this.labelWarning.Location = new System.Drawing.Point(12, 170);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(460, 20);
            // 
            // textBoxNewNotes
            // 
            this.textBoxNewNotes.Location = new System.Drawing.Point(12, 195);
            this.textBoxNewNotes.Multiline = true;
            this.textBoxNewNotes.Name = "textBoxNewNotes";
            this.textBoxNewNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNewNotes.Size = new System.Drawing.Size(460, 120);
            this.textBoxNewNotes.TabIndex = 0;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(316, 326);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 25);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(397, 326);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormAppendNotes
            // 
            this.ClientSize = new System.Drawing.Size(484, 361);
            this.Controls.Add(this.textBoxNotes);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.textBoxNewNotes);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAppendNotes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAppendNotes_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // An empty new-notes box writes nothing and just closes.
            if (textBoxNewNotes.Text.Length > 0)
            {
                // The new text goes on its own line after the existing notes.
                if (FormDL4c.JointReport.strNotes.Length > 0)
                    FormDL4c.JointReport.strNotes += "\r\n";
                // Worked example: existing notes "First note" plus new text "Line A" become "First
                // note\r\nLine A". With empty existing notes, no leading line break is added.
                FormDL4c.JointReport.strNotes += textBoxNewNotes.Text;
                FormDL4c.JointReport.WriteToFile();
                // The flag is set only after WriteToFile returns, so the closing check skips its
                // question only for text that reached the file.
                bNotesAppended = true;
            }
            // Close raises FormClosing, which reads bNotesAppended set just above.
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormAppendNotes_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Typed notes that were not saved are only discarded once the user confirms.
            if (!bNotesAppended && textBoxNewNotes.Text.Length > 0)
            {
                // No keeps the dialog open with the typed text, and Yes lets it close. The
                // window's close box raises the same event, so it is guarded too.
                if (MessageBox.Show(FormDL4c.GetDisplayText(112), FormDL4c.GetDisplayText(113), MessageBoxButtons.YesNo) == DialogResult.No)
                    e.Cancel = true;
            }
        }
    }
}
