using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace DL4c.Tests
{
    /// <summary>
    /// Looks at what the program draws: its plots on a bitmap, and its printed pages through a
    /// PreviewPrintController, which needs no printer.
    /// </summary>
    static class Plots
    {
        /// <summary>
        /// Draws the form's summary plot and tells whether the soak's spec range is shaded.
        /// </summary>
        public static bool Shaded(FormDL4c form)
        {
            using (Bitmap bmp = Draw(form, ePlotType.eSummary))
                return Columns(bmp, Color.LightGreen).Length > 0;
        }

        public static Bitmap Draw(FormDL4c form, ePlotType plot)
        {
            Bitmap bmp = new Bitmap(600, 300);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                ((PressureProfile)Ui.Get(form, "pressurePlot")).DrawPressureProfile(plot, 0f, 0f, 560, 300, 300, g);
            }
            return bmp;
        }

        /// <summary>
        /// The x of each column that holds the colour, left to right.
        /// </summary>
        public static int[] Columns(Bitmap bmp, Color color)
        {
            return Enumerable.Range(0, bmp.Width).Where(x => Enumerable.Range(0, bmp.Height).Any(y => bmp.GetPixel(x, y).ToArgb() == color.ToArgb())).ToArray();
        }

        /// <summary>
        /// Runs the form's print command through its dialogs and returns the printed pages.
        /// </summary>
        public static Bitmap[] Print(FormDL4c form, System.Action printCommand)
        {
            PreviewPrintController preview = new PreviewPrintController();
            ((PrintDocument)Ui.Get(form, "printDocumentDL4")).PrintController = preview;
            printCommand();
            return preview.GetPreviewPageInfo().Select(p => new Bitmap(p.Image)).ToArray();
        }

        public static bool Inked(Bitmap page, Rectangle area)
        {
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (page.GetPixel(x, y).GetBrightness() < 0.5f)
                        return true;
            return false;
        }
    }
}
