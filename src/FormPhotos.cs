/*
 * Displays the open report's photos in a scrolling panel. The constructor titles the window with
 * the report's file name and calls LoadPhotos. LoadPhotos walks photo numbers 1 to
 * ReportFile.MaxNumPics, resets each PicImages slot, and adds a zoomed picture box for every temp
 * photo file that exists. PicImages is reached through the shared FormDL4c.JointReport, so what is
 * loaded here stays on the report after the window closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DL4c
{
    /// <summary>
    /// Shows the photos of the open report: the temp photo files that ReportFile.ReadFromFile
    /// wrote, each loaded into FormDL4c.JointReport.PicImages.
    /// </summary>
    public class FormPhotos : Form
    {
        private FlowLayoutPanel flowLayoutPanelPhotos;

        public FormPhotos()
        {
            InitializeComponent();

            this.Text = Path.GetFileName(FormDL4c.JointReport.strReportFileName);
            LoadPhotos();
        }

        private void InitializeComponent()
        {
            this.flowLayoutPanelPhotos = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanelPhotos
            // 
            this.flowLayoutPanelPhotos.AutoScroll = true;
            this.flowLayoutPanelPhotos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelPhotos.Name = "flowLayoutPanelPhotos";
            // 
            // FormPhotos
            // 
            this.ClientSize = new System.Drawing.Size(660, 500);
            this.Controls.Add(this.flowLayoutPanelPhotos);
            this.Name = "FormPhotos";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private void LoadPhotos()
        {
            // Photo numbers are 1-based and slot iPicNum - 1 holds photo iPicNum, so photo 1 lands
            // in PicImages[0].
            for (int iPicNum = 1; iPicNum <= ReportFile.MaxNumPics; iPicNum++)
            {
                string strPhotoFile = FormDL4c.JointReport.GetPhotoFullPathName(iPicNum);
                // The slot is cleared first so an image from an earlier load never survives when
                // this report has no photo at that number.
                FormDL4c.JointReport.PicImages[iPicNum - 1] = null;
                if (File.Exists(strPhotoFile))
                {
                    // The image is copied out of a memory stream, so no temp file stays open and
                    // DeleteTempPhotoFiles can still delete it.
                    using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(strPhotoFile)))
                    using (Image img = Image.FromStream(ms))
                    {
                        FormDL4c.JointReport.PicImages[iPicNum - 1] = new Bitmap(img);
                    }

                    PictureBox pictureBoxPhoto = new PictureBox();
                    pictureBoxPhoto.Image = FormDL4c.JointReport.PicImages[iPicNum - 1];
                    pictureBoxPhoto.SizeMode = PictureBoxSizeMode.Zoom;
                    pictureBoxPhoto.Size = new Size(300, 225);
                    // Each box is a fixed 300 by 225; Zoom fits the image inside it without
                    // changing its proportions.
                    flowLayoutPanelPhotos.Controls.Add(pictureBoxPhoto);
                }
            }
        }
    }
}
