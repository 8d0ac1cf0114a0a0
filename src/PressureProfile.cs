/*
 * Draws a pressure-versus-time chart of the samples in FormDL4c.JointReport onto a caller-supplied
 * Graphics surface, as a summary, front-end or open/close view. SetupFrontEndPoint smooths the
 * shared pressure list in place and then stores the front-end time and a plot start index; until
 * it runs FrontEndTime stays 0, and the views and spec bands fall back to their no-front-end
 * layouts. DrawPressureProfile is the drawing entry point: it lays out the plot rectangle,
 * GetPlotParameters fixes axis ranges and grid steps in instance fields, and PlotRanges, PlotGrids
 * and PlotData then draw in that order, so the bands sit beneath the grid and the trace. All times
 * are milliseconds and all stored pressures are psi.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace DL4c
{
    /// <summary>
    /// Holds per-chart axis state between the parameter step and the drawing steps; the helpers
    /// read the Graphics field, so they only work inside a DrawPressureProfile call.
    /// </summary>
    class PressureProfile
    {
        /// <summary>
        /// Pressure steps smaller than this, in psi, count as a small wobble in FilterPressureData.
        /// </summary>
        private const int CUT_OFF_PSI = 5;

        /// <summary>
        /// Time constants are milliseconds, so every grid step and offset below is in ms.
        /// </summary>
        private const int _SECONDS = 1000;
        private const int _MINUTES = _SECONDS * 60;
        private const int _HOURS = _MINUTES * 60;

        /// <summary>
        /// The open/close view runs from 30 s before the front-end time to 5 s after it;
        /// SetupFrontEndPoint uses the start offset to pick the first sample to plot.
        /// </summary>
        private const int FrontEndStartOffset = 30000;
        private const int FrontEndStopOffset = 5000;


        // for analysis screen
        public bool bAnalyzer = false;
        /// <summary>
        /// These are 1-based sample indices: the code reads aListTimeMS[point - 1] for each.
        /// </summary>
        public int AnalyzerLeftPoint, AnalyzerRightPoint;

        /// <summary>
        /// Set on each DrawPressureProfile call and read by every plotting helper.
        /// </summary>
        private ePlotType graphType;

	    /// <summary>
	    /// Front-end time in ms, with 0 meaning none found; the index is the first sample PlotData
	    /// draws in the open/close view.
	    /// </summary>
	    private int FrontEndTime;
	    private int FrontEndPlotStartInx;

	    /// <summary>
	    /// Visible time window and grid step in ms, all set by GetPlotParameters; TimeToXcoord maps
	    /// the window onto the rectangle width.
	    /// </summary>
	    private int m_nTimeMin;
	    private int m_nTimeMax;
	    private int m_nTimeGridSize;

	    /// <summary>
	    /// m_npsiMax is the rounded axis top in psi, m_nPressMax the same top in the display unit,
	    /// and m_dPressFact the psi per display unit that links them.
	    /// </summary>
	    private int m_npsiMax;
	    private int m_nPressMax;
	    private int m_nPressGridSize;
	    private float m_dPressFact;

	    private Graphics g;
        /// <summary>
        /// Candidate grid steps in ascending order, used as ms for the time axis and as display
        /// units for the pressure axis; GetGridSizeInx's backward search depends on the ascending
        /// order.
        /// </summary>
        private int[] GridSizeArray = { 1, 2, 5, 10, 20, 50, 100, 200, 500,
											    1 * _SECONDS, 2 * _SECONDS, 5 * _SECONDS, 10 * _SECONDS,
												20 * _SECONDS, 30 * _SECONDS, 50 * _SECONDS, 1 * _MINUTES,
												2 * _MINUTES, 3 * _MINUTES, 5 * _MINUTES, 10 * _MINUTES,
												20 * _MINUTES, 30 * _MINUTES, 1 * _HOURS, 2 * _HOURS,
												3 * _HOURS, 5 * _HOURS};



	    /// <summary>
	    /// Flattens short zigzags in place: for samples i and i+1 within 1400 ms whose difference
	    /// and whose outer neighbours' (i-1, i+2) difference are both under CUT_OFF_PSI, and whose
	    /// four-sample run both rises and falls somewhere, i and i+1 take the value at i-1.
	    /// Example: 100,102,99,101 has step 3, outer gap 1, a rise and a fall, so it becomes
	    /// 100,100,100,101.
	    /// </summary>
	    private void FilterPressureData()
	    {
            // The loop reads i-1 through i+2, so very short logs are left as they are.
            if (FormDL4c.JointReport.aListPressurePSI.Count < 5)
                return;

		    Cursor.Current = Cursors.WaitCursor;
		    
            // seems like form isn't repainted before heavy processing starts
		    Thread.Sleep(50);
		    
            try
		    {
                int TimeDiff;

			    int PressureDiff;

                // i stops at Count-4, so i+2 never passes the second-last sample; later windows
                // see values already rewritten by earlier ones.
                for (int i = 1; i < FormDL4c.JointReport.aListPressurePSI.Count - 3; i++)
			    {
                    // The difference is negative for increasing times, so Math.Abs is taken;
                    // samples more than 1400 ms apart are never smoothed.
                    TimeDiff = (int)FormDL4c.JointReport.aListTimeMS[i] - (int)FormDL4c.JointReport.aListTimeMS[i + 1];

       
                    if (Math.Abs(TimeDiff) <= 1400)
				    {
                        PressureDiff = (short)FormDL4c.JointReport.aListPressurePSI[i] - (short)FormDL4c.JointReport.aListPressurePSI[i + 1];

					    if (Math.Abs(PressureDiff) < CUT_OFF_PSI)
					    {
                            PressureDiff = (short)FormDL4c.JointReport.aListPressurePSI[i - 1] - (short)FormDL4c.JointReport.aListPressurePSI[i + 2];
                            
                            if (Math.Abs(PressureDiff) < CUT_OFF_PSI)
						    {
                                // The run must contain at least one rise and at least one fall, so
                                // a steady climb or drop is left unchanged.
                                if ((short)FormDL4c.JointReport.aListPressurePSI[i - 1] < (short)FormDL4c.JointReport.aListPressurePSI[i]
                                      || (short)FormDL4c.JointReport.aListPressurePSI[i] < (short)FormDL4c.JointReport.aListPressurePSI[i + 1]
                                      || (short)FormDL4c.JointReport.aListPressurePSI[i + 1] < (short)FormDL4c.JointReport.aListPressurePSI[i + 2])
						        {
                                    if ((short)FormDL4c.JointReport.aListPressurePSI[i - 1] > (short)FormDL4c.JointReport.aListPressurePSI[i]
                                      || (short)FormDL4c.JointReport.aListPressurePSI[i] > (short)FormDL4c.JointReport.aListPressurePSI[i + 1]
                                      || (short)FormDL4c.JointReport.aListPressurePSI[i + 1] > (short)FormDL4c.JointReport.aListPressurePSI[i + 2])
                                    {
                                        // Writes back into the shared list, so SetupFrontEndPoint
                                        // and every later plot see the smoothed values.
                                        FormDL4c.JointReport.aListPressurePSI[i] = FormDL4c.JointReport.aListPressurePSI[i - 1];
                                        FormDL4c.JointReport.aListPressurePSI[i + 1] = FormDL4c.JointReport.aListPressurePSI[i - 1];
                                    }
						        }
						    }
					    }
				    }
                }
		    }
		    catch (Exception e)
		    {
			    // Any exception shows its message and restores the cursor; samples already changed
			    // stay changed.
			    MessageBox.Show(e.Message, "Filter Data Error");
			    Cursor.Current = Cursors.Default;
			    return;
		    }

		    Cursor.Current = Cursors.Default;
	    }

	    /// <summary>
	    /// Searches backwards from the second-last sample for the latest qualifying rise. A step
	    /// above 2 psi at j qualifies when walking back from j-1 finds, within 2000 ms, a sample at
	    /// least PressureThreshold below p[j] with no sample above p[j] and no dip into it from the
	    /// sample before, and when time[j] is earlier than both SearchPercent and 90 percent of the
	    /// last time. FrontEndTime becomes time[j], or both results become 0 if nothing qualifies.
	    /// </summary>
	    public void SetupFrontEndPoint()
	    {
		    FilterPressureData();   // The log is filtered before the heater-removal point is searched.

		    try
		    {
			    int TimeToSearch;
			    int j = 0;

			    // Threshold is 10 percent of the report's peak with a floor of 3 psi: a 250 psi
			    // peak gives 25, a 20 psi peak gives 2, raised to 3.
			    int PressureThreshold = FormDL4c.JointReport.MaxPressurePSI * 10 / 100;
			    if (PressureThreshold < 3)
				    PressureThreshold = 3;

                // A positive form-level value overrides the computed one; otherwise the computed
                // value is stored there, so later calls reuse the first result.
                if (FormDL4c.PressureThreshold > 0)
                    PressureThreshold = FormDL4c.PressureThreshold;
                else
                    FormDL4c.PressureThreshold = PressureThreshold;

                int TotalCount = FormDL4c.JointReport.aListTimeMS.Count;
			    // With two or fewer samples j stays 0 and no front end is set.
			    if (TotalCount > 2)
			    {
                    int LastTime = (int)FormDL4c.JointReport.aListTimeMS[TotalCount - 1];
                    // Example: last time 600000 ms and SearchPercent 80 give 480000; a candidate
                    // must also be before 540000, the 90 percent limit.
                    TimeToSearch = (LastTime * FormDL4c.SearchPercent) / 100;
				    j = TotalCount - 2;	// start near the end and work backwards

				    for (; j > 0; j--)
				    {
                        if ((((short)FormDL4c.JointReport.aListPressurePSI[j] - (short)FormDL4c.JointReport.aListPressurePSI[j - 1]) > 2))
					    {
						    bool bFoundMinStart = false;
						    
						    for (int k = j - 1; k > 0; k--)
						    {
                                // Stops the backward walk when the gap exceeds 2 s, when an
                                // earlier sample is higher than p[j], or when pressure falls into
                                // sample k from k-1; this break is checked before the threshold,
                                // so such a k never counts as the start.
                                if (((int)FormDL4c.JointReport.aListTimeMS[j] - (int)FormDL4c.JointReport.aListTimeMS[k] > 2000)
                                    || ((short)FormDL4c.JointReport.aListPressurePSI[j] < (short)FormDL4c.JointReport.aListPressurePSI[k])
                                    || (short)FormDL4c.JointReport.aListPressurePSI[k - 1] > (short)FormDL4c.JointReport.aListPressurePSI[k])
							    {
								    break;
							    }
                                else if ((short)FormDL4c.JointReport.aListPressurePSI[j] - (short)FormDL4c.JointReport.aListPressurePSI[k] >= PressureThreshold)
							    {
									    bFoundMinStart = true;
									    break;
							    }
						    }

                            // A rise failing either time limit is skipped and the outer search
                            // keeps moving backwards.
                            if (bFoundMinStart && (int)FormDL4c.JointReport.aListTimeMS[j] < TimeToSearch && ((LastTime * 90) / 100) > (int)FormDL4c.JointReport.aListTimeMS[j])	// v2.80 20 Mar 2015
								    break;		// Found front-end point
					    }
				    }
			    }

			    // j only reaches 0 when the outer loop ran out without a break.
			    if (j == 0)
			    {
				    FrontEndTime = 0;
				    FrontEndPlotStartInx = 0;
			    }
			    else
			    {
				    if (j >= TotalCount)
					    j = TotalCount - 1;

                    FrontEndTime = (int)FormDL4c.JointReport.aListTimeMS[j];
				    int i = j;

				    if (j > 0)
				    {
					    // Walks back to the latest sample at least 30 s before the front end; for
					    // FrontEndTime 120000 that is the first time at or below 90000, or index 0
					    // if none is.
					    for (i = j; i > 0; i--)
					    {
                            if ((int)FormDL4c.JointReport.aListTimeMS[i] <= FrontEndTime - FrontEndStartOffset)
						    {
							    break;
						    }
					    }

					    FrontEndPlotStartInx = i;
				    }
				    else
				    {
					    FrontEndPlotStartInx = j;
				    }
			    }
		    }
		    catch (Exception e)
		    {
			    // Errors are reported and leave FrontEndTime and the start index at their earlier
			    // values.
			    MessageBox.Show(e.Message, "Setup Front-End Point");
		    }
	    }

	    /// <summary>
	    /// Right-aligns the value in five characters; units 1 to 3 divide by their factor and show
	    /// decimals, so 290 psi as unit 1 gives 290 / 14.5 = 20, printed " 20.0". Any other index
	    /// prints whole psi.
	    /// </summary>
	    private static string ConvertPSItoForamttedString(int PSItoConvert, int UnitInx)
        {
            switch (UnitInx)
		    {
			    default:   // PSI			
				    return String.Format("{0,5}", PSItoConvert);

			    case 1:   // Bar
				    return String.Format("{0,5:0.0}", PSItoConvert / 14.5);

			    case 2:   // KPa
				    return String.Format("{0,5:0.0}", PSItoConvert / 14.2);

			    case 3:   // MPa
                    return String.Format("{0,5:0.00}", PSItoConvert / 145.0);

		    }
	    }

	    /// <summary>
	    /// Returns the index of the largest step not above MaxValue / NumGridDivision (integer
	    /// division), or 0 when even the smallest step is larger; 300 over 5 gives 60, so the index
	    /// of 50.
	    /// </summary>
	    private int GetGridSizeInx(int MaxValue, int NumGridDivision)
	    {
		    int GridSizeInx;
		    int GridSize = MaxValue / NumGridDivision;

		    for (GridSizeInx = GridSizeArray.Length - 1; GridSizeInx >= 0; GridSizeInx--)
		    {
			    if (GridSize >= GridSizeArray[GridSizeInx])
				    break;
		    }

		    if (GridSizeInx < 0)
			    GridSizeInx = 0;

		    return GridSizeInx;
	    }

	    /// <summary>
	    /// Splits a millisecond count into H:MM:SS with an optional tenth; 3725400 gives tenth 4, 1
	    /// hour, 2 minutes and 5 seconds, so "1:02:05.4". Hours are not padded.
	    /// </summary>
	    public string TimeCntToHrMnSecSub(int nTimeCount, bool bSubSeconds)
	    {
		    int nTenth = ((nTimeCount % _SECONDS) * 10) / _SECONDS;
		    int Hours = (nTimeCount / _SECONDS) / 60 / 60;
		    int Minutes = (nTimeCount / _SECONDS) / 60 - (Hours * 60);
		    // Clamps keep a negative count from printing negative minutes or seconds.
		    if (Minutes < 0)
			    Minutes = 0;

		    int Seconds = (nTimeCount / _SECONDS) - (Minutes * 60) - (Hours * 60 * 60);
		    if (Seconds < 0)
			    Seconds = 0;

		    string str = Hours + ":" + Minutes.ToString("D2") + ":" + Seconds.ToString("D2");
		    if (bSubSeconds)
			    str += "." + nTenth;

		    return str;
	    }
 
	    /// <summary>
	    /// Sets the time window and step for the current view, then the pressure top and step;
	    /// TimeToXcoord, psiToYcoord and the range widths all divide by these fields.
	    /// </summary>
	    private void GetPlotParameters()
	    {
		    int TimeMax;

		    m_nTimeMin = m_nTimeMax = 0;
		    // With no samples the window stays 0 to 0 and the pressure fields keep their previous
		    // values; PlotData then draws nothing because the max is below 2.
		    if (FormDL4c.JointReport.aListTimeMS.Count < 1)
			    return;

            TimeMax = (int)FormDL4c.JointReport.aListTimeMS[FormDL4c.JointReport.aListTimeMS.Count - 1];

		    // When spec bands are shown, the axis stretches to the full spec time so every band
		    // fits.
		    if (FormDL4c.JointReport.bSpecRangesAvailable && FormDL4c.JointReport.bUserShowSpecRanges)
		    {
			    int rt = (FormDL4c.JointReport.TotalSpecTimeInSeconds * _SECONDS);
			    if (TimeMax < rt)
				    TimeMax = rt;
		    }

		    switch (graphType)
		    {
			    case ePlotType.eFrontEnd:
				    // Front-end view: from 0 to 10 s past the front end, capped at the data end.
				    m_nTimeMax = FrontEndTime + 10000;
				    if (m_nTimeMax > TimeMax)
					    m_nTimeMax = TimeMax;

				    break;

			    case ePlotType.eOpenClose:
				    if (bAnalyzer)
				    {
                        m_nTimeMin = (int)FormDL4c.JointReport.aListTimeMS[AnalyzerLeftPoint - 1];
                        m_nTimeMax = (int)FormDL4c.JointReport.aListTimeMS[AnalyzerRightPoint - 1];
				    }
				    else
				    {
					    m_nTimeMin = FrontEndTime - FrontEndStartOffset;
					    if (m_nTimeMin < 0)
						    m_nTimeMin = 0;

					    m_nTimeMax = FrontEndTime + FrontEndStopOffset;
					    if (m_nTimeMax > TimeMax)
						    m_nTimeMax = TimeMax;
				    }

				    break;

			    case ePlotType.eSummary:
			    default:
				    m_nTimeMax = TimeMax;
				    break;
		    }

		    // A zero max would make the time scale divide by zero in the range-width helper.
		    if (m_nTimeMax == 0)
			    m_nTimeMax = 1;

		    int GridSizeInx, j;
		    if (graphType == ePlotType.eOpenClose && !(bAnalyzer))
		    {
			    m_nTimeGridSize = 10000;	// 10 sec
		    }
		    else
		    {
			    // Picks a step for the span. For example, a 20000 ms span falls in the under-40000
			    // band and gets a 5 s step.
			    int d = m_nTimeMax - m_nTimeMin;

			    if (d < 700)
			    {
				    m_nTimeGridSize = 100;
			    }
			    else if (d < 1500)
			    {
				    m_nTimeGridSize = 200;
			    }
			    else if (d < 3000)
			    {
				    m_nTimeGridSize = 500;
			    }
			    else if (d < 7000)
			    {
				    m_nTimeGridSize = _SECONDS;
			    }
			    else if (d < 14000)
			    {
				    m_nTimeGridSize = 2 * _SECONDS;
			    }
			    else if (d < 40000)
			    {
                    m_nTimeGridSize = 5 * _SECONDS;
			    }
			    else if (d < 70000)
			    {
				    m_nTimeGridSize = 10 * _SECONDS;
			    }
			    else if (d < 130000)
			    {
				    m_nTimeGridSize = 10 * _SECONDS;
			    }
			    else
			    {
				    // Long spans size the step from m_nTimeMax over six divisions; 600000 gives
				    // 100000, the largest step not above that is 60000, and 600000 / 60000 = 10
				    // exceeds 6, so the next step of 120000 is used.
				    j = 6;
				    GridSizeInx = GetGridSizeInx(m_nTimeMax, j);
				    if (GridSizeInx < GridSizeArray.Length - 1)
				    {
					    if ((m_nTimeMax / GridSizeArray[GridSizeInx]) > j)
					    {
						    m_nTimeGridSize = GridSizeArray[GridSizeInx + 1];
					    }
					    else
					    {
						    m_nTimeGridSize = GridSizeArray[GridSizeInx];
					    }
				    }
				    else
				    {
					    m_nTimeGridSize = GridSizeArray[GridSizeInx];
				    }
			    }
		    }



		    // Starts from the logged peak and raises it to the spec fuse and cool maxima when
		    // bands are shown, so the bands stay on the chart.
		    m_npsiMax = FormDL4c.JointReport.MaxPressurePSI;
		    if (FormDL4c.JointReport.bSpecRangesAvailable && (FormDL4c.JointReport.bUserShowSpecRanges))
		    {
			    if (m_npsiMax < FormDL4c.JointReport.MaxCoolPressurePSI)
				    m_npsiMax = FormDL4c.JointReport.MaxCoolPressurePSI;

			    if (m_npsiMax < FormDL4c.JointReport.MaxFusePressurePSI)
				    m_npsiMax = FormDL4c.JointReport.MaxFusePressurePSI;
		    }

		    if (m_npsiMax == 0)
			    m_npsiMax = 1;

		    switch (FormDL4c.JointReport.PressureUnitInx)
		    {
			    default:
				    m_dPressFact = 1.0f;
				    break;

			    case 1:
				    m_dPressFact = 14.5f;
				    break;

			    case 2:
				    m_dPressFact = 14.2f;
				    break;

			    case 3:
				    m_dPressFact = 145.0f;
				    break;
		    }

		    // Converts the top to display units, truncating; the grid is chosen in those units.
		    m_nPressMax = (int)(m_npsiMax / m_dPressFact);

		    int i = m_nPressMax;
		    // Steps up from GetGridSizeInx's pick until at most five divisions fit. Example in
		    // psi: max 230 gives 46, so step 20; 230 / 20 = 11 is too many, step 50 gives 4.
		    GridSizeInx = GetGridSizeInx(m_nPressMax, 5);
		    j = 5;
		    for (; GridSizeInx < GridSizeArray.Length - 1; GridSizeInx++)
		    {
			    if ((m_nPressMax / GridSizeArray[GridSizeInx]) <= j)
				    break;
		    }

		    m_nPressGridSize = GridSizeArray[GridSizeInx];

		    // The rounded-down multiple never exceeds the max, so the top always moves up one
		    // step: 230 becomes 250, and an exact 200 also becomes 250.
		    i = m_nPressMax / m_nPressGridSize;
		    i *= m_nPressGridSize;

		    if (i <= m_nPressMax)
			    m_nPressMax = i + m_nPressGridSize;


		    // Back to psi so psiToYcoord scales against the rounded top, not the raw peak.
		    m_npsiMax = (int)((double)m_nPressMax * (double)m_dPressFact);

	    }

	    /// <summary>
	    /// Draws vertical time lines with labels under the plot and horizontal pressure lines
	    /// labelled in the display unit, relying on the fields set by GetPlotParameters.
	    /// </summary>
	    private void PlotGrids(RectangleF rectPlot, float bottom)
	    {
		    float x, y;
		    int i;
		    float f, LastX;
		    int j;
		    int PressLimitHeight;
		    string str;

		    // The first label sits centred on the left edge: the window start with tenths in the
		    // open/close view, otherwise zero.
		    if (graphType == ePlotType.eOpenClose)
			    str = TimeCntToHrMnSecSub(m_nTimeMin, true);
		    else
			    str = "0:00:00";

		    Font f1 = new Font("Arial", 8, FontStyle.Bold);
		    SolidBrush br1 = new SolidBrush(Color.Black);
		    Font f2 = new Font("Arial", 8, FontStyle.Bold);

		    SizeF measuredSize;
		    measuredSize = g.MeasureString(str, f1);

		    float MinXlabelPos = rectPlot.Left - (measuredSize.Width / 2);
		    float MinXlabelPosRight = MinXlabelPos + measuredSize.Width;
		    g.DrawString(str, f2, br1, MinXlabelPos, rectPlot.Bottom);

		    LastX = MinXlabelPosRight;


		    string strFmt = "";

		    j = 1;
		    // Lines are placed at whole steps from m_nTimeMin, excluding both edges.
		    for (i = m_nTimeGridSize; i < (m_nTimeMax - m_nTimeMin); i += m_nTimeGridSize)
		    {
			    x = TimeToXcoord(i + m_nTimeMin, rectPlot);
			    g.DrawLine(Pens.LightGray, x, rectPlot.Top, x, rectPlot.Bottom);

			    // Open/close labels show absolute time with tenths; other views show elapsed whole
			    // seconds from the window start.
			    if (graphType == ePlotType.eOpenClose)
				    strFmt = TimeCntToHrMnSecSub(i + m_nTimeMin, true);
			    else
				    strFmt = TimeCntToHrMnSecSub(i, false);

			    SizeF t1;
			    t1 = g.MeasureString(strFmt, f1);

			    f = (int)(t1.Width);
			    x -= ((f / 2) - 1);
			    // A label is skipped if it would overlap the first label or end more than 20 px
			    // past the clip bounds.
			    if (x >= MinXlabelPosRight)
			    {
				    if ((x + f) <= g.ClipBounds.Right + 20)
				    {
					    g.DrawString(strFmt, f2, br1, x, rectPlot.Bottom);
					    LastX += (x + f);
				    }
			    }
			    j++;
		    }

		    // j is in display units; multiplying by m_dPressFact returns psi for psiToYcoord, so
		    // for unit 1 a 5-unit line sits at 72.5 psi.
		    for (j = m_nPressGridSize; j < m_nPressMax; j += m_nPressGridSize)
		    {
			    f = j * m_dPressFact;
			    y = psiToYcoord(f, rectPlot, bottom);
			    g.DrawLine(Pens.LightGray, rectPlot.Left, y, rectPlot.Right, y);

			    strFmt = String.Format("{0}", j);

			    SizeF t1;
			    t1 = g.MeasureString(strFmt, f1);

			    f = (int)(t1.Width);
			    PressLimitHeight = (int)(g.MeasureString(strFmt, f1).Height);
			    x = rectPlot.Left - f - 3;
			    // Labels are centred on their line and drawn only within half a label height of
			    // the rectangle.
			    y -= (PressLimitHeight / 2);
			    if (y >= (int)(rectPlot.Top - (PressLimitHeight / 2)))
			    {
				    if (y <= (int)(rectPlot.Bottom + (PressLimitHeight / 2)))
				    {
					    g.DrawString(strFmt, f1, br1, x, y);
				    }
			    }
		    }
	    }

        /// <summary>
        /// Linear map with 0 psi on the rectangle's bottom edge and m_npsiMax on its top, clamped
        /// between the top and the caller's bottom; when that bottom lies below the rectangle,
        /// negative pressures land below the axis, which PlotData colours red.
        /// </summary>
        private float psiToYcoord(float psiPress, RectangleF rectPlot, float bottom)
	    {
		    float rectHeight;

		    rectHeight = rectPlot.Bottom - rectPlot.Top;

		    float ret = rectPlot.Bottom - ((psiPress * rectHeight) / m_npsiMax);
		    if (ret >= bottom)
			    ret = bottom;

		    if (ret < rectPlot.Top)
			    ret = rectPlot.Top;

		    return ret;
	    }

	    /// <summary>
	    /// Linear map of the window onto the width; times outside the window fall outside the
	    /// rectangle and PlotData clips them. Example: window 90000 to 125000, width 700, left 40,
	    /// time 120000 gives 600 + 40 = 640.
	    /// </summary>
	    private float TimeToXcoord(int Time, RectangleF rectPlot)
	    {
		    float rectWidth, temp;

		    rectWidth = rectPlot.Right - rectPlot.Left;
		    Time -= m_nTimeMin;

		    if (m_nTimeMax == m_nTimeMin)
			    return 0;

		    temp = (Time * rectWidth) / (m_nTimeMax - m_nTimeMin);
		    temp += rectPlot.Left;

		    return (temp);
	    }

	    /// <summary>
	    /// Joins consecutive samples with 2 px segments, clipped at the sides, then adds analyzer
	    /// markers and a front-end tick.
	    /// </summary>
	    private void PlotData(RectangleF rectPlot, float bottom)
	    {
		    int counter = 1;
		    float X1, Y1, X2, Y2;		//pixels

		    if (m_nTimeMax < 2)
			    return;


		    if (graphType == ePlotType.eOpenClose && !(bAnalyzer))
		    {
			    // The open/close view draws nothing for windows under 20 s and begins at
			    // FrontEndPlotStartInx; counter is kept at least 1 because each segment reads
			    // counter - 1.
			    if ((m_nTimeMax - m_nTimeMin) < 20000)
				    return;

			    counter = FrontEndPlotStartInx;
			    if (counter < 1)
				    counter = 1;
		    }
            else
                counter = 1;

            for (; counter < FormDL4c.JointReport.aListPressurePSI.Count; counter++)
		    {
                X1 = TimeToXcoord((int)FormDL4c.JointReport.aListTimeMS[counter - 1], rectPlot);
			    Y1 = psiToYcoord((short)FormDL4c.JointReport.aListPressurePSI[counter - 1], rectPlot, bottom);

                X2 = TimeToXcoord((int)FormDL4c.JointReport.aListTimeMS[counter], rectPlot);
                Y2 = psiToYcoord((short)FormDL4c.JointReport.aListPressurePSI[counter], rectPlot, bottom);

			    Pen p1 = null;
                // A segment with both ends below the zero line is red; its ends are then pinned to
                // the rectangle bottom.
                if (Y1 > rectPlot.Bottom && Y2 > rectPlot.Bottom)
				    p1 = new Pen(Color.Red, 2);
			    else
				    p1 = new Pen(Color.Blue, 2);

			    if (Y1 >= rectPlot.Bottom)
				    Y1 = rectPlot.Bottom;

			    if (Y2 >= rectPlot.Bottom)
				    Y2 = rectPlot.Bottom;


                // Segments fully inside are drawn; a segment crossing an edge has only its X
                // pinned to that edge, keeping its own Y, and segments fully outside are skipped.
                if (X1 >= rectPlot.Left && X2 <= rectPlot.Right)
			    {
				    g.DrawLine(p1, X1, Y1, X2, Y2);
			    }
			    else if (X1 < rectPlot.Left)
			    {
				    if (X2 >= rectPlot.Left && X2 <= rectPlot.Right)
				    {
					    X1 = rectPlot.Left;
					    g.DrawLine(p1, X1, Y1, X2, Y2);
				    }
			    }
			    else if (X2 > rectPlot.Right)
			    {
				    if (X1 >= rectPlot.Left && X1 <= rectPlot.Right)
				    {
					    X2 = rectPlot.Right;
					    g.DrawLine(p1, X1, Y1, X2, Y2);
				    }
			    }
			    p1.Dispose();


			    // Drawing stops once a segment reaches past the right edge; later samples are
			    // taken to lie further right.
			    if (X2 > rectPlot.Right)
				    break;
		    }

		    if (bAnalyzer)
		    {
			    Pen p1 = new Pen(Color.Black, 2);
			    if (graphType == ePlotType.eSummary)
			    {
                    X1 = TimeToXcoord((int)FormDL4c.JointReport.aListTimeMS[AnalyzerLeftPoint - 1], rectPlot);
				    g.DrawLine(p1, X1, rectPlot.Top, X1, rectPlot.Bottom);
                    X1 = TimeToXcoord((int)FormDL4c.JointReport.aListTimeMS[AnalyzerRightPoint - 1], rectPlot);
				    g.DrawLine(p1, X1, rectPlot.Top, X1, rectPlot.Bottom);
			    }
		    }

		    // A short green tick marks the front end, only when it lies strictly inside the plot.
		    if (FrontEndTime != 0)
		    {
			    X1 = TimeToXcoord(FrontEndTime, rectPlot);
			    if (X1 < rectPlot.Right && X1 > rectPlot.Left)
			    {
				    g.DrawLine(new Pen(Color.Green, 2), X1, rectPlot.Top - 4, X1, rectPlot.Top + 4);
			    }
		    }
	    }

	    /// <summary>
	    /// Converts seconds to pixels over the window and trims to the right edge: 60 s on a 700
	    /// px, 350000 ms window gives 120 px.
	    /// </summary>
	    private float GetRangeRectWidth(float StartX, int TimeInSeconds, RectangleF rectPlot)
	    {
		    float rect = (TimeInSeconds * _SECONDS * rectPlot.Width) / (m_nTimeMax - m_nTimeMin);
		    if ((rect + StartX) > rectPlot.Right)
			    rect = rectPlot.Right - StartX;

		    return rect;
	    }

	    private float GetRangeRectHeight(int PressureInPSI, RectangleF rectPlot)
	    {
		    float rect = (PressureInPSI * rectPlot.Height) / m_npsiMax;
		    return rect;
	    }

	    /// <summary>
	    /// Shades spec bands placed backwards and forwards from the front end: bead then soak
	    /// before it, open/close straddling it with half its time before, then fuse and cool after
	    /// it.
	    /// </summary>
	    private void PlotRanges(RectangleF rectPlot, float bottom)
	    {
		    if (!(FormDL4c.JointReport.bUserShowSpecRanges))
			    return;

		    if (!(FormDL4c.JointReport.bSpecRangesAvailable))
			    return;

		    float StartX;
		    float NextX;
		    float RectWidth;
		    float StartY;
		    float RectHeight;

		    int FrontEndTimeMS;
		    // Without a front end, it is estimated as total spec time minus cool and fuse times:
		    // 600, 300 and 60 s give 240000 ms.
		    if (FrontEndTime == 0)
			    FrontEndTimeMS = (FormDL4c.JointReport.TotalSpecTimeInSeconds - FormDL4c.JointReport.MinCoolTimeInSeconds - FormDL4c.JointReport.MinFuseTimeInSeconds) * _SECONDS;
		    else
			    FrontEndTimeMS = FrontEndTime;


		    // The bead band ends where the soak band starts; MaxOpenCloseTimeInSeconds / 2 is
		    // integer division, so 5 s counts as 2.
		    StartX = TimeToXcoord(FrontEndTimeMS - ((FormDL4c.JointReport.MinSoakTimeInSeconds + FormDL4c.JointReport.MinBeadTimeInSeconds + FormDL4c.JointReport.MaxOpenCloseTimeInSeconds / 2) * _SECONDS), rectPlot);
		    if (FormDL4c.JointReport.bDL4mUGSIreport)
			    StartX = TimeToXcoord(0, rectPlot);

		    NextX = TimeToXcoord(FrontEndTimeMS - ((FormDL4c.JointReport.MinSoakTimeInSeconds + FormDL4c.JointReport.MaxOpenCloseTimeInSeconds / 2) * _SECONDS), rectPlot);
		    RectWidth = NextX - StartX;

		    StartY = psiToYcoord(FormDL4c.JointReport.MaxBeadPressurePSI, rectPlot, bottom);
		    RectHeight = GetRangeRectHeight(FormDL4c.JointReport.MaxBeadPressurePSI - FormDL4c.JointReport.MinBeadPressurePSI, rectPlot);


            // If the band would start before time 0, it keeps its full width from the left edge,
            // trimmed at the right; otherwise the part left of the plot is cut off.
            if (FrontEndTimeMS < (FormDL4c.JointReport.MinSoakTimeInSeconds + FormDL4c.JointReport.MinBeadTimeInSeconds) * _SECONDS)
		    {
			    if (StartX < rectPlot.Left)
				    StartX = rectPlot.Left;

			    NextX = StartX + RectWidth;
			    if (NextX > rectPlot.Right)
			    {
				    NextX = rectPlot.Right;
				    RectWidth = NextX - StartX;
			    }
		    }
		    else
		    {
			    if (StartX < rectPlot.Left)
			    {
				    RectWidth += (StartX - rectPlot.Left);
				    StartX = rectPlot.Left;
			    }
		    }

		    if (RectWidth > 0)
			    g.FillRectangle(Brushes.LightSalmon, StartX, StartY, RectWidth, RectHeight);


		    StartX = TimeToXcoord(FrontEndTimeMS - ((FormDL4c.JointReport.MinSoakTimeInSeconds + FormDL4c.JointReport.MaxOpenCloseTimeInSeconds / 2) * _SECONDS), rectPlot);
		    NextX = TimeToXcoord(FrontEndTimeMS - (FormDL4c.JointReport.MaxOpenCloseTimeInSeconds / 2 * _SECONDS), rectPlot);
		    RectWidth = NextX - StartX;

		    StartY = psiToYcoord(FormDL4c.JointReport.MaxSoakPressurePSI, rectPlot, bottom);
		    RectHeight = GetRangeRectHeight(FormDL4c.JointReport.MaxSoakPressurePSI - FormDL4c.JointReport.MinSoakPressurePSI, rectPlot);

		    if (FrontEndTimeMS < FormDL4c.JointReport.MinSoakTimeInSeconds * _SECONDS)
		    {
			    if (StartX < rectPlot.Left)
				    StartX = rectPlot.Left;

			    NextX = StartX + RectWidth;
			    if (NextX > rectPlot.Right)
			    {
				    NextX = rectPlot.Right;
				    RectWidth = NextX - StartX;
			    }
		    }
		    else
		    {
			    if (StartX < rectPlot.Left)
			    {
				    RectWidth += (StartX - rectPlot.Left);
				    StartX = rectPlot.Left;
			    }
		    }

		    if ((RectWidth + StartX) > rectPlot.Right)
			    RectWidth = rectPlot.Right - StartX;

		    if (RectWidth > 0)
			    g.FillRectangle(Brushes.LightGreen, StartX, StartY, RectWidth, RectHeight);


		    // The open/close band runs down from the axis top to the max soak pressure, or to zero
		    // for bDL4mUGSIreport reports, for MaxOpenCloseTimeInSeconds.
		    StartX = TimeToXcoord(FrontEndTimeMS - (FormDL4c.JointReport.MaxOpenCloseTimeInSeconds / 2 * _SECONDS), rectPlot);
		    if (StartX < rectPlot.Left)
			    StartX = rectPlot.Left;

		    RectWidth = GetRangeRectWidth((int)StartX, FormDL4c.JointReport.MaxOpenCloseTimeInSeconds, rectPlot);
		    int RectHeightInPSI = m_npsiMax;
		    StartY = psiToYcoord(RectHeightInPSI, rectPlot, bottom);
		    if (FormDL4c.JointReport.bDL4mUGSIreport)
			    RectHeight = GetRangeRectHeight(RectHeightInPSI, rectPlot);
		    else
			    RectHeight = GetRangeRectHeight(RectHeightInPSI - FormDL4c.JointReport.MaxSoakPressurePSI, rectPlot);
		    if (StartX < rectPlot.Left)
		    {
			    RectWidth = rectPlot.Left - StartX;
			    StartX = rectPlot.Left;
		    }

		    g.FillRectangle(Brushes.LightPink, StartX, StartY, RectWidth, RectHeight);


		    // The fuse band starts at the front end for the minimum fuse time; bDL4mUGSIreport
		    // reports stretch it to the right edge.
		    StartX = TimeToXcoord(FrontEndTimeMS, rectPlot);
		    if (StartX < rectPlot.Left)
			    StartX = rectPlot.Left;

		    RectWidth = GetRangeRectWidth((int)StartX, FormDL4c.JointReport.MinFuseTimeInSeconds, rectPlot);
		    if (FormDL4c.JointReport.bDL4mUGSIreport)
			    RectWidth = rectPlot.Right - StartX;

		    StartY = psiToYcoord(FormDL4c.JointReport.MaxFusePressurePSI, rectPlot, bottom);
		    RectHeight = GetRangeRectHeight(FormDL4c.JointReport.MaxFusePressurePSI - FormDL4c.JointReport.MinFusePressurePSI, rectPlot);

		    if ((RectWidth + StartX) > rectPlot.Right)
			    RectWidth = rectPlot.Right - StartX;

		    g.FillRectangle(Brushes.LightBlue, StartX, StartY, RectWidth, RectHeight);


		    SolidBrush br;
		    // The cool band follows the fuse band and is light blue when the max fuse pressure is
		    // 0, otherwise khaki.
		    if (FormDL4c.JointReport.MaxFusePressurePSI == 0)
			    br = new SolidBrush(Color.LightBlue);
		    else
			    br = new SolidBrush(Color.Khaki);

		    StartX = TimeToXcoord(FrontEndTimeMS + (FormDL4c.JointReport.MinFuseTimeInSeconds * _SECONDS), rectPlot);
		    if (StartX < rectPlot.Left)
			    StartX = rectPlot.Left;

		    RectWidth = GetRangeRectWidth((int)StartX, FormDL4c.JointReport.MinCoolTimeInSeconds, rectPlot);
		    StartY = psiToYcoord(FormDL4c.JointReport.MaxCoolPressurePSI, rectPlot, bottom);
		    RectHeight = GetRangeRectHeight(FormDL4c.JointReport.MaxCoolPressurePSI - FormDL4c.JointReport.MinCoolPressurePSI, rectPlot);

		    if ((RectWidth + StartX) > rectPlot.Right)
			    RectWidth = rectPlot.Right - StartX;

		    g.FillRectangle(br, StartX, StartY, RectWidth, RectHeight);
		    br.Dispose();
	    }

        /// <summary>
        /// Entry point: stores the Graphics for the helpers, reserves a left margin the width of
        /// "999.9" and a top margin of one text line, and removes two and a half text lines of
        /// height for the time labels.
        /// </summary>
        public void DrawPressureProfile(ePlotType GraphType, float left, float top, float width, float height, float bottom, Graphics graphics)
        {
            g = graphics;

		    graphType = GraphType;

		    Font f = new Font("Arial", 8, FontStyle.Bold);
		    SolidBrush br = new SolidBrush(Color.Black);

		    SizeF t;
		    t = g.MeasureString("999.9", f);

		    float PSAxisWid = left + (int)t.Width;
		    float HrAxisHgt = top + (int)t.Height;
		    float PlotWid = width - 4;
		    float PlotHgt = height - (int)(t.Height * 2 + t.Height / 2);

		    RectangleF rectPlot = new RectangleF(PSAxisWid, HrAxisHgt, PlotWid, PlotHgt);
		    g.DrawRectangle(new Pen(Color.LightGray, 2), PSAxisWid, HrAxisHgt, PlotWid, PlotHgt);

            string strUnit = FormDL4c.JointReport.strPressureUnit;
		    SizeF sz;
		    sz = g.MeasureString(strUnit, f);
		    // The pressure unit name is drawn right-aligned against the axis at the top-left
		    // corner.
		    g.DrawString(strUnit, f, br, PSAxisWid - sz.Width, HrAxisHgt);

		    // Parameters must come first because every drawing step scales by them; bands are
		    // drawn before the grid and data so those paint over them.
		    GetPlotParameters();
		    PlotRanges(rectPlot, bottom);
		    PlotGrids(rectPlot, bottom);
		    PlotData(rectPlot, bottom);
		    f.Dispose();
		    br.Dispose();
	    }

    }
}
