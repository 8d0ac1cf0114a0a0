using System;
using System.Collections;
using System.IO;

namespace DL4c.Tests
{
    /// <summary>
    /// Makes report files with the program's own ReportFile.WriteToFile.
    /// </summary>
    static class Reports
    {
        public static string NewFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "dl4c-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }

        /// <summary>
        /// A butt fusion joint sampled every 0.5 s: bead at 200 psi, soak at 20 psi, the heater
        /// removed at 0 psi, then a rise to 200 psi (the heater-removal point at 101.5 s), fuse
        /// and cool, with a 10 psi step at 450 s, 600 s in all. Version 2 adds a GPS text and the given photos.
        /// </summary>
        public static string Write(string strPath, int Version, Action<ReportFile> change = null, params byte[][] photos)
        {
            ReportFile rpt = new ReportFile();   // Its constructor clears the temp photo files.
            rpt.strReportFileName = strPath;
            rpt.strDataVersion = "DL4-00" + Version;
            rpt.DataVersionNum = Version;
            rpt.strSoftwareVersion = "2.80";
            rpt.strSoftwareProductName = "DL4m";
            rpt.strDateAndTime = "2010/06/24~09:56:09";
            rpt.strOperatorNumber = "123";
            rpt.strJobNumber = "9876";
            rpt.JointNumber = 42;
            rpt.strMachineID = "B638";
            rpt.strMachineModel = "ISF1618GS";
            rpt.strPistonArea = "10.5SqIn";
            rpt.strFusionTypeAndSpec = "ASTM F2620";
            rpt.strPipeMaterial = "HDPE";
            rpt.strPressureUnit = "psi";
            rpt.strRecBeadPressure = "190~to~210";
            rpt.strRecSoakPressure = "0~to~30";
            rpt.strRecFusePressure = "190~to~210";
            rpt.strRecCoolPressure = "140~to~160";
            rpt.strRecBeadTime = "0:00:10";
            rpt.strRecSoakTime = "0:01:20";
            rpt.strRecOpenCloseTime = "0:00:20";
            rpt.strRecFuseTime = "0:05:00";
            rpt.strRecCoolTime = "0:03:20";
            rpt.strDragPressure = "5~psi";
            rpt.MaxPressurePSI = 250;
            rpt.strNotes = "First note";
            rpt.strCalibrationDate = "2010/08/06";
            for (int t = 0; t <= 600000; t += 500)
            {
                rpt.aListTimeMS.Add(t);
                rpt.aListPressurePSI.Add(PressureAt(t));
            }
            if (Version > 0)
            {
                rpt.MaxBeadPressurePSI = 210;  rpt.MinBeadPressurePSI = 190;
                rpt.MaxSoakPressurePSI = 30;   rpt.MinSoakPressurePSI = 0;
                rpt.MaxFusePressurePSI = 210;  rpt.MinFusePressurePSI = 190;
                rpt.MaxCoolPressurePSI = 160;  rpt.MinCoolPressurePSI = 140;
            }
            if (Version > 1)
            {
                rpt.strLoggedGPSdata = "GPS: 40.7128 N, 74.0060 W";
                rpt.strGPSlatLong = "40.7128,-74.0060";
                for (int n = 0; n < photos.Length; n++)
                    File.WriteAllBytes(rpt.GetPhotoFullPathName(n + 1), photos[n]);
            }
            if (change != null)
                change(rpt);
            rpt.WriteToFile();
            rpt.DeleteTempPhotoFiles();
            return strPath;
        }

        private static short PressureAt(int TimeMS)
        {
            if (TimeMS < 2000) return (short)(TimeMS / 10);        // bead rises to 200
            if (TimeMS < 10000) return 200;                          // bead
            if (TimeMS < 90000) return 20;                           // soak
            if (TimeMS < 100000) return 0;                           // heater removed
            if (TimeMS < 101500) return (short)(50 + (TimeMS - 100000) / 10);   // 50, 100, 150
            if (TimeMS < 400000) return 200;                         // fuse
            if (TimeMS < 450000) return 150;                         // cool
            return 160;                                              // a 10 psi step in the cool
        }

        /// <summary>
        /// A small real image file, for the photo slots of a version-2 report.
        /// </summary>
        public static byte[] Photo(System.Drawing.Color color)
        {
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(40, 30))
            using (MemoryStream ms = new MemoryStream())
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                    g.Clear(color);
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
