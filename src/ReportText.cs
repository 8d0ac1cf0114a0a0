/*
 * Builds a single plain-text joint report in rText as numbered items, reading every value from
 * FormDL4c.JointReport and every localized label from FormDL4c.GetDisplayText.
 * BuildReportTextPages clears the state, then runs the page 1, page 2 and page 3 builders in that
 * order, and ends with the notes item. ItemNum is shared by all builders, so numbering carries on
 * across pages and sub-builders. Page 2 chooses one pressure-table layout from the UGSI flag and
 * the fusion type code. Many rows add extra tabs or spaces depending on
 * FormDL4c.strDisplayLanguage, which shifts their columns.
 */
using System;

namespace DL4c
{
	class ReportText
	{
		/// <summary>
		/// Running item number. Each numbered line post-increments it, so the order in which
		/// builders are called sets the numbers. Only BuildReportTextPages resets it to 1.
		/// </summary>
		private int ItemNum;

        /// <summary>
        /// Prefix for the sub-rows under a numbered item: six spaces.
        /// </summary>
        private string strPressureLabelIndentation = "      ";
        /// <summary>
        /// Single tab that separates a row label from its first value column.
        /// </summary>
        private string strPressureValueIndentation = "\t";

		/// <summary>
		/// Accumulated report text, read by callers after BuildReportTextPages returns. Every
		/// builder appends to it with +=.
		/// </summary>
		public string rText;

		// Build 3 pages of report text:
		public void BuildReportTextPages()
		{
			// Resetting the counter and the text lets a repeated call produce a new report that
			// starts at item 1, rather than adding to the previous text.
			ItemNum = 1;
			rText = "";
		
			// Append the data for page 1:
			BuildReportPage1();
		
			// Append the data for page 2:
			BuildReportPage2();

			// Append the data for page 3:
			BuildReportPage3();

            // Notes always come last, as label, colon, line break and then the raw notes. Unlike
            // the other items, no line break follows.
            rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(90) + ":\r\n" + FormDL4c.JointReport.strNotes;
		}

		private void BuildReportPage1()
		{
			// Page 1 adds eight items, numbered 1 to 8. No separator is inserted between the label
			// text and the value.
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(81) + FormDL4c.JointReport.strDateAndTime + "\r\n";
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(82) + FormDL4c.JointReport.JointNumber + "\r\n";
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(83) + FormDL4c.JointReport.strJobNumber + "\r\n";
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(84) + FormDL4c.JointReport.strOperatorNumber + "\r\n";
			
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(85) + FormDL4c.JointReport.strMachineID + "\r\n";
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(86) + FormDL4c.JointReport.strMachineModel + "\r\n";
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(87) + FormDL4c.JointReport.strPistonArea + "\r\n";

			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(88) + FormDL4c.JointReport.strPipeMaterial + "\r\n";
		}

		/// <summary>
		/// Returns the external probe temperature text for the report. An empty value becomes
		/// "xxx". Text with a CR after its first character is treated as two probe readings and
		/// becomes a line break plus indented "A:" and "B:" rows. For example, "200\r\n210" becomes
		/// "\r\n      A: 200\r\n      B: 210". Any exception is swallowed, and strTemps is returned
		/// as it stood at that point.
		/// </summary>
		private string GetHeaterTemps()
		{
			string strTemps = FormDL4c.JointReport.strExtProbeTemp;
			
			try
			{
				// Check if there are dual probes for heater B:
				if (strTemps.Length > 0)
				{
					// A CR at index 0 gives 0 here and is not split, so only a CR after at least
					// one character triggers the two-probe layout.
					if (strTemps.IndexOf('\r') > 0)
					{
						// There are two ext probes, so export the report in an indented format:
						strTemps = strTemps.Replace("\r\n", "\r");
						string[] strArray;
						strArray = strTemps.Split('\r');
						// Only the first two parts are used; any further lines are dropped. The
						// leading line break puts the rows under the numbered item.
						strTemps = "\r\n" + strPressureLabelIndentation + "A: " + strArray[0] + "\r\n" + strPressureLabelIndentation + "B: " + strArray[1];
					}
				}
				else
				{
					// Placeholder for a missing probe reading.
					strTemps = "xxx";
				}
			}
			catch
			{
			}

			return strTemps;
		}

		/// <summary>
		/// Page 2 adds the fusion type item, then the heater items (non-UGSI only), one pressure
		/// section, drag pressure (non-UGSI only), and the ISO 20 mm fuse item.
		/// </summary>
		private void BuildReportPage2()
		{
			// Append the data for page 2:
            rText += ItemNum++ + ". " + FormDL4c.GetDisplayText(21) + "\r\n" + FormDL4c.strIndentSpacing + FormDL4c.JointReport.strFusionTypeAndSpec + "\r\n";

			// UGSI reports do not list the heater temperatures:
			if (!FormDL4c.JointReport.bDL4mUGSIreport)
			{
				rText += ItemNum++ + ". " + FormDL4c.GetDisplayText(23) + ": " + FormDL4c.JointReport.strHeaterTempAndUnit + "\r\n";
				rText += ItemNum++ + ". " + FormDL4c.GetDisplayText(153) + ": " + GetHeaterTemps() + "\r\n";
			}

			// If it is a UGSI, use the special report format:
			if (FormDL4c.JointReport.bDL4mUGSIreport)
			{
				// For UGSI reports the fusion type switch is skipped entirely, so the UGSI layout
				// replaces every type-specific table.
				BuildButtUGSIReport();
			}
			else
			{
				// Maps FusionTypeAndSpecCode to a table builder. Codes not listed here, including
				// 9 and 12's neighbours outside the cases, add no pressure section at all.
				switch (FormDL4c.JointReport.FusionTypeAndSpecCode)
				{
					case 9:
					case 12:
						// Custom Procedure or Preset:
						BuildButtOtherReport();
						break;
					case 0:
					case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 10:
                    case 11:
                    case 13:
                    case 14:
						// All butt fusion procedures use the same report:
						BuildButtISOreport();
						break;
					case 7:
						//Butt Sidewall Fusion Procedure:
						BuildSidewallreport();
						break;
					case 8:
						// Dual Containment Procedure:
						BuildDualContainmentReport();
						break;
					default:
						break;
				}
			}

			// Drag pressure is not listed in UGSI reports:
			if (!FormDL4c.JointReport.bDL4mUGSIreport)
			{
				// Drag pressure is appended as-is, with no unit added here.
				rText += ItemNum++ + ". " + FormDL4c.GetDisplayText(50) + ": " + FormDL4c.JointReport.strDragPressure + "\r\n";
			}

            // Only the ISO 20 mm planer type gets this extra item. It shows the fuse IFP with the
            // pressure unit appended directly.
            if (FormDL4c.JointReport.FusionTypeAndSpecCode == (int)FormDL4c.FusionType.BUTTFUSION_PLANER_ISO_20MM)
			{
                rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(160) + ": " + FormDL4c.JointReport.strFuseIFP + FormDL4c.JointReport.strPressureUnit + "\r\n";
			}
		}
		/// <summary>
		/// Writes the sidewall pressure item. When SidewallEnterForceFromLabel is 1, it writes
		/// label 138 and three "label: IFP" rows. Otherwise it writes label 91 with a header row
		/// and three rows of IFP plus recommended pressure. Either way it uses one item number.
		/// </summary>
		private void BuildSidewallreport()
		{
			if (FormDL4c.JointReport.SidewallEnterForceFromLabel == 1)
			{
				rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(138) + " (" + FormDL4c.JointReport.strPressureUnit + "): " + "\r\n";
	
				// Adds a blank line between the item title and its rows.
				rText += "\r\n";

                rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(162) + ": " + FormDL4c.JointReport.strBeadIFP + "\r\n";
                rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(163) + ": " + FormDL4c.JointReport.strSoakIFP + "\r\n";
                rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(165) + ": " + FormDL4c.JointReport.strFuseIFP + "\r\n";
			}
			else
			{
				rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(91) + " (" + FormDL4c.JointReport.strPressureUnit + "): " + "\r\n";

				// Column header row. Spanish gets one more tab before the header label.
				rText += strPressureValueIndentation + "\t" + (FormDL4c.strDisplayLanguage == "Español" ? "\t" : "") + FormDL4c.GetDisplayText(93) + "\t" + FormDL4c.JointReport.strPressureUnit + "\r\n";
                rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(162) + strPressureValueIndentation + FormDL4c.JointReport.strBeadIFP + "\t" + FormDL4c.JointReport.strRecBeadPressure + "\r\n";
                rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(163) + strPressureValueIndentation + (FormDL4c.strDisplayLanguage == "Español" ? "\t" : "") + FormDL4c.JointReport.strSoakIFP + "\t" + FormDL4c.JointReport.strRecSoakPressure + "\r\n";
                rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(165) + strPressureValueIndentation + FormDL4c.JointReport.strFuseIFP + "\t" + FormDL4c.JointReport.strRecFusePressure + "\r\n";
			}
		}

		/// <summary>
		/// Writes the custom procedure or preset table. Bead and soak rows always appear. Fuse and
		/// cool rows appear only when their recommended pressure is not "-----". Each row shows the
		/// IFP value, then the recommended pressure.
		/// </summary>
		private void BuildButtOtherReport()
		{
			// Listing: "RECOMMENDED PRESSURES:" - long spacing between words:  (Ex. "Pressure", "7 Bead", "Recommended Pressure")
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(91) + " (" + FormDL4c.JointReport.strPressureUnit + "): " + "\r\n";

			// Listing:	"Pressure					Recommended Pressure,
			rText += strPressureValueIndentation + strPressureValueIndentation + (FormDL4c.strDisplayLanguage == "Español" ? "\t" : "") + FormDL4c.GetDisplayText(93)+ "\t" + FormDL4c.JointReport.strPressureUnit + "\r\n";

			// Listing:		"Bead Up 					50.0"
            rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(162) + strPressureValueIndentation + FormDL4c.JointReport.strBeadIFP + "\t" + FormDL4c.JointReport.strRecBeadPressure + "\r\n";
			
			// Listing:		"7 Soak     				50.0"
            rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(163) + (FormDL4c.strDisplayLanguage == "Español" ? "\t" : "") + strPressureValueIndentation + FormDL4c.JointReport.strSoakIFP + "\t" + FormDL4c.JointReport.strRecSoakPressure + "\r\n";

			// Listing:		"7 Fusion    				50.0"
			if (FormDL4c.JointReport.strRecFusePressure != "-----")
			{
                // The label gets an extra tab in every language except Russian and Portuguese.
                rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(42) + strPressureValueIndentation + (FormDL4c.strDisplayLanguage != "Русский" && FormDL4c.strDisplayLanguage != "Português" ? "\t" : "") + FormDL4c.JointReport.strFuseIFP + "\t" + FormDL4c.JointReport.strRecFusePressure + "\r\n";
			}

			// Listing:		"7 Cool     				50.0"
			if (FormDL4c.JointReport.strRecCoolPressure != "-----")
			{
                rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(43) + strPressureValueIndentation + (FormDL4c.strDisplayLanguage != "Русский" && FormDL4c.strDisplayLanguage != "Português" ? "\t" : "") + FormDL4c.JointReport.strCoolIFP + "\t" + FormDL4c.JointReport.strRecCoolPressure + "\r\n";
			}
		}

		/// <summary>
		/// Writes the UGSI layout. The item title carries no unit; the unit sits on the header line
		/// instead. Rows list only recommended pressures: label 167 with the soak pressure, 166
		/// with the bead pressure, and 165 with the fuse pressure. The open/close time then follows
		/// as its own numbered item, so this layout uses two item numbers.
		/// </summary>
		private void BuildButtUGSIReport()
		{
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(91) + ":" + "\r\n";

			// Listing:	"Pressure
			rText += strPressureValueIndentation + strPressureValueIndentation + (FormDL4c.strDisplayLanguage == "Español" ? "\t" : "") + FormDL4c.JointReport.strPressureUnit + "\r\n";

			// Listing:		"Push Up 						50.0"
			if (FormDL4c.JointReport.bDL4mUGSIreport)
            {
                // This method is private and is called only when bDL4mUGSIreport is true, so this
                // row is always written. Russian uses a single space instead of the tab.
                rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(167) + (FormDL4c.strDisplayLanguage == "Русский" ? " " : strPressureValueIndentation) + FormDL4c.JointReport.strRecSoakPressure + "\r\n";
			}
			
			// Listing:		"Heat Soak    					50.0"
            rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(166) + strPressureValueIndentation + FormDL4c.JointReport.strRecBeadPressure + "\r\n";

			// Listing:		"Heat Fusion    				50.0"
            rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(165) + strPressureValueIndentation + FormDL4c.JointReport.strRecFusePressure + "\r\n";
			
			// Listing:		RECOMMENDED OPEN/CLOSE PROCEDURE TIME: xx
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(75) + " " + FormDL4c.JointReport.strRecOpenCloseTime + "\r\n";
		}

		/// <summary>
		/// Writes the dual containment table. It has the same row structure as the custom procedure
		/// table, but the padding is placed in the label strings.
		/// </summary>
		private void BuildDualContainmentReport()
		{
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(91) + " (" + FormDL4c.JointReport.strPressureUnit + "): " + "\r\n";

			// Listing:	"Pressure					Recommended Pressure,
            rText += strPressureLabelIndentation + strPressureValueIndentation + "\t" + (FormDL4c.strDisplayLanguage == "Español" ? "\t" : "") + FormDL4c.GetDisplayText(93)+ "\t" + FormDL4c.JointReport.strPressureUnit + "\r\n";

			// Listing:		"Bead Up 					50.0"
            rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(162) + strPressureValueIndentation + FormDL4c.JointReport.strBeadIFP + "\t" + FormDL4c.JointReport.strRecBeadPressure + "\r\n";
			
			// Listing:		"Soak     				50.0"
            rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(163) + (FormDL4c.strDisplayLanguage == "Español" ? "\t" : "") + strPressureValueIndentation + FormDL4c.JointReport.strSoakIFP + "\t" + FormDL4c.JointReport.strRecSoakPressure + "\r\n";

			// Listing:		"Fusion    				50.0"
			string strLabel;
            strLabel = FormDL4c.GetDisplayText(42);
			// The fusion label gets a trailing tab unless the language is Russian or Portuguese.
			if (FormDL4c.strDisplayLanguage != "Русский" && FormDL4c.strDisplayLanguage != "Português")
				strLabel += "\t";

            if (FormDL4c.JointReport.strRecFusePressure != "-----")
            {
                rText += strPressureLabelIndentation + strLabel + strPressureValueIndentation + FormDL4c.JointReport.strFuseIFP + "\t" + FormDL4c.JointReport.strRecFusePressure + "\r\n";
            }

			// Listing:		"Cool     				50.0"
            strLabel = FormDL4c.GetDisplayText(43);
            // The cool label gets a trailing tab only for Spanish, English and Simplified Chinese.
            // Every other language gets none.
            if (FormDL4c.strDisplayLanguage == "Español" || FormDL4c.strDisplayLanguage == "English" || FormDL4c.strDisplayLanguage == "简体中文")
				strLabel += "\t";

			if (FormDL4c.JointReport.strRecCoolPressure != "-----")
			{
                rText += strPressureLabelIndentation + strLabel + strPressureValueIndentation + FormDL4c.JointReport.strCoolIFP + "\t" + FormDL4c.JointReport.strRecCoolPressure + "\r\n";
			}
		}

		/// <summary>
		/// Writes the butt fusion table with three columns: label, recommended pressure, and time.
		/// Rows are bead, soak, an optional heat row (label 164), fuse, cool, an optional heat row
		/// for Teflon, and open/close time. The table occupies a single item number.
		/// </summary>
		private void BuildButtISOreport()
		{
			// Listing: "RECOMMENDED PRESSURES:" - long spacing between words:  (Ex. "Pressure", "7 Bead", "Recommended Pressure")
			string strLabel = FormDL4c.GetDisplayText(91) + " (" + FormDL4c.JointReport.strPressureUnit + ") " + FormDL4c.GetDisplayText(114) + ":" + "\r\n";
			rText += (ItemNum++) + ". " + strLabel;
			
			// Listing:	"Pressure					Recommended Pressure,		time"
            rText += strPressureLabelIndentation + strPressureValueIndentation + "\t" + (FormDL4c.strDisplayLanguage == "Español" ? "\t" : "") + FormDL4c.JointReport.strPressureUnit + "\r\n";

			// The third column of the bead row is normally the bead time. ISO 20 mm leaves it
			// blank, and the Teflon planer type shows the fixed text "1.0mm".
			string strtime3 = FormDL4c.JointReport.strRecBeadTime;
			if (FormDL4c.JointReport.FusionTypeAndSpecCode == (int)FormDL4c.FusionType.BUTTFUSION_PLANER_ISO_20MM)
			{
				strtime3 = "";
			}
			else if (FormDL4c.JointReport.FusionTypeAndSpecCode == (int)FormDL4c.FusionType.BUTTFUSION_PLANER_TEFLON)
			{
				strtime3 = "1.0mm";
			}

			// Listing:		"Bead Up 					50.0							3"
            rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(162) + strPressureValueIndentation + FormDL4c.JointReport.strRecBeadPressure + "\t" + strtime3 + "\r\n";
			
			// Listing:		"Soak     				50.0							9"
            rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(163) + strPressureValueIndentation + (FormDL4c.strDisplayLanguage == "Español" ? "\t" : "") + FormDL4c.JointReport.strRecSoakPressure + "\t" + FormDL4c.JointReport.strRecSoakTime + "\r\n";

			// Listing:		"Heat Up    			50.0							1"
			
			if (FormDL4c.JointReport.FusionTypeAndSpecCode == (int)FormDL4c.FusionType.BUTTFUSION_PLANER_ISO_20MM)
			{
                // For ISO 20 mm, the bead time moves to this row placed before fuse, which has no
                // pressure value.
                rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(164) + strPressureValueIndentation + (FormDL4c.strDisplayLanguage == "Español" ? "\t" : "    ") + "\t" + FormDL4c.JointReport.strRecBeadTime + "\r\n";
			}

            strLabel = FormDL4c.GetDisplayText(42);
            if (FormDL4c.strDisplayLanguage != "Русский" && FormDL4c.strDisplayLanguage != "Português")
			{
				strLabel += "\t";
			}

			// Listing:		"Heat Fuse    					50.0"
			if (FormDL4c.JointReport.strRecFusePressure != "-----")
			{
                // When the cool row is absent ("-----"), the fuse row uses label 165 instead of
                // label 42 with its tab. For example, fuse "50" with cool "-----" prints label
                // 165, then 50 and the fuse time.
                rText += strPressureLabelIndentation + (FormDL4c.JointReport.strRecCoolPressure != "-----" ? strLabel : FormDL4c.GetDisplayText(165)) + strPressureValueIndentation + FormDL4c.JointReport.strRecFusePressure + "\t" + FormDL4c.JointReport.strRecFuseTime + "\r\n";
			}

			// Listing:		"Cool     				50.0"
            strLabel = FormDL4c.GetDisplayText(43);
            if (FormDL4c.strDisplayLanguage == "Español" || FormDL4c.strDisplayLanguage == "English" || FormDL4c.strDisplayLanguage == "简体中文")
			{
				strLabel += "\t";
			}

			if (FormDL4c.JointReport.strRecCoolPressure != "-----")
			{
                // Mirror of the fuse rule: when there is no fuse row, the cool row takes label 165
                // instead.
                rText += strPressureLabelIndentation + (FormDL4c.JointReport.strRecFusePressure != "-----" ? strLabel : FormDL4c.GetDisplayText(165)) + strPressureValueIndentation + FormDL4c.JointReport.strRecCoolPressure + "\t" + FormDL4c.JointReport.strRecCoolTime + "\r\n";
			}

			// Listing:		"Heat Adjust"
			if (FormDL4c.JointReport.FusionTypeAndSpecCode == (int)FormDL4c.FusionType.BUTTFUSION_PLANER_TEFLON)
			{
                // For Teflon, the bead time appears in a label 164 row after the cool row instead
                // of before it.
                rText += strPressureLabelIndentation + FormDL4c.GetDisplayText(164) + strPressureValueIndentation + (FormDL4c.strDisplayLanguage == "Español" ? "\t" : "    ") + "\t" + FormDL4c.JointReport.strRecBeadTime + "\r\n";
			}

			// Listing:		RECOMMENDED OPEN/CLOSE PROCEDURE TIME: xx
            strLabel = FormDL4c.GetDisplayText(75);
			// Drops the last character. This assumes label 75 is not empty, since Remove with
			// index -1 throws ArgumentOutOfRangeException.
			strLabel = strLabel.Remove(strLabel.Length - 1); // remove ":" because of reduced indentation
            rText += strPressureLabelIndentation + strLabel + strPressureValueIndentation + "\t" + (FormDL4c.strDisplayLanguage == "Español" ? "\t" : "") + FormDL4c.JointReport.strRecOpenCloseTime + "\r\n";
		}
		
		/// <summary>
		/// Page 3 always adds five items (serial numbers, versions and the calibration date), plus
		/// a sixth only when GPS data is logged. Because of that, the number given to the later
		/// notes item varies.
		/// </summary>
		private void BuildReportPage3()
		{
			// Append the data for page 3:
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(95) + FormDL4c.JointReport.strReconSerialNum + "\r\n";
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(96) + FormDL4c.JointReport.strSoftwareProductName + " " + FormDL4c.JointReport.strSoftwareVersion + "\r\n";
			// (char)174 is the registered sign, placed after the fixed product label.
			rText += (ItemNum++) + ". " + "DataLogger" + (char)174 + ": " + FormDL4c.JointReport.strDL4serialNum + "\r\n";
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(97) + FormDL4c.JointReport.strDL4fmVersion + "\r\n";
			rText += (ItemNum++) + ". " + FormDL4c.GetDisplayText(98) + FormDL4c.JointReport.strCalibrationDate + "\r\n";

			// GPS text is added as its own item only when it is non-empty. An empty string adds
			// nothing and does not consume an item number.
			if (FormDL4c.JointReport.strLoggedGPSdata.Length > 0)
			{
				rText += (ItemNum++) + ". " + FormDL4c.JointReport.strLoggedGPSdata + "\r\n";
			}
		}
	}
}
