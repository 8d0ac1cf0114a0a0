/*
 * Holds one report's settings, pressure log and photos in public fields, and saves them to or
 * loads them from a sequential binary file. WriteToFile and ReadFromFile walk the fields in one
 * fixed order. Strings go through WriteStringToFile and ReadStringFromFile as an Int32 length plus
 * 16-bit code units, bit-inverted except for the leading version record. The number parsed from
 * that record decides whether the pressure-limit block and the GPS-and-photo block follow. Photos
 * travel through numbered JPEG files in a temp folder, which reading fills and writing packs back.
 * The shared bError flag halts further string I/O once a step fails, and only InitReportFileData
 * clears it.
 */
#pragma warning disable 1591

namespace DL4c
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Collections;

	/// <summary>
	/// Explicit values fix each member's integer, so casts to or from int stay stable even if the
	/// members are reordered.
	/// </summary>
	public enum ePlotType : int {eFrontEnd = 0, eOpenClose = 1, eSummary = 2};

    public class ReportFile
	{
		/// <summary>
		/// Number of photo slots. Every photo loop here runs slot numbers 1 through this value, and
		/// files with DataVersionNum above 1 store exactly this many slot lengths.
		/// </summary>
		public const int MaxNumPics = 8;

		public int MaxPicsNumber {get{return MaxNumPics;}}

		// data file items:
        public string strDataVersion = "";                      // "DL4-aaa"
        public string strSoftwareVersion = "";                  // "2.10"
        public string strSoftwareProductName = "";              // "DL4mUGSI"
        public string strSoftwareCopyright = "";                // copyright notice
        /// <summary>
        /// ReadFromFile replaces every '/' in this text with '-' after loading it.
        /// </summary>
        public string strDateAndTime = "";			            // "2010/06/24~09:56:09"
        public string strOperatorNumber = "";                   // "123"
        public string strJobNumber = "";                        // "9876"
        public int JointNumber = 0;
        public string strMachineID = "";                        // "B638"
        public string strMachineModel = "";                     // "ISF1618GS-99999999"
        public string strPistonArea = "";                       // "10.5SqIn"
        public string strFusionTypeAndSpec = "";                // "ASTM D3261 Book"
        public string strPipeMaterial = "";                     // "HDPE(High Density Polyethylene)" or PP...
        /// <summary>
        /// Stored in the file as a raw Int16, right after the pipe material string.
        /// </summary>
        public short PressureUnitInx = 0;	                    // 0=PSI
        public string strPressureUnit = "";	                    // "PSI"
        public string strBeadIFP = "";		                    // "6~PSI"
        public string strSoakIFP = "";		                    // "6~PSI"
        public string strFuseIFP = "";		                    // "6~PSI"
        public string strCoolIFP = "";		                    // "6~PSI"
        public string strRecBeadPressure = "";                  // "0~PSI~to~32~PSI"
        public string strRecSoakPressure = "";                  // "0~PSI~to~2~PSI"
        public string strRecFusePressure = "";                  // "75~PSI~to~87~PSI"
        public string strRecCoolPressure = "";                  // "50~PSI~to~87~PSI"
        public string strHeaterTempAndUnit = "";                // Of the form "400~°F"
        public string strRecBeadTime = "";                      // "0:00:10"
        public string strRecSoakTime = "";                      // "0:01:20"
        public string strRecOpenCloseTime = "";                 // "0:00:20"
        public string strRecFuseTime = "";                      // "0:06:40"
        public string strRecCoolTime = "";                      // "0:25:45"
        public string strDragPressure = "";                     // "0~PSI" or "Not Available"
        /// <summary>
        /// Stored as a raw Int16 between the drag pressure string and the log count.
        /// </summary>
        public short MaxPressurePSI = 0;                        // maximum pressure gauge reading in PSI
        public string strNotes = "";                            // user notes
        /// <summary>
        /// Holds boxed short values, paired by index with aListTimeMS. WriteToFile unboxes each
        /// entry with (short), so an entry of any other numeric type throws InvalidCastException.
        /// </summary>
        public ArrayList aListPressurePSI = new ArrayList();    // pressure log data
        /// <summary>
        /// Holds boxed int milliseconds. WriteToFile unboxes them with (int), so only int entries
        /// can be written back.
        /// </summary>
        public ArrayList aListTimeMS = new ArrayList();         // time log data
        public string strDiagnosticInfo = "";                   // Diagnostic Log
        public string strReconSerialNum = "";                   // recon box serial #
        public string strDL4serialNum = "";                     // DL4 controller oard serial #
        public string strCalibrationDate = "";                  // DL4 controller last calibration
        public string strDL4fmVersion = "";                     // DL4 firmware version

		// DL4mUGSI adds these fields as of DataVersionNum = 0:

        public int FusionTypeAndSpecCode = 0;                   // encoded number
        /// <summary>
        /// Saved as Int16 together with FusionTypeAndSpecCode, so values outside -32768..32767 wrap
        /// on the cast; for example, 40000 is saved as -25536.
        /// </summary>
        public int SidewallEnterForceFromLabel = 0;
        public string strExtProbeTemp = "";                     // "0~°F" = not available; otherwise temperature
        public int SpecialCode = 0;                             // (eSpecialCode)
        /// <summary>
        /// These min/max pairs are in the file only when DataVersionNum is above 0. For version-0
        /// files ReadFromFile leaves them at their prior values, which are zero after
        /// InitReportFileData.
        /// </summary>
        public int MaxBeadPressurePSI = 0;
        public int MinBeadPressurePSI = 0;
        public int MaxSoakPressurePSI = 0;
        public int MinSoakPressurePSI = 0;
        public int MaxFusePressurePSI = 0;
        public int MinFusePressurePSI = 0;
        public int MaxCoolPressurePSI = 0;
        public int MinCoolPressurePSI = 0;

        // derived from above:
        public int MinBeadTimeInSeconds = 0;
        /// <summary>
        /// Filled by ComputeSpecTimes from the matching strRec...Time strings. The value is 0 when
        /// a string is not in H:MM:SS form.
        /// </summary>
        public int MinSoakTimeInSeconds = 0;
        public int MaxOpenCloseTimeInSeconds = 0;
        public int MinFuseTimeInSeconds = 0;
        public int MinCoolTimeInSeconds = 0;
        /// <summary>
        /// Sum of the phase times in whole seconds, with only half the open/close time counted.
        /// InitReportFileData does not clear it.
        /// </summary>
        public int TotalSpecTimeInSeconds = 0;
        public string strLoggedGPSdata = "";
        public string strGPSlatLong = "";

        /// <summary>
        /// Counts string records handled, including failed ones, since construction; it is never
        /// reset. It labels the write-error message box.
        /// </summary>
        private int NumRecordsInFile = 0;
        /// <summary>
        /// Once this is true, WriteStringToFile and ReadStringFromFile return at once without
        /// counting, WriteToFile refuses to save, and ReadFromFile returns false.
        /// </summary>
        private bool bError = false;                   // file i/o error flag
        /// <summary>
        /// Set to 0 when the version string has 'a' at index 4; otherwise it is the number after
        /// "DL4-". Above 0 adds the pressure-limit block and above 1 adds GPS and photos.
        /// WriteToFile picks its blocks from this value but writes strDataVersion separately, so
        /// the two must agree or a later read falls out of step.
        /// </summary>
        public int DataVersionNum = 0;
        public string strReportFileName = "";          // full path and file name
        public bool bUserShowSpecRanges = false;        // user can disable showing spec data.
        /// <summary>
        /// Set only by ComputeSpecTimes, from the derived times and the maximum phase pressures.
        /// </summary>
        public bool bSpecRangesAvailable = false;
        public int MaxSpecTime = 0; // set by calling code
        public bool bDL4mUGSIreport = false;           // true if this is a DL4mUGSI report
        public Image[] PicImages = new Image[MaxNumPics];
        /// <summary>
        /// Recounted from the slots on each WriteToFile. ReadFromFile adds to it without resetting
        /// it, so its count starts from zero only after InitReportFileData.
        /// </summary>
        public int NumPicsInReport = 0;
        // the files where photos will be temporarily written go here:
        public string strTempFolder = "";
        string strTempFileName = "";
        string strEncrptFileName = "";

        //////////////////////////////////////////////////////////////////////
        // ctor
        public ReportFile()
        {
            // Runs the full reset, which also creates the temp folder and deletes any photo files
            // in it. Building a new instance therefore removes photos left there by any other
            // instance, since all share one folder.
            InitReportFileData();
        }

        //////////////////////////////////////////////////////////////////////
        void CreateTempFolder()
        {
            // Every instance resolves to the same folder under the user's application data.
            strTempFolder = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AlreTix");
            // CreateDirectory does nothing when the folder already exists, so calling this on
            // every reset causes no error.
            Directory.CreateDirectory(strTempFolder);
            strTempFileName = Path.Combine(strTempFolder, "data.tmp");
            strEncrptFileName = Path.Combine(strTempFolder, "enc.tmp");
        }


        //////////////////////////////////////////////////////////////////////
        // initializes all data strings to "" and all numbers to 0.
        public void InitReportFileData()
        {
            // This must run before DeleteTempPhotoFiles. With strTempFolder still empty,
            // Path.Combine would yield bare names like "Pic1.jpg", resolved against the current
            // directory.
            CreateTempFolder();
            // delete pic files that may be on file here
            DeleteTempPhotoFiles();
            // Fields not set below keep their values: DataVersionNum, strReportFileName,
            // bDL4mUGSIreport, bUserShowSpecRanges, MaxSpecTime, TotalSpecTimeInSeconds, PicImages
            // and NumRecordsInFile.
            bError = false;
            // ALL General info strings are derived from the data file:
            strDateAndTime = "";		    // a 20 byte string For the date and time
            strDataVersion = "";            // spec calcs and limits not performed if "Filled" exists...
            strSoftwareVersion = "";        // dl4c software version
            strSoftwareProductName = "";    // "DL4mUGSI"
            strSoftwareCopyright = "";      // copyright notice
            strOperatorNumber = "";         // op ID
            strJobNumber = "";
            JointNumber = 0;
            strMachineID = "";              // machine serial number
            strMachineModel = "";
            strPistonArea = "";
            strFusionTypeAndSpec = "";
            strPipeMaterial = "";
            PressureUnitInx = 0;			// PSI = 0;
            strPressureUnit = "";             // probably PSI
            strBeadIFP = "";                  // look up tables
            strSoakIFP = "";
            strFuseIFP = "";
            strCoolIFP = "";
            strRecBeadPressure = "";
            strRecSoakPressure = "";
            strRecFusePressure = "";
            strRecCoolPressure = "";
            strHeaterTempAndUnit = ""; // e.g. "400~°F"
            strRecBeadTime = "";
            strRecSoakTime = "";
            strRecOpenCloseTime = "";
            strRecFuseTime = "";
            strRecCoolTime = "";
            strDragPressure = "";
            MaxPressurePSI = 0;
            strNotes = "";
            // The lists are emptied rather than replaced, so any outside reference to them sees
            // the clear.
            aListPressurePSI.Clear();
            aListTimeMS.Clear();
            strDiagnosticInfo = "";
            strReconSerialNum = "";         // from config file
            strDL4serialNum = "";           // from D4F eeprom
            strCalibrationDate = "";        // "2010-08-06", from D4F eeprom
            strDL4fmVersion = "";           // firmware

            // DL4mUGSI data:

            FusionTypeAndSpecCode = 0;
            SidewallEnterForceFromLabel = 0;
            strExtProbeTemp = ""; // "0~°F"
            SpecialCode = 0;
            MaxBeadPressurePSI = 0;
            MinBeadPressurePSI = 0;
            MaxSoakPressurePSI = 0;
            MinSoakPressurePSI = 0;
            MaxFusePressurePSI = 0;
            MinFusePressurePSI = 0;
            MaxCoolPressurePSI = 0;
            MinCoolPressurePSI = 0;
            MinBeadTimeInSeconds = 0;
            MinSoakTimeInSeconds = 0;
            MaxOpenCloseTimeInSeconds = 0;
            MinFuseTimeInSeconds = 0;
            MinCoolTimeInSeconds = 0;
            strLoggedGPSdata = "";
            strGPSlatLong = "";
            bSpecRangesAvailable = false;
            NumPicsInReport = 0;
        }

        //////////////////////////////////////////////////////////////////////
        // returns a string where each character has been inverted (to hide obvious date!)
        public string InvertString(string strIn)
         {
            // Applies a bitwise NOT to each 16-bit char, the same transform WriteStringToFile
            // uses. Applying it twice restores the input; for example, 'A' (0x0041) becomes 0xFFBE
            // and back. Null or empty input returns "".
            int chNum;
            char[] chStrIn;
            string strInv = "";
            if(strIn != null && strIn.Length > 0)
            {
               chStrIn = strIn.ToCharArray();
               for (chNum = 0; chNum < strIn.Length; chNum++)
               {
                  chStrIn[chNum] = (char)~chStrIn[chNum];
               }
               strInv = new string(chStrIn);
            }
            return strInv;
        }

        //////////////////////////////////////////////////////////////////////
        public void WriteStringToFile(string strIn, BinaryWriter bWriter, bool bInvert)
         {
            // A record is an Int32 length followed by one UInt16 per char, little-endian as
            // BinaryWriter writes; "123" takes 4 + 3×2 = 10 bytes, and "" takes only the 4-byte
            // zero. The early return here does not advance the record counter. A null strIn throws
            // at Length, lands in the catch and sets bError.
            if (bError == true) return;

            try {
                if (strIn.Length>0)
                {
                    bWriter.Write(strIn.Length);
                    char[] chStrIn = strIn.ToCharArray();
                    for (int chNum = 0; chNum < strIn.Length; chNum++)
                    {
                    	if (bInvert == true)
                        {
                           // ~ on a char yields a negative int, and the unchecked cast to UInt16
                           // keeps its low 16 bits.
                           bWriter.Write((UInt16)~chStrIn[chNum]);
                        }
                        else
                        {
                           bWriter.Write((UInt16)chStrIn[chNum]);
                        }
                    }
                }
                else
                {
                    bWriter.Write((int)0);
                }
            }
            catch(Exception err) {
                // Setting the flag makes the later strings of the same write return at once. The
                // number in the title counts records since construction, not just those in this
                // file.
                bError = true;
                MessageBox.Show(err.Message, String.Format("Write Error: string #{0}", NumRecordsInFile));
            }
            NumRecordsInFile++;
         }


		//////////////////////////////////////////////////////////////////////
        // writes this object to a simple binary file: the file name is the full path
        public void WriteToFile()
        {
            // An error left by an earlier read or write blocks saving until InitReportFileData
            // clears bError.
            if (bError == true)
            {
                MessageBox.Show(FormDL4c.GetDisplayText((int)DL4cTEXT.INVALID_REPORT_FILE), "Writing Report File");
                return;
            }

            int iPicNum;
            // Field order below must match ReadFromFile byte for byte, since neither side stores
            // field tags. FileMode.Create replaces any existing file at strReportFileName.
            try {
            	// "using" means function will call the dispose function of the objects at finish - even if it crashes
                using (FileStream fs = new FileStream(strReportFileName, FileMode.Create))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        // Only a version string starting with "DL4-" is written, and
                        // CheckDataVersion on the reading side expects that record to come first.
                        if(strDataVersion.Substring(0,4) == "DL4-")
                        {
		            			WriteStringToFile(strDataVersion, bw, false);
                		}
                		WriteStringToFile(strSoftwareVersion, bw, true);
                		WriteStringToFile(strSoftwareProductName, bw, true);
                		WriteStringToFile(strSoftwareCopyright, bw, true);
		            	WriteStringToFile(strDateAndTime, bw, true);
                		WriteStringToFile(strOperatorNumber, bw, true);
                		WriteStringToFile(strJobNumber, bw, true);
						// Raw numbers such as this Int32 bypass WriteStringToFile, so they are
						// written even after bError is set.
						bw.Write(JointNumber);
                		WriteStringToFile(strMachineID, bw, true);
                		WriteStringToFile(strMachineModel, bw, true);
						WriteStringToFile(strPistonArea, bw, true);
                		WriteStringToFile(strFusionTypeAndSpec, bw, true);
                		WriteStringToFile(strPipeMaterial, bw, true);
                		bw.Write(PressureUnitInx);
                		WriteStringToFile(strPressureUnit, bw, true);
                		WriteStringToFile(strBeadIFP, bw, true);
                		WriteStringToFile(strSoakIFP, bw, true);
                		WriteStringToFile(strFuseIFP, bw, true);
                		WriteStringToFile(strCoolIFP, bw, true);
						WriteStringToFile(strRecBeadPressure, bw, true);
                		WriteStringToFile(strRecSoakPressure, bw, true);
		                WriteStringToFile(strRecFusePressure, bw, true);
                		WriteStringToFile(strRecCoolPressure, bw, true);
		                WriteStringToFile(strHeaterTempAndUnit, bw, true);
		                WriteStringToFile(strRecBeadTime, bw, true);
		                WriteStringToFile(strRecSoakTime, bw, true);
		                WriteStringToFile(strRecOpenCloseTime, bw, true);
		                WriteStringToFile(strRecFuseTime, bw, true);
		                WriteStringToFile(strRecCoolTime, bw, true);
		                WriteStringToFile(strDragPressure, bw, true);
						bw.Write(MaxPressurePSI);
		                // The log is written as a count, then (Int32 time, Int16 pressure) pairs
		                // of 6 bytes each; 100 samples take 4 + 600 bytes.
		                bw.Write(aListTimeMS.Count);
		                for (int listNum = 0; listNum < aListPressurePSI.Count; listNum++)
		                {
		                    bw.Write((int)aListTimeMS[listNum]);
		                    bw.Write((short)aListPressurePSI[listNum]);
		                }
		                WriteStringToFile(strNotes, bw, true);          // notes
		                WriteStringToFile(strDiagnosticInfo, bw, true);
		                WriteStringToFile(strReconSerialNum, bw, true);
		                WriteStringToFile(strDL4serialNum, bw, true);
		                WriteStringToFile(strCalibrationDate, bw, true);
		                WriteStringToFile(strDL4fmVersion, bw, true);
		                // add new items at the end for comaptability with older versions:
		                bw.Write((short)FusionTypeAndSpecCode);
		                bw.Write((short)SidewallEnterForceFromLabel);
		                WriteStringToFile(strExtProbeTemp, bw, true);
		                // Nine Int16 limits (18 bytes) are written only for versions above 0,
		                // matching the reader's identical test.
		                if(DataVersionNum > 0)
		                {
		                    bw.Write((short)SpecialCode);
		                    bw.Write((short)MaxBeadPressurePSI);
		                    bw.Write((short)MinBeadPressurePSI);
		                    bw.Write((short)MaxSoakPressurePSI);
		                    bw.Write((short)MinSoakPressurePSI);
		                    bw.Write((short)MaxFusePressurePSI);
		                    bw.Write((short)MinFusePressurePSI);
		                    bw.Write((short)MaxCoolPressurePSI);
		                    bw.Write((short)MinCoolPressurePSI);
		                }
		                // ReadFromFile reads the GPS strings and photo slots back in this order.
		                if(DataVersionNum > 1)
		                {
		                	WriteStringToFile(strLoggedGPSdata, bw, true);
		                	WriteStringToFile(strGPSlatLong, bw, true);
		                    // read the photo files and append them at the end:
		                	NumPicsInReport =0;
		                    // Each slot gets an Int32 length, 0 when its file is absent, followed
		                    // by the file's bytes. A slot's number comes from its position, so an
		                    // empty slot still takes 4 bytes.
		                    for (iPicNum = 1; iPicNum <= MaxNumPics; iPicNum++)
		                    {
		                        if(File.Exists(GetPhotoFullPathName(iPicNum)) == true)
		                        {
		                            using (FileStream fs2 = new FileStream(GetPhotoFullPathName(iPicNum), FileMode.Open, FileAccess.Read))
		                            {
		                                using (BinaryReader br = new BinaryReader(fs2))
		                                {
		                                    // The stream length is a long and is narrowed to int
		                                    // for the length prefix and ReadBytes.
		                                    int iLength = (int)fs2.Length;
		                                    bw.Write(iLength);
		                                    bw.Write(br.ReadBytes(iLength));
		                                }
		                            }
		                            // Counts only the slots that had a file, so the total ends
		                            // between 0 and MaxNumPics.
		                            NumPicsInReport++;
		                        }
		                        else
		                        {
		                            bw.Write((int)0);
		                        }
		                    }
		                }
                    }
                }
            }
            catch (Exception err) {
                // the try above will catch all file create and data access errors:
                MessageBox.Show(err.Message, "Writing Report File");
            }
        }
        
		//////////////////////////////////////////////////////////////////////
        // called on reading a saved file - delete any photo temp files that may be on file:
        public void DeleteTempPhotoFiles()
        {
            // Each slot has its own try, so a file that cannot be deleted is reported by its slot
            // number and the loop goes on to the rest.
            int iPicNum;
            for (iPicNum = 1; iPicNum <= MaxNumPics; iPicNum++)
            {
	            try
	            {
	                if(File.Exists(GetPhotoFullPathName(iPicNum)) == true)
	                {
	                    File.Delete(GetPhotoFullPathName(iPicNum));
	                }
	            }
	            catch(Exception err)
	            {
	                MessageBox.Show(err.Message, "Deleting photo file #"+iPicNum);
	            }
            }
        }

        //////////////////////////////////////////////////////////////////////
        public string GetPhotoFileName(int PhotoNum)
        {
            // Slot numbers start at 1, so slot 3 gives "Pic3.jpg". There is no range check, so 0
            // or 9 still form a name.
            return "Pic" + PhotoNum + ".jpg";
        }

        //////////////////////////////////////////////////////////////////////
        public string GetPhotoFullPathName(int PhotoNum)
        {
            // Depends on strTempFolder, which CreateTempFolder sets when the constructor runs.
            return Path.Combine(strTempFolder, GetPhotoFileName(PhotoNum));
        }
        
        //////////////////////////////////////////////////////////////////////
        public void ReadStringFromFile(ref string strIn, BinaryReader bReader, bool bInvert)
         {
            // Mirror of WriteStringToFile. On any failure strIn keeps its previous value, bError
            // is set and the counter still advances. When bError is already set, the method
            // returns at once and strIn is untouched.
            if (bError == true) return;

            try {
                int chIn, chNum;
                Char[] chStrIn;
                chIn = bReader.ReadInt32();
                // A negative length can come only from bad data, so it is rejected before anything
                // is allocated.
                if (chIn < 0)
                {
                    throw new InvalidDataException();
                }
                // The long cast keeps length×2 from overflowing: a length of 1,500,000,000 would
                // wrap as an int but is compared here as 3,000,000,000 against the bytes left, so
                // an oversized length fails before the char array is allocated. The FileStream
                // that ReadFromFile uses can seek, so this check applies there.
                if (bReader.BaseStream.CanSeek &&
                    (long)chIn * 2 > bReader.BaseStream.Length - bReader.BaseStream.Position)
                {
                    throw new EndOfStreamException();
                }
                chStrIn = new char[chIn];
                if(chIn == 0)
                {
                    strIn = "";
                }
                else
                {
                    for (chNum = 0; chNum < chIn; chNum++)
                    {
                    	if (bInvert == true)
                        {
                           // ~ promotes the UInt16 to int, and the cast to Char keeps the low 16
                           // bits, undoing the writer's inversion: 0xFFBE reads back as 'A'.
                           chStrIn[chNum] = (Char)~bReader.ReadUInt16();
                        }
                        else
                        {
                           chStrIn[chNum] = (Char)bReader.ReadUInt16();
                        }
                    }
                    strIn = new String(chStrIn);
                }
            }
            catch(Exception err) {
                bError = true;
                MessageBox.Show(err.Message, "Error in ReadStringFromFile()");
            }
            NumRecordsInFile++;
         }

        //////////////////////////////////////////////////////////////////////
        // called before reading to update member variables:
        private bool CheckDataVersion()
        {
        	// The version string must be exactly seven characters with the prefix "DL4-". An 'a'
        	// at index 4 means version 0; otherwise the last three characters are parsed, so
        	// "DL4-002" gives 2. A non-numeric tail such as "DL4-0x1" makes Convert.ToInt32 throw,
        	// which is reported here with a false result and DataVersionNum left unchanged.
        	if(strDataVersion.Length == 7 && 
        	   strDataVersion.Substring(0,4) == "DL4-")
        	{
        		if(strDataVersion[4] == 'a')
        		{
        			DataVersionNum = 0;
        			return(true);
        		}
        		// try to convert the rest of the string to int and set (this.)DataVersionNum to that value:
        		try
        		{
        			DataVersionNum = Convert.ToInt32(strDataVersion.Substring(4));
        		}
        		catch(Exception err)
        		{
        			MessageBox.Show(err.Message, FormDL4c.GetDisplayText((int)DL4cTEXT.INVALID_REPORT_FILE));
        			return(false);
        		}
        		return(true);
        	}
        	// else: Not a valid data file
            MessageBox.Show(FormDL4c.GetDisplayText((int)DL4cTEXT.INVALID_REPORT_FILE));
            return(false);
        }
        
        //////////////////////////////////////////////////////////////////////
        // reads this from a report file: full filename is passed to this
        public bool ReadFromFile(string strFileName)
        {
            // store for later access
            strReportFileName = strFileName;
            // The file name is stored before any check, so it holds even when the read fails. The
            // product flag is cleared so that the previous report's value does not carry over.
            bDL4mUGSIreport = false;
            // An error left from an earlier read or write makes this return false without opening
            // the file; InitReportFileData clears it.
            if (bError == true) return false;

            int i, iAL_length;
            try {
                using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // The version record is the only uninverted string. A file that does not
                        // begin with a valid version is refused before any other field is read, so
                        // the other fields keep their previous contents.
                        ReadStringFromFile(ref strDataVersion, br, false);
                        // check for valid data in strDataVersion, e.g. "DL4-000"
                        if(CheckDataVersion() == false)
                        {
                            // Any failure in the rest of the read sets bError, which is
                            // reported in a message box, and the method returns false too.
                            return false;
                        }
                        ReadStringFromFile(ref strSoftwareVersion, br, true);
                        ReadStringFromFile(ref strSoftwareProductName, br, true);
                        // A match anywhere in the product name sets the flag.
                        if(strSoftwareProductName.IndexOf("DL4mUGSI") != -1)
                        {
                            bDL4mUGSIreport = true; // update bDL4mUGSIreport here since this field is read after DL4 check.
                        }
                        ReadStringFromFile(ref strSoftwareCopyright, br, true);
                        ReadStringFromFile(ref strDateAndTime, br, true);
                        if(strDateAndTime.Length > 0)
                        {
                            // Turns slashes into dashes in the stored date and time text; the
                            // calibration date below gets the same treatment.
                            strDateAndTime = strDateAndTime.Replace('/', '-');
                        }
                        ReadStringFromFile(ref strOperatorNumber, br, true);
                        ReadStringFromFile(ref strJobNumber, br, true);
                        // Raw numbers are read directly, with no bError guard. A file that ends
                        // early throws EndOfStreamException here, which the outer catch turns into
                        // bError and a false result.
                        JointNumber = br.ReadInt32();
                        ReadStringFromFile(ref strMachineID, br, true);
                        ReadStringFromFile(ref strMachineModel, br, true);
						ReadStringFromFile(ref strPistonArea, br, true);
                        ReadStringFromFile(ref strFusionTypeAndSpec, br, true);
                        ReadStringFromFile(ref strPipeMaterial, br, true);
                        PressureUnitInx = br.ReadInt16();
                        ReadStringFromFile(ref strPressureUnit, br, true);
                        ReadStringFromFile(ref strBeadIFP, br, true);
                        ReadStringFromFile(ref strSoakIFP, br, true);
                        ReadStringFromFile(ref strFuseIFP, br, true);
                        ReadStringFromFile(ref strCoolIFP, br, true);
                        ReadStringFromFile(ref strRecBeadPressure, br, true);
                        ReadStringFromFile(ref strRecSoakPressure, br, true);
                        ReadStringFromFile(ref strRecFusePressure, br, true);
                        ReadStringFromFile(ref strRecCoolPressure, br, true);
                        ReadStringFromFile(ref strHeaterTempAndUnit, br, true);
                        ReadStringFromFile(ref strRecBeadTime, br, true);
                        ReadStringFromFile(ref strRecSoakTime, br, true);
                        ReadStringFromFile(ref strRecOpenCloseTime, br, true);
                        ReadStringFromFile(ref strRecFuseTime, br, true);
                        ReadStringFromFile(ref strRecCoolTime, br, true);
                        ReadStringFromFile(ref strDragPressure, br, true);
                        MaxPressurePSI = br.ReadInt16();
						// read the log lists:
						aListPressurePSI.Clear();
                        aListTimeMS.Clear();
                        // Entries are added as boxed int and short, the exact types WriteToFile
                        // unboxes, so a loaded log can be saved again. A log cut short throws
                        // EndOfStreamException to the outer catch.
                        iAL_length = br.ReadInt32();
                        for (i = 0; i < iAL_length; i++)
                        {
                            aListTimeMS.Add(br.ReadInt32());
                            aListPressurePSI.Add(br.ReadInt16());
                        }
                        ReadStringFromFile(ref strNotes, br, true);
                        ReadStringFromFile(ref strDiagnosticInfo, br, true);
                        ReadStringFromFile(ref strReconSerialNum, br, true);
                        ReadStringFromFile(ref strDL4serialNum, br, true);
                        ReadStringFromFile(ref strCalibrationDate, br, true);
                        if(strCalibrationDate.Length > 0)
                        {
                            strCalibrationDate = strCalibrationDate.Replace('/', '-');
                        }
                        ReadStringFromFile(ref strDL4fmVersion, br, true);
                        // add new items at the end for comaptability with older versions:
                        FusionTypeAndSpecCode = br.ReadInt16();
                        SidewallEnterForceFromLabel = br.ReadInt16();
                        ReadStringFromFile(ref strExtProbeTemp, br, true);
                        // Same version gate as in WriteToFile; version-0 files end after
                        // strExtProbeTemp.
                        if(DataVersionNum > 0)
                        {
                            SpecialCode = br.ReadInt16();
                            MaxBeadPressurePSI = br.ReadInt16();
                            MinBeadPressurePSI = br.ReadInt16();
                            MaxSoakPressurePSI = br.ReadInt16();
                            MinSoakPressurePSI = br.ReadInt16();
                            MaxFusePressurePSI = br.ReadInt16();
                            MinFusePressurePSI = br.ReadInt16();
                            MaxCoolPressurePSI = br.ReadInt16();
                            MinCoolPressurePSI = br.ReadInt16();
                        }
                        // The mirror of WriteToFile: each non-empty photo slot is written to its
                        // temp file, where FormPhotos and WriteToFile find it.
                        if(DataVersionNum > 1)
                        {
                            ReadStringFromFile(ref strLoggedGPSdata, br, true);
                            ReadStringFromFile(ref strGPSlatLong, br, true);
                            // Reads all the slot lengths in order. A positive length writes that
                            // many bytes to the slot's temp file, overwriting any file already
                            // there, and increases NumPicsInReport, which is not reset here.
                            for (int iPicNum = 1; iPicNum <= MaxNumPics; iPicNum++)
                            {
                                int iLength = br.ReadInt32();
                                if(iLength > 0)
                                {
                                    File.WriteAllBytes(GetPhotoFullPathName(iPicNum), br.ReadBytes(iLength));
                                    NumPicsInReport++;
                                }
                            }
                        }
                        // now derive the time fields in seconds:
                        ComputeSpecTimes();
                    }
                }
            }
            catch (Exception err) {
                // This catch ends the read for any exception not handled inside
                // ReadStringFromFile, such as a failure to open the file, a short raw read or a
                // failed photo file write.
                bError = true;
                MessageBox.Show(err.Message, "Reading Report Data");
            }
        	// True only when no step set bError; a failed version check has already returned false
        	// above.
        	return !bError;
        }

        //////////////////////////////////////////////////////////////////////
        // compute the number of seconds for the various phases in strRecXTime, from hrs:mins:secs
        private void ComputeSpecTimes()
        {
            // Each phase time comes from its "H:MM:SS" string; a string that does not match that
            // form contributes 0.
            MinBeadTimeInSeconds = ConvertTimeStringToSeconds(strRecBeadTime);
            MinSoakTimeInSeconds = ConvertTimeStringToSeconds(strRecSoakTime);
            MaxOpenCloseTimeInSeconds = ConvertTimeStringToSeconds(strRecOpenCloseTime);
            MinFuseTimeInSeconds = ConvertTimeStringToSeconds(strRecFuseTime);
            MinCoolTimeInSeconds = ConvertTimeStringToSeconds(strRecCoolTime);
            // Only half the open/close time counts, using integer division. With the sample times
            // 0:00:10, 0:01:20, 0:00:20, 0:06:40 and 0:25:45, the total is 10 + 80 + 10 + 400 +
            // 1545 = 2045 seconds; a 21-second open/close time would still add 10.
            TotalSpecTimeInSeconds = (MinBeadTimeInSeconds + MinSoakTimeInSeconds +
                              MaxOpenCloseTimeInSeconds / 2 + MinFuseTimeInSeconds + MinCoolTimeInSeconds);

            // check if spec ranges available:
            if(TotalSpecTimeInSeconds > 0 && (MaxBeadPressurePSI+MaxSoakPressurePSI+MaxFusePressurePSI+MaxCoolPressurePSI) > 0)
            {
                // Reached only when both the total time and the sum of the four maximum phase
                // pressures are positive. For version-0 files the maximums are not read, so after
                // InitReportFileData they stay zero and this branch is not taken.
                bSpecRangesAvailable = true;
            }
            else
            {
                bSpecRangesAvailable = false;
            }
        }

        //////////////////////////////////////////////////////////////////////
        // compute the number of seconds from the time string
        private int ConvertTimeStringToSeconds(string strTime)
        {
            int iHrs;
            int iMins;
            int iSecs;
            int iTotalSeconds;
            // Accepts only "H:MM:SS" with a one-digit hour and colons at index 1 and 4: "0:25:45"
            // gives 0×3600 + 25×60 + 45 = 1545. Longer forms such as "10:00:00", the empty string
            // and parts that do not parse all give 0.
            if(strTime.Length==7)
            {
                if((strTime[1]==':')&&(strTime[4]==':'))
                {
                    try
                    {
                       iHrs = Convert.ToInt32(strTime.Substring(0,1));
                       iMins = Convert.ToInt32(strTime.Substring(2,2));
                       iSecs = Convert.ToInt32(strTime.Substring(5,2));
                       // Minutes and seconds are not range-checked, so "0:75:00" gives 4500.
                       iTotalSeconds = iHrs*60*60 + iMins*60 + iSecs;
                    }
                    catch(Exception)
                    {
                        iTotalSeconds = 0;
                    }
                }
                else
                {
                    return(0);
                }
            }
            else
            {
                return(0);
            }
            return(iTotalSeconds);
        }

    }
    
}
