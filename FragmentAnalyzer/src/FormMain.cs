using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ClassLib_HW;
using ClassLib_Utilities;
using ClassLib_AutoDataProcessing;
using FragmentAnalyzer.FS10K_Controls;
using System.Diagnostics;
using FragmentAnalyzer.MethodClasses;

namespace FragmentAnalyzer
{
    #region Form
	///<summary>
	/// Fragment Analyzer Form
	///</summary>
	public class FormMain : Form
	{
        private const string CAP_ARRAY_MANUAL_FILENAME = "Chapter 09 - Capillary Array.pdf";
        private ToolStripMenuItem pROSizeToolStripMenuItem;
        private int capArrayCount_PollingInterval = 600;
        private string capArrayReplacementReminder = "";
        private static DateTime ProgramStartTime = DateTime.Now;
        /// <summary>
        /// Seconds since the last user input, held at 0 while a method runs.
        /// </summary>
        private static int instrumentIdleTime = 0;

        /// <summary>
        /// True from btnRun_Click until btnPause_Click.
        /// </summary>
        public bool RunQueue
        {
            get { return runQueue; }
        }

        #region Windows Dll

		[DllImport("user32.dll")]
		static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
		/// <summary>
		/// Layout must match the Win32 struct: two 32-bit fields, with cbSize set to Marshal.SizeOf
		/// before each call.
		/// </summary>
		internal struct LASTINPUTINFO 
		{
			public uint cbSize;
			public uint dwTime;
		}

		#endregion

		#region Constants

		//number of rows to display in sample editor
		private const int TotalRows = 8;
		//screen printing constants
		private const int AUTOMATED_TRAY = 0;

		#endregion //Constants

		#region Private Members

        private int QueueChecked = 0;
        private int qGel1Vol = 0;
        private int qGel2Vol = 0;
        private int qCondVol = 0;
        private int qWasteVol = 0;
        private bool runQueue = false;
        private int selCol;
		/// <summary>
		/// 'A'..'H', or ' ' when no row is selected.
		/// </summary>
		private char selRow = ' ';
		private char editRow = ' ';
		/// <summary>
		/// 1-based tray number, 0 before the first TraySelected; arrays are indexed with curTray -
		/// 1.
		/// </summary>
		private short curTray;
		private short editTray;
        private readonly clsSampleInfo sampInfo = new clsSampleInfo(C_Config.numberOfCaps);
        private readonly string defCondMethodFile;
        private readonly string defSepMethodFile;
        private clsMethod defCondMethod;
        private clsMethodSep defSepMethod;
        private bool wasRunning = false;
        /// <summary>
        /// Set when the stage was moved on purpose, which stops the automatic stow after the queue.
        /// </summary>
        private bool userPositioned = false;
        private bool timerUpdateBusy = false;
		private bool loggedOut = false;
        private readonly string[] TrayNames = new string[C_Config.numSampleTrays];
        private readonly string[] DiluentID = new string[C_Config.numSampleTrays];

        private int trendCurIdx;
		private int trendMax = TimeSpan;
		private FormStatusTrend frmVoltageTrend;
		private double[] voltageYValues;
		private FormStatusTrend frmCurrentTrend;
		private double[] currentYValues;
		private FormStatusTrend frmPressureTrend;
		private double[] pressureYValues;
		private ctrlMethod gbc;
		/// <summary>
		/// Besides setting the trend length, this constant hides System.TimeSpan inside the class,
		/// so the struct has to be written as System.TimeSpan below. At one sample per timerUpdate
		/// tick (1000 ms), 301 samples cover a little over five minutes.
		/// </summary>
		private const int TimeSpan = 301;// time in seconds for trend

		private const string PauseName = "Pause Queue";
        private string hwErrorMsg = "";
        private readonly string hwErrorMsgTitle = "Hardware Error";
        /// <summary>
        /// Limits the hardware error box to one showing.
        /// </summary>
        private bool hwError_Shown = false;
        private bool ignoreScrollAction = false;
        private string databaseLocation;
        /// <summary>
        /// Last time the stage was seen outside positions 49..54.
        /// </summary>
        private DateTime trayOutTime = DateTime.Now;
        private bool NoUserPrompt = false;
        private LASTINPUTINFO LastInputInfo;

		#endregion //Private Members

        #region Initialization

        /// <summary>
        /// Any exception here, including the deliberate one for a missing automation interface,
        /// lands in the catch below. It is shown, and the form still opens with the remaining steps
        /// skipped.
        /// </summary>
        public FormMain()
		{
			try
			{
				InitializeComponent();
				
				using(SysLog syslog = new SysLog()) syslog.UpdateDefaultUserPasswords();

				// set window icon
				Icon = Properties.Resources.fragment_analyzer_controller_software;

				//initialize must happen before operating with I/O board
                databaseLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "SysLog.db3";
				AppInfo.Initialize();

				InitSampleEditor();				
				InitTrendParams();
				ConfigTable.ReadParams();

				//setup user defined sample tray
                ctrlSelectSample1.UseTabTraySelect(C_Config.TrayVisualPrefs);

				linkLoadData.Enabled = C_Config.numberOfCaps == 96;
				linkSaveData.Enabled = false;
				linkResetSampData.Enabled = false;

				//get Report App configuration settings
                clsConfigReport.Instance.ReadSettings();

                // The automation interface drives runs through ctrlRunMethod1, so it needs that
                // reference before any request arrives.
                if (AppInfo.AutomationInterface != null)
                {
                    AppInfo.AutomationInterface.CtrlRunMethod1 = ctrlRunMethod1;
                }
                else
                {
                    if (C_Config.EnableAutomateSerial || C_Config.EnableAutomateTCP)
                    {
                        clsLog.ErrorLog("Automation", "Failed to recognize automation interface");

                        string msg = "Please check that the automation interface is properly set up" + "\n\n" + "If the error persists, contact your support representative.";
                        string titl = "Failed to recognize automation interface";
                        MessageBox.Show(msg, titl, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Caught and shown below; construction stops at this point.
                        throw new Exception("Failed to recognize automation interface");
                    }
                }

				SetFormText();

				if( C_Config.appName == Properties.Resources.FragmentAnalyzerProtein)
				{
					this.Icon = Properties.Resources.ProteoAnalyzer_simplified_16_32;
					this.labLED.Visible = true;
				}
				else
				{
					this.Icon = FragmentAnalyzer.Properties.Resources.fragment_analyzer_controller_software;
				}

                // timerUpdate_Tick re-applies both of these every second, so a change of user
                // takes effect within a tick.
                if (CurrentUser.AccessLevel >= 3) fillCapillariesWDyeToolStripMenuItem.Visible = true;
				eventReportToolStripMenuItem.Enabled = CurrentUser.AccessLevel >= 2 ? true : false;

                // Read-only fields, so they can only be assigned here in the constructor.
                defCondMethodFile = AppInfo.DefConditioningMethod;
                defSepMethodFile = AppInfo.DefSeparationMethod;

				for(int i=0; i < C_Config.numSampleTrays; i++)
				{
					TrayNames[i] = "Tray-" + (i+1);
                    DiluentID[i] = "";
				}

                InitValves();

                //manual events
                initializeManualItems();
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.ToString(), "FormMain");
			}
		}

		/// <summary>
		/// Vent, waste and SwUvLamp are closed only when the pump board is connected, with 50 ms
		/// between the vent and waste commands.
		/// </summary>
		private void InitValves()
		{
			// Initialize the vent valve and waste to closed onload
			if (AppInfo.PumpConnected)
			{
				// Initialize the vent valve and waste to closed onload
				AppInfo.ValveResVent.ValveClose();
                Thread.Sleep(50);
                AppInfo.ValveWaste.ValveClose();
				AppInfo.SwUvLamp.ValveClose();
			}
		}

		private void InitSampleEditor()
		{
			this.dataGridSamples.Rows.Clear();

			for( int rowidx = 0; rowidx < 12; rowidx++ )
			{
				this.dataGridSamples.Rows.Add();
				this.dataGridSamples.Rows[rowidx].Cells[0].Value = "";
				this.dataGridSamples.Rows[rowidx].Cells[1].Value = "";
			}
            UpdateFont();
		}

        private void UpdateFont()
        {
            foreach (DataGridViewColumn col in dataGridSamples.Columns)
            {
                col.DefaultCellStyle.Font = new Font("Roboto", 8.5f, GraphicsUnit.Pixel);
            }
        }

        private void InitTrendParams()
		{
			voltageYValues = new double[TimeSpan];
			currentYValues = new double[TimeSpan];
			pressureYValues = new double[TimeSpan];
			trendCurIdx =0;
			trendMax = TimeSpan;
		}

		/// <summary>
		/// Builds the title from appName each time, so repeated calls do not stack user suffixes.
		/// </summary>
		private void SetFormText()
		{
			string txtInstr;
			txtInstr = C_Config._DeviceName;
			string txt = C_Config.appName + " - "+ txtInstr;
			this.Text = txt;
			LoadUser();
		}

		// Load user name onto title bar
		private void LoadUser()
		{
			this.Text = this.Text + " - User: " + CurrentUser.UserID;
		}

		/// <summary>
		/// Reloads the grid with the 12 columns of one plate row of the current tray. The grid
		/// stays empty when curTray is out of range.
		/// </summary>
		private void GetSampleRow(char row)
		{
			dataGridSamples.Rows.Clear();
			
			if (curTray > 0 && curTray <= C_Config.numSampleTrays)
			{
				for( int idx = 0; idx < 12; idx++ )
				{
	                int capNum = idx + 1;
                    dataGridSamples.Rows.Add();
                    SampRec sr = sampInfo.GetSample(curTray - 1, capNum, row);
                    dataGridSamples.Rows[idx].Cells[0].Value = sr.CapNum;
                    dataGridSamples.Rows[idx].Cells[1].Value = sr.Well;
                    dataGridSamples.Rows[idx].Cells[2].Value = sr.sampID;
				}
			}

			// selCol is 1-based; 0 means no column is selected, and then no cell is selected.
			int colIdx = selCol - 1;

			if (colIdx >= 0 && colIdx < this.dataGridSamples.Rows.Count)
			{
				this.dataGridSamples.Rows[colIdx].Cells[0].Selected = true;
			}

			SetScrollBar();
		}

		/// <summary>
		/// Encodes the selection as (row - 'A') * 12 + column, for example C5 as 2 * 12 + 5 = 29,
		/// giving 1..96 for A1..H12. The flag stays set while Value is assigned.
		/// </summary>
		private void SetScrollBar()
		{
			// With no row selected (the tray vial) the bar keeps its place.
			if (this.selRow < 'A')
				return;
			ignoreScrollAction = true;
			int val = (this.selRow - 'A') * 12 + this.selCol;
			this.vScrollBar1.Value = val;
			ignoreScrollAction = false;
		}

		/// <summary>
		/// loggedOut is set before ShowDialog. Timer ticks keep arriving during the modal loop, and
		/// timerIdle_Tick then polls the login state instead of logging out again.
		/// </summary>
		private void LogMeOut(bool isIdle)
		{
            // Close all running forms
            CloseAllForms();

			Login login = new Login(false, isIdle);
			login.buttonCancel.Enabled = false;
            login.Text = C_Config.appName + " Logged Out";

			if (isIdle)
			{
				new LoginCapHandler(this, login);
			}

			login.WindowState = FormWindowState.Normal;
			Enabled = false;
			loggedOut = true;
			login.ShowDialog();
		}

		/// <summary>
		/// Access levels: above 1 allows user maintenance, archiving and method editing; above 2
		/// shows the advanced configuration; above 3 shows the method editor. It also clears the
		/// logged-out state and re-enables the form.
		/// </summary>
		private void SetAccessLevel()
		{
            bool isSwlDev = CurrentUser.AccessLevel > 1;
            bool isHWDev = CurrentUser.AccessLevel > 3;
            bool isTPM = CurrentUser.AccessLevel > 2;
			userMaintenanceToolStripMenuItem.Enabled = isSwlDev;
			configurationToolStripMenuItem.Enabled = true;
			archivePurgeDatabaseToolStripMenuItem.Enabled = isSwlDev;
			methodEditorToolStripMenuItem.Enabled = isHWDev;
			methodEditorToolStripMenuItem.Visible = isHWDev;
			advanCEConfigToolStripMenuItem.Visible = isTPM;
            string editItemText = "Edit method";
			if (isSwlDev)
			{
				AppInfo.ViewMethodOnly = false;
			}
			else
			{
				AppInfo.ViewMethodOnly = true;
				editItemText = "View method";
			}
			linkEditSep1.Text = editItemText;
			linkCondMethod.Text = editItemText;
			linkEditSep2.Text = editItemText;
			loggedOut = false;
			Enabled = true;
		}

		/// <summary>
		/// Maps plate row 1..8 on tray 1..3 to 25 + (tray - 1) * 8 + (row - 1). For example, tray 2
		/// row 3 gives 35. Any other input returns Last, which callers treat as "no position".
		/// </summary>
		private FS10K_StagePositions GetSampleStagePos(short row, short tray)
		{
			FS10K_StagePositions pos = FS10K_StagePositions.Last;

			if (row >= 1 && row <= TotalRows && tray >= 1 && tray <= 3) 
			{
				pos = (FS10K_StagePositions)(25 + (tray - 1) * TotalRows + (row - 1));
			}

			return pos;
		}
		
		/// <summary>
		/// Plots the buffers, then advances the ring index, which wraps to 0 at trendMax (301).
		/// </summary>
		private void updateTrendParams()
		{
			if (AppInfo.HvConnected)
			{
				if (frmVoltageTrend != null && !frmVoltageTrend.IsDisposed)
				{
					frmVoltageTrend.Plot(voltageYValues, trendCurIdx);
				}

				if (frmCurrentTrend != null && !frmCurrentTrend.IsDisposed)
				{
					frmCurrentTrend.Plot(currentYValues, trendCurIdx);
				}
			}

			if (AppInfo.PressureConnected)
			{
				if (frmPressureTrend != null && !frmPressureTrend.IsDisposed)
				{
					frmPressureTrend.Plot(pressureYValues, trendCurIdx);
				}
			}
			
			trendCurIdx++;
			if (trendCurIdx >= trendMax)
			{
				trendCurIdx = 0;
			}
		}

		private void SetDispCapArray()
		{
			bool showIt = (C_Config.numberOfCaps < 96);
			labSelectRow.Visible = showIt;
			linkRunRow.Visible = showIt;
			linkEditSep1.Visible = showIt;
		}

		/// <summary>
		/// Recomputes the bottle totals from zero for every entry in the queue. Every queue control
		/// is cast to ctrlMethod.
		/// </summary>
		private void calcQSolutions()
		{
			qGel1Vol = 0;
			qGel2Vol = 0;
			qCondVol = 0;
			qWasteVol = 0;

			for( int i = 0; i < this.flowLayoutPanel1.Controls.Count; i++ )
			{				
				ctrlMethod mth = (ctrlMethod)this.flowLayoutPanel1.Controls[i];
				GetMethodVolumes(mth.Method, out int gel1vol, out int gel2vol, out int condvol, out int wastevol);
                qGel1Vol+=gel1vol;
                qGel2Vol+=gel2vol;
                qCondVol+=condvol;
                qWasteVol+=wastevol;
			}
		}

		/// <summary>
		/// Loops until every bottle involved has room for mthdCount runs on top of everything
		/// already queued, or until the user cancels the levels dialog. After OK the levels are
		/// checked again, so the user must correct them or cancel. Returns true only when no check
		/// fails.
		/// </summary>
		private bool CheckSolutions(clsMethod mthd, int mthdCount)
		{
			bool rtv = false;
			bool done = false;
			string msg = "";

            calcQSolutions();

			while (!done)
			{
				bool showForm = false;

				GetMethodVolumes(mthd, out int methodGel1vol, out int methodGel2vol, out int methodCondvol, out int methodWastevol);

                if( methodGel1vol != 0 )
				{
					// The remaining volume must stay at or above the minimum. Example: gel1Vol
					// 100000, 3000 per run, 4 runs and 6000 already queued leave 100000 - 18000 =
					// 82000 to compare with minGel1Vol.
					if ((C_Config.gel1Vol - (methodGel1vol * mthdCount + qGel1Vol)) < C_Config.minGel1Vol)
					{
						//asserting that the solution level for gel IS too low, we need to updated
						showForm = true;
						msg = "Insufficient solution, Gel1";
					}
				}

				if (methodGel2vol != 0)
				{
                    if ((C_Config.gel2Vol - (methodGel2vol * mthdCount + qGel2Vol)) < C_Config.minGel2Vol)
					{
						//asserting that the solution level for gel IS too low, we need to updated
						showForm = true;
						msg = "Insufficient solution, Gel2";
					}
				}

				if (methodCondvol != 0)
				{
                    if ((C_Config.condVol - (methodCondvol * mthdCount + qCondVol)) < C_Config.minCondVol)
					{
						//asserting that the solution level for cond IS too low, we need to updated
						showForm = true;
						msg = "Insufficient solution, Conditioning";
					}
				}

				if (methodWastevol != 0)
				{
                    // Waste is checked the other way round: its level rises with each run, and it
                    // must stay at or below maxWasteVol.
                    if ((C_Config.wasteVol + (methodWastevol * mthdCount) + qWasteVol) > C_Config.maxWasteVol)
					{
						//asserting that the solution level for waste IS to high, need to dump it.
						showForm = true;
						msg = "Waste container needs to be emptied.";
					}
				}

				// When several checks fail, msg keeps the last one, so waste is reported before
				// conditioning, and conditioning before the gels.
				if (showForm)
				{
					using (FormSolutionVol frmSlnVol = new FormSolutionVol())
					{
						MessageBox.Show(msg, C_Config.appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						if (frmSlnVol.ShowDialog() == DialogResult.Cancel)
						{
							//the user decided not to conform to our request, abort the method launch.	
							rtv = false;
							done = true;
						}
					}
				}
				else
				{
					rtv = true;
					done = true;
				}
			} //while (!done)

			return rtv;
		}

		/// <summary>
		/// gets the solution info accross the entire method.
		/// </summary>
		private void GetMethodVolumes(clsMethod mthd, out int gel1, out int gel2, out int cond, out int waste)
		{
			gel1 = 0;
			gel2 = 0;
			cond = 0;
			waste = 0;

			int _resVol = C_Config._RsvVol12;
			int _syringeResVol = 2100;
            int _waterPrimeVolume = 1000;
			// The 96 case has to be tested before "> 24", which would otherwise catch it. 12
			// capillaries keeps the defaults, 13..24 changes only the reservoir volume, and 25 and
			// up switch to the larger syringe and water-prime volumes.
			if (C_Config.numberOfCaps == 96)
			{
				_resVol = C_Config._RsvVolume;
				_syringeResVol = 6000;
				_waterPrimeVolume = 2000;
			}
			else if (C_Config.numberOfCaps > 24)
			{
				_resVol = C_Config._RsvVol48;
				_syringeResVol = 6000;
				_waterPrimeVolume = 2000;
			}
			else if (C_Config.numberOfCaps > 12)
			{
				_resVol = C_Config._RsvVol24;
			}

			int _resPrimeCycleVol = C_Config.srngVolume;

			if (mthd != null && mthd.Tasks != null )
			{
				for (int idx = 0; idx < mthd.Tasks.Count; idx++)
				{
					int vol = 0;
					int solIdx = 0;
					ctrlTaskBase tsk = mthd.Tasks[idx];

					if (tsk.GetType() == typeof(ctrlTaskPrime))
					{
						solIdx = ((ctrlTaskPrime)tsk).Solution;
						// Everything primed goes to waste. For example, 3 cycles with srngVolume
						// 1000 count 3000 against the solution and 3000 against waste.
						vol = ((ctrlTaskPrime)tsk).Cycles  * _resPrimeCycleVol;
						waste += vol;
					}
					else if (tsk.GetType() == typeof(ctrlTaskSyringePump))
					{
						solIdx = ((ctrlTaskSyringePump)tsk).Solution;
						// With SkipEmpty only the syringe volume is drawn and nothing is added to
						// waste. Otherwise the reservoir is refilled as well, and its old contents
						// count as waste.
						if (((ctrlTaskSyringePump)tsk).SkipEmpty)
						{
							vol = _syringeResVol;
						}
						else
						{
                            vol = _resVol + _syringeResVol;
                            waste += _resVol;
						}
						// The water prime is counted both as solution drawn and as waste.
						if (C_Config.dumpToWaste)
						{
							vol += _waterPrimeVolume;
							waste += _waterPrimeVolume;
						}
                        //one more syringe per further 4 minutes of fill
                        if (((ctrlTaskSyringePump)tsk).FillCapTime > 4)
                        {
                            vol += _syringeResVol * (((ctrlTaskSyringePump)tsk).FillCapTime / 4 - 1);
                        }
                    }
					
					if (vol > 0)
					{
						if (solIdx == (int)clsMethod.SolPositions.GEL1)
						{
							gel1 += vol;
						}
						else if (solIdx == (int)clsMethod.SolPositions.GEL2)
						{
							gel2 += vol;
						}
						else if (solIdx == (int)clsMethod.SolPositions.COND)
						{
							cond += vol;
						}
					}
				}
			}
		}

		/// <summary>
		/// Integer division by 1000 gives the mL shown, so 12345 shows as 12 mL. Each bottle size
		/// sets its gauge's full scale.
		/// </summary>
		private void ShowLevels()
		{
			TankLevel(tankCond, labCond, 0,
				C_Config.condSz / 1000, C_Config.condVol/1000);

			TankLevel(tankGel1, labGel1, 0,
				C_Config.gel1Sz / 1000, C_Config.gel1Vol/1000);

			TankLevel(tankGel2, labGel2, 0,
				C_Config.gel2Sz / 1000, C_Config.gel2Vol/1000);

			TankLevel(tankWaste, labWaste1, 0,
				C_Config.wasteSz / 1000, C_Config.wasteVol/1000);

		}

		/// <summary>
		/// The gauge is clamped into its range, but the label shows the unclamped value.
		/// </summary>
		private void TankLevel(NationalInstruments.UI.WindowsForms.Tank tank, Label lab,
			int emptyCnt, int fullCnt, int volume)
		{
			int level = volume;

			lab.Text = level + " mL";
			tank.Range = new NationalInstruments.UI.Range(emptyCnt, fullCnt);

			if (level < tank.Range.Minimum)
				level = (int)tank.Range.Minimum;

			if (level > tank.Range.Maximum)
				level = (int)tank.Range.Maximum;

			tank.Value = level;
		}

		/// <summary>
		/// Clears all 8 row flags, then marks the whole group containing the row. For example, with
		/// 24 capillaries row 4 marks indexes 2 and 3, rows C and D.
		/// </summary>
		private void HighliteRows(int row)
		{
			int startIdx = GetStartRowIdx(row);

			int rowsPerGroup = GetRowsPerGroup();
			for (int idx = 0; idx < TotalRows; idx++)
			{
				ctrlSelectSample1.SelectedRows[idx] = false;
			}

			for (int idx = 0; idx < rowsPerGroup; idx++)
			{
				int selIdx = startIdx + idx;
				if (selIdx >= 0)
				{
					ctrlSelectSample1.SelectedRows[selIdx] = true;
				}
			}
			ctrlSelectSample1.SelectRow((short)row);
		}


		/// <summary>
		/// 0-based index of the first row of the group containing the 1-based row. For example,
		/// with 4 rows per group, row 6 gives (5 / 4) * 4 = 4, which is row E.
		/// </summary>
		private int GetStartRowIdx(int row)
		{
			int rowsPerGroup = GetRowsPerGroup();
			//the 1 is not used but it is there for other capillary array types.
			int modlevel = (row - 1) / rowsPerGroup;

			return (rowsPerGroup * modlevel);
		}

		/// <summary>
		/// Plate rows covered by one run, which is capillaries / 12: 12 gives 1, 24 gives 2, 48
		/// gives 4. Any other count, including 96, gives 8, the whole plate.
		/// </summary>
		private int GetRowsPerGroup()
        {
            int rowsPerGroup = TotalRows;
            if (C_Config.numberOfCaps == 12)
            {
                rowsPerGroup = 1;
            }
            else if (C_Config.numberOfCaps == 24)
            {
                rowsPerGroup = 2;
            }
            else if (C_Config.numberOfCaps == 48)
            {
                rowsPerGroup = 4;
            }

            return rowsPerGroup;
        }

		/// <summary>
		/// Pastes tab-separated lines starting at the current cell. It stops at the grid end or the
		/// first empty line, clips extra columns and tints changed cells Tomato.
		/// </summary>
		private void PasteClipboard()
		{
			try
			{
				string[] rows = Clipboard.GetText().Split('\n');
				int fails = 0;

				int r = this.dataGridSamples.CurrentCell.RowIndex;
				int c = this.dataGridSamples.CurrentCell.ColumnIndex;
				for (int i = 0; i < rows.GetLength(0); i++)
				{
					if (r >= this.dataGridSamples.RowCount)
						break;
					if (rows[i].Length <= 0)
						break;
					string[] row = rows[i].Split('\t');
					for (int j = 0; j < row.GetLength(0); j++)
					{
						if (c + j >= this.dataGridSamples.ColumnCount)
							break;
						DataGridViewCell cel = this.dataGridSamples[c + j, r];
						if (!cel.ReadOnly)
						{
							if (cel.Value.ToString() != row[j])
							{
								cel.Value = Convert.ChangeType(row[j], cel.ValueType);
								cel.Style.BackColor = Color.Tomato;
							}
							else
								fails++;
						}
					}
					r++;
					if (fails > 0)
						MessageBox.Show(String.Format("{0} updates failed due to read only column setting", fails));

				}
			}
			catch (FormatException)
			{
				MessageBox.Show("The data you pasted is in the wrong format for the cell");
				return;
			}
		}

		/// <summary>
		/// Handles at most one automation request per tick. A tray barcode always wins. Drawer,
		/// start and store requests are taken only while the queue is paused and no method is
		/// running.
		/// </summary>
		private void AutomationCheck()
		{
            if (AppInfo.AutomationInterface != null)
            {
                clsMethod mthd;
                string trayCode;

                if (AppInfo.AutomationInterface.GotTray(out trayCode))
                {
                    if (trayCode.Length > 0)
                    {
                        ctrlSelectSample1.TrayName = trayCode;
                        // Applies the barcode through the same path as a typed tray name, so the
                        // matching sample file is loaded.
                        ctrlSelectSample1_TrayNameExited(this, null);
                    }
                }
                else if (!runQueue && ctrlRunMethod1.Status != TRunStatus.Running)
                {
                    int itray = AppInfo.AutomationInterface.CheckOutReceived();
                    // Only drawer numbers 1..5 are acted on; any other value falls through to the
                    // start and store checks.
                    if (itray > 0 && itray < 6)
                    {
                        ctrlRunMethod1.AutoRun = true;
                        OutDrawer(itray);
                    }
                    else if (AppInfo.AutomationInterface.StartCommand(out mthd))
                    {
                        ctrlRunMethod1.AutoRun = true;
                        AddRunToQueue(mthd);
                    }
                    else if (AppInfo.AutomationInterface.CheckStoreReceived())
                    {
                        ctrlRunMethod1.AutoRun = true;
                        btnStow_Click(this, null);
                    }
                }
            }
		}

		/// <summary>
		/// Builds a one-step method that moves the stage to drawer position Out1..Out5, then marks
		/// the stage as user-positioned so the end of the queue does not stow it.
		/// </summary>
		private void OutDrawer(int itray)
		{
			if (ctrlRunMethod1.Status != TRunStatus.Running)
			{
				clsMethod mthd = new clsMethod(methodTypes.CONDITIONING);
				mthd.Name = "Drawer Out";
				ctrlTaskStage ts = new ctrlTaskStage();
				FS10K_StagePositions pos = FS10K_StagePositions.Out;
				switch (itray)
				{
					case 1: pos = FS10K_StagePositions.Out1; break;
					case 2: pos = FS10K_StagePositions.Out2; break;
					case 3: pos = FS10K_StagePositions.Out3; break;
					case 4: pos = FS10K_StagePositions.Out4; break;
					case 5: pos = FS10K_StagePositions.Out5; break;
				}
				ts.SetParams(pos);
				mthd.Tasks.Add(ts);
				ctrlRunMethod1.StartMethod(mthd);
				wasRunning = true;
				tabControl1.SelectedIndex = 1;
				userPositioned = true;
			}
		}

		/// <summary>
		/// Queues and starts an automated run on tray 1 row A. On low solution it sends "!5, Low
		/// solution" to the automation host instead, and sets the run status back to Ready if
		/// nothing is running.
		/// </summary>
		private void AddRunToQueue(clsMethod mthd)
		{
			NoUserPrompt = true;
			if (!CheckSolutions(mthd, 1))
			{
                clsLog.ErrorLog("Auto Run", "Run aborted, low solution.");
                AppInfo.AutomationInterface.SendResponse("!5, Low solution");
                if (ctrlRunMethod1.Status != TRunStatus.Running)
				{
					ctrlRunMethod1.Status = TRunStatus.Ready;
				}
			}
			else
			{
				mthd.RunNotes = "Automated run";

				string ladder;

				// A calibration run creates a ladder file, using the supplied path or else the one
				// from the automation setup. Otherwise a supplied ladder is used for sizing. An
				// empty path leaves PathCalFile as the method had it.
				if (AppInfo.AutomationInterface.GotCalRun)
				{
					if (!AppInfo.AutomationInterface.GotLadder(out ladder))
					{
						//not supplied, take file specified in the automation setup
						ladder = AppInfo.AutomationInterface.LadderFile;
					}

					mthd.CreateCalFile = true;
					if (ladder.Length > 0)
					{
						mthd.PathCalFile = ladder;
					}

					mthd.RunNotes += "-Creating Ladder '" + ladder + "'";

				}
				else if (AppInfo.AutomationInterface.GotLadder(out ladder))
				{
					if (ladder.Length > 0)
					{
						mthd.UseCalFile = true;
						mthd.PathCalFile = ladder;
						mthd.RunNotes += "-Using Ladder '" + ladder + "'";
					}
				}

				mthd.TrayName = TrayNames[0];
				mthd.RunPath = AppInfo.DataPath;
				mthd.RunFolder = "";
				mthd.CapLen = C_Config.capLength.ToString();
				FS10K_StagePositions stagepos = GetSampleStagePos(1, 2);
				mthd.SetSelectedRow(stagepos);

				// get sampleinfo 
				GetSampleInfo(ref mthd, 1, 'A');

				ctrlMethod gbc = new ctrlMethod(mthd);
				gbc.SetMethodColor(ctrlSelectSample1.currentSelColor); 
				gbc.Width = toolStrip3.Size.Width - 24;
				gbc.MinimizeMe();
				flowLayoutPanel1.Controls.Add(gbc);
				// Queuing alone does not start anything; btnRun_Click sets runQueue, and the next
				// idle timer tick dispatches the run.
				btnRun_Click(this,null);
			}
		}

		/// <summary>
		/// Fills numberOfCaps records, 12 per plate row, starting at startRow. For example, 0-based
		/// cap 30 reads column 30 % 12 + 1 = 7 in row startRow + 30 / 12 = startRow + 2.
		/// </summary>
		private void GetSampleInfo(ref clsMethod mthd, int tray, char startRow)
        {
            SampRec[] samples = new SampRec[C_Config.numberOfCaps];
            char sampRow = 'A';
            for (int capnum = 0; capnum < C_Config.numberOfCaps; capnum++)
            {
                int indrow = (capnum % 12) + 1;
                if (indrow == 1)
                {
                    sampRow = (char)((capnum / 12) + startRow);
                }

                samples[capnum] = sampInfo.GetSample(tray - 1, indrow, sampRow);
            }
            mthd.SetSampInfo(samples);
        }

		/// <summary>
		/// Rebuilds the manual menu from the folder. Non-appendix files are inserted in sorted
		/// order ahead of all appendices. For example, "Appendix A", "Chapter 1", "Chapter 2"
		/// become Chapter 1, Chapter 2, Appendix A.
		/// </summary>
		public void initializeManualItems()
		{
            usersManualToolStripMenuItem.DropDownItems.Clear();

			if (Directory.Exists(AppInfo.ManualPath))
			{
				var Files = Directory.GetFiles(AppInfo.ManualPath, "*");
                Array.Sort(Files, new AlphaNumericSort());

                int idx = 0;

                foreach (string fl in Files)
				{
					int count = usersManualToolStripMenuItem.DropDownItems.Count;
					string docName = Path.GetFileName(fl);

					ToolStripItem item = new ToolStripMenuItem();
					item.Text = docName;
					item.Name = docName;
                    item.Click += userManualMenuItem_Click;

					if (item.Text.StartsWith("Appendix"))
                    {
                        usersManualToolStripMenuItem.DropDownItems.Insert(count, item);
                    }
					else
                    {
                        usersManualToolStripMenuItem.DropDownItems.Insert(idx, item);
                        idx++;
                    }
				}
			}
		}
		private void DisplayMaintenanceReminder()
		{
			StringBuilder sb = new StringBuilder();
            FormShowRTF frm = new FormShowRTF(true);

			string maintReminderPath = AppInfo.MaintReminderPath;

			if (File.Exists(maintReminderPath))
			{
				frm.ShowFile(maintReminderPath, "Monthly Maintenance Reminder!");
			}
			else
			{
                sb.Append(
				"1. Replace the Buffer and Waste Plates with new ones.\n" +
				"2. Replace the Capillary Storage Solution and plate.*\n" +
				"\t*More frequent replacement (i.e. every 1-2 weeks) may be required\n" + 
				"\t in low humidity or warmer laboratory environments.\n" +
				"3. Replace the Gel and Conditioning Solution Bottles with new ones.\n" +
				"4. Inspect the Capillary Array Vent Valve for dried Gel, clean if necessary.\n" +
				"5. Perform a NaOH flush as outlined in Method C of Appendix G to ensure best separation.\n" );

                frm = new FormShowRTF(sb.ToString(), "Maintenance Reminder!", true);
			}

			frm.ShowDialog();
            frm.Dispose();
		}

        /// <summary>
        /// Passes when lot barcodes are off, or when the name is empty and not required. Otherwise
        /// any one matching mask passes, or the minimum length applies when there are no masks.
        /// </summary>
        private bool CheckTrayName()
        {
            bool nameOk = false;
            string tray = ctrlSelectSample1.TrayName.Trim();

            /// note that these lotNum classes are confusingly named.
            /// We are evaluation test strings here, not lotnumber values.
            if (C_Config.EnableLotBarcodes
                && (clsLotNumMask.Instance.TrayNameReq || tray.Length >= 1))
            {

                if (clsLotNumMask.Instance.TrayNameMasks.Count > 0)
                {
                    for (int i = 0; i < clsLotNumMask.Instance.TrayNameMasks.Count && nameOk == false; i++)
                    {
                        nameOk = clsSimpleMaskCheck.Check(tray, clsLotNumMask.Instance.TrayNameMasks[i]);
                    }
                }
                else
                {
                    nameOk = tray.Length >= clsLotNumMask.Instance.TrayNameMinLen;
                }
            }
            else
            {
                nameOk = true;
            }
            return nameOk;
        }

        private bool CheckDiluentLotNum()
        {
            bool nameOk = false;
            if (C_Config.EnableLotBarcodes)
            {
                string lotNum = textDiluentID.Text.Trim();

                /// note that these lotNum classes are confusingly named.
                /// We are evaluation test strings here, not lotnumber values.
                if (C_Config.EnableLotBarcodes
                    && (clsLotNumMask.Instance.DiluentLotReq || lotNum.Length >= 1))
                {
                
                    if (clsLotNumMask.Instance.LotNumMasks.Count > 0)
                    {
                        for (int i = 0; i < clsLotNumMask.Instance.LotNumMasks.Count && nameOk == false; i++)
                        {
                            nameOk = clsSimpleMaskCheck.Check(lotNum, clsLotNumMask.Instance.LotNumMasks[i]);
                        }
                    }
                    else
                    {
                        nameOk = lotNum.Length >= clsLotNumMask.Instance.LotNumMinLen;
                    }
                }
                else
                {
                    nameOk = true;
                }

            }
            else
            {
                nameOk = true;
            }
            return nameOk;
        }

        #endregion //Initialization

        #region FormUIEvents

        /// <summary>
        /// Selects A1 on tray 1 and calls the selection handlers directly. This sets curTray,
        /// selRow and the grid before the timers tick.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
		{
			//prevents Screen Saver from running while on this app.
			clsScreenSaver.Disable();

			SetAccessLevel();

			timerIdle.Enabled = true;
			timerUpdate.Enabled = true;

			SetDispCapArray();
            clsConfigReport.Instance.ReportApp = C_Config.reportApp;
            ctrlSelectSample1.SetTrayCount( (short)C_Config.numSampleTrays );
		    ctrlSelectSample1.Select( 1, 1 );
            ctrlSelectSample1.btnTrayVial.Visible = false;
			ctrlSelectSample1_TraySelected(sender, e);
			ctrlSelectSample1_SampleSelected(sender, e);
			this.FormMain_Resize(sender, e);
			this.ShowLevels();
            panel9.Visible = C_Config.EnableLotBarcodes;
		}

		private void FormMainFormClosing(object sender, FormClosingEventArgs e)
		{
			string MsgTitle = "Confirm exit";
			string MsgPrompt = "Methods are running, are you sure you want to exit?";

			if(ctrlRunMethod1.Status == TRunStatus.Running && loggedOut == false)
			{
                if (MessageBox.Show(MsgPrompt, MsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                }
                else
                {
                    // The queue is cleared before the abort. Otherwise checkRunQueue could start
                    // the next entry once the running method stops.
                    this.BtnClearQueueClick(this, null);

                    ctrlRunMethod1.AbortMethod("by user");
                    // 500 polls of 100 ms allow the abort up to 50 s, and the progress bar maximum
                    // matches the poll count.
                    int watchdog = 500;

                    FormWaitProgress frm = new FormWaitProgress();
                    frm.SetTitle("Closing");
                    frm.SetMessage("Please wait while shutting down the running method.");
                    frm.progressBar1.Maximum = watchdog;
                    frm.progressBar1.Value = 0;
                    frm.Show(this);

                    while ((ctrlRunMethod1.Status == TRunStatus.Running) && (watchdog-- > 0))
                    {
			            frm.progressBar1.Value++;
                        Thread.Sleep(100);
                        Application.DoEvents();
                        // Closing the wait window cancels the exit and ends the wait early.
                        if (frm.IsDisposed || !frm.Visible)
                        {
                            e.Cancel = true;
                            watchdog = 0;
                        }
                    }

                    if (!frm.IsDisposed)
                    {
                        frm.Dispose();
                    }

                    // The method thread is stopped hard only when the exit goes ahead and the
                    // method is still running after the wait.
                    if( !e.Cancel && ctrlRunMethod1.Status == TRunStatus.Running )
                    {
                        ctrlRunMethod1.AbortThread();
                        clsScreenSaver.Enable();
                    }
                }
			}
		}

		/// <summary>
		/// Errors from pressure cleanup are ignored so that volumes and parameters are still
		/// written. AppInfo.Cleanup runs last, after the lamp switch has been driven.
		/// </summary>
		private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			try {AppInfo.PressTrans.Cleanup();} catch { }

			Thread.Sleep(100);
			C_Config.WriteVolumes();
			ConfigTable.WriteParams();

            AppInfo.SwUvLamp.ValveOpen();
			AppInfo.Cleanup();
		}

		/// <summary>
		/// Queue entries follow the toolbar width less 24. The bottle gauges are hidden when panel5
		/// is under 265 px; otherwise their height is the panel height less 148, capped at 240. For
		/// example, 354 gives 206.
		/// </summary>
		private void FormMain_Resize(object sender, EventArgs e)
		{
            int idx;

            for (idx = 0; idx < this.flowLayoutPanel1.Controls.Count; idx++)
            {
                Control ctrl = flowLayoutPanel1.Controls[idx];
                Size size = this.toolStrip3.Size;
                ctrl.Width = size.Width - 24;
            }

            if (panel5.Height < 265)
			{
				GBoxLevels.Visible = false;
			}
			else
			{
				GBoxLevels.Visible = true;
				int hgt = panel5.Height - 148;
				if (hgt > 240) hgt = 240;
				GBoxLevels.Height = hgt;
			}
		}

		private void linkEditSep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string defFile;
			if (File.Exists(C_Config.lastSepMethod))
			{
				defFile = C_Config.lastSepMethod;
			}
			else
			{
				defFile = defSepMethodFile;
			}

			if (!AppInfo.ViewMethodOnly)
			{
				FormEditSep frmEditSep = new FormEditSep(defFile);
				frmEditSep.ShowDialog();
			}
			else
			{
				FormViewMethod frmViewMth = new FormViewMethod(defFile);
				frmViewMth.Show();
			}
		}

		private void linkCondMethod_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (!AppInfo.ViewMethodOnly)
			{
				FormEditCond frmEditCond = new FormEditCond(defCondMethodFile, true);

				if (frmEditCond.ShowDialog() == DialogResult.OK)
				{
					if (frmEditCond.CondMethod != null)
					{
						defCondMethod = new clsMethodCond(frmEditCond.CondMethod);
					}
				}
			}
			else
			{
				FormViewMethod frmViewMth = new FormViewMethod(defCondMethod ?? new clsMethodCond(defCondMethodFile));
				frmViewMth.Show();
			}
		}

		private void linkRunCond_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            using (FormCondSelect frmCond = new FormCondSelect())
            {
                if (frmCond.ShowDialog() == DialogResult.OK)
                {
                    clsMethodCond mthCond = frmCond.ConditioningMethod;
                    if (mthCond == null) return;

                    if (!CheckSolutions(mthCond, 1))
                    {
                        return;
                    }

                    ctrlMethod ctrlMth = new ctrlMethod(mthCond);
                    flowLayoutPanel1.Controls.Add(ctrlMth);
                    FormMain_Resize(sender, null);
                    ctrlMth.MinimizeMe();
                }
            }
		}

		/// <summary>
		/// A task-free entry that checkRunQueue recognises by PauseName and turns into a pause.
		/// </summary>
		private void insertPauseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			clsMethod mth = new clsMethod(methodTypes.UTILITY);
			mth.Name = PauseName;
			ctrlMethod gbc = new ctrlMethod(mth);
			flowLayoutPanel1.Controls.Add(gbc);
			FormMain_Resize(sender, null);
			gbc.MinimizeMe();
		}

		private void insertPrimeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ctrlTaskPrime ctrlPrime = null;
			int idx = FormGetSolution.GetSolution();

			// A negative index means no solution was chosen.
			if (idx >= 0)
			{
				ctrlPrime = new ctrlTaskPrime();
				ctrlPrime.SetParams(C_Config.fillResRate, C_Config.fillResRate, 1, idx);
				clsMethod mth = new clsMethod(methodTypes.UTILITY);
				mth.Name = "Prime with " + ctrlPrime.SelectedSolutionName;
				mth.Tasks.Add(ctrlPrime);
				ctrlMethod gbc = new ctrlMethod(mth);
				flowLayoutPanel1.Controls.Add(gbc);
				FormMain_Resize(sender, null);
				gbc.MinimizeMe();
			}
		}

		/// <summary>
		/// Queues the group containing the selected row. The name startCol holds the 1-based first
		/// plate row of that group, not a column.
		/// </summary>
		private void linkRunRow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			clsMethodSep mth = null;

			int row = selRow - 'A' + 1;
			short startCol = (short)(GetStartRowIdx(row) + 1);
			FS10K_StagePositions stgpos = GetSampleStagePos(startCol, ctrlSelectSample1.SelTray);
			// delay a small amount to wait for the stage to start moving
            System.Threading.Thread.Sleep(1);

            if (stgpos != FS10K_StagePositions.Last && curTray > 0 && curTray <= C_Config.numSampleTrays)
			{
                if (!CheckTrayName())
                {
                    MessageBox.Show("Tray name does not match configured format.");
                    return;
                }

                if (!CheckDiluentLotNum())
                {
                    MessageBox.Show("The Diluent Marker Lot does not match configured format.");
                    return;
                }

                // delay a small amount to wait for the tray name GUI control to process
                System.Threading.Thread.Sleep(1);

                string trayName = ctrlSelectSample1.TrayName;

                string diluentId = textDiluentID.Text.Trim();
                // If the setup dialog returns null, CheckSolutions below still passes, because
                // null gives zero volumes. Nothing is queued because of the mth != null test.
                mth = FormSepSetup.GetMethod(ref trayName, diluentId, false);


				if (!CheckSolutions(mth, 1))
				{
					return;
				}

                // delay a small amount to wait for the hardware
                System.Threading.Thread.Sleep(1);

				TrayNames[curTray - 1] = trayName;
				ctrlSelectSample1.TrayName = trayName;

                // delay a small amount to wait out any trigger noise
                System.Threading.Thread.Sleep(1);

                char startRowCleanup = selRow;
                
				if (mth != null)
				{
					defSepMethod = new clsMethodSep(mth);
					defSepMethod.SetSelectedRow(stgpos);					
					// Letter of the group's first row. For example, startCol 5 gives 'E'.
					char sampRow = (char)(startCol-1+'A');
					if (C_Config.numberOfCaps > 12)
					{
						RunGroup(sampRow);
					}
					else
					{
						RunSingleRows();
					}
					FormMain_Resize(sender, null);
                    if (C_Config.ResetTray)
                    {
                        selRow = sampRow;
                        // Clears the numberOfCaps / 12 rows just queued, one row per pass, then
                        // restores the user's row selection. For example, 48 capillaries clear 4
                        // rows.
                        for(int i=0;i<C_Config.numberOfCaps/12;i++){
                            linkResetSampData_LinkClicked(this, null);
                            selRow++;
                        }
                        selRow = startRowCleanup;
                    }
				}
			}
		}

        /// <summary>
        /// Queues one run covering numberOfCaps / 12 consecutive plate rows, starting at startRow.
        /// defSepMethod itself is queued, not a copy.
        /// </summary>
        private void RunGroup(char startRow)
        {
            char curRow = startRow;
            SampRec[] samples = new SampRec[C_Config.numberOfCaps];

            for (int capnum = 0; capnum < C_Config.numberOfCaps; capnum++)
            {
                int indrow = (capnum % 12) + 1;

                if (indrow == 1)
                {
                    curRow = (char)((capnum / 12) + startRow);
                }

                samples[capnum] = sampInfo.GetSample(curTray - 1, indrow, curRow);
                // delay a small amount to wait for the hardware
                System.Threading.Thread.Sleep(1);
            }

            defSepMethod.SetSampInfo(samples);
            // delay a small amount to wait for the hardware
            System.Threading.Thread.Sleep(1);

            ctrlMethod gbc = new ctrlMethod(defSepMethod);
            gbc.SetMethodColor(ctrlSelectSample1.currentSelColor); 
            // delay a small amount to wait for the hardware
            System.Threading.Thread.Sleep(1);

            gbc.MinimizeMe();
            flowLayoutPanel1.Controls.Add(gbc);

            // delay a small amount to wait for the apps to switch tabs
            System.Threading.Thread.Sleep(1);
        }


        /// <summary>
        /// Used for 12-capillary arrays. It makes one queue entry per selected plate row, each with
        /// its own stage position and 12 samples.
        /// </summary>
        private void RunSingleRows()
        {
            for (int row = 0; row < ctrlSelectSample1.SelectedRows.Length; row++)
            {
                if (ctrlSelectSample1.SelectedRows[row])
                {
                    FS10K_StagePositions stgpos = GetSampleStagePos((short)(row + 1), ctrlSelectSample1.SelTray);
                    defSepMethod.SetSelectedRow(stgpos);
                    char sampRow = (char)('A' + row);
                    SampRec[] samples = new SampRec[C_Config.numberOfCaps];
                    for (int capnum = 0; capnum < C_Config.numberOfCaps; capnum++)
                    {
                        int indrow = (capnum % 12) + 1;
                        samples[capnum] = sampInfo.GetSample(curTray - 1, indrow, sampRow);
                        // delay a small amount to wait for the hardware
                        System.Threading.Thread.Sleep(1);
                    }
                    defSepMethod.SetSampInfo(samples);
                    // delay a small amount to wait for the hardware
                    System.Threading.Thread.Sleep(1);

                    // Each entry gets a copy, because defSepMethod is re-targeted to the next
                    // selected row on the next pass.
                    ctrlMethod gbc = new ctrlMethod(new clsMethodSep(defSepMethod));
                    gbc.SetMethodColor(ctrlSelectSample1.currentSelColor);
                    // delay a small amount to wait for the hardware
                    System.Threading.Thread.Sleep(1);
                  gbc.MinimizeMe();
                    flowLayoutPanel1.Controls.Add(gbc);
                    // delay a small amount to wait for the apps to switch tabs
                    System.Threading.Thread.Sleep(1);
                }
            }
        }

        /// <summary>
        /// Queues one run for each group of rows across the whole current tray. For example, 24
        /// capillaries give 4 runs starting at rows 1, 3, 5 and 7.
        /// </summary>
        private void LinkRunTrayLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SampRec[] samples = new SampRec[C_Config.numberOfCaps];
            Cursor.Current = Cursors.WaitCursor;
            FS10K_StagePositions stagePositions;
            clsMethodSep mth;
            int numRows;
            int rowInc = GetRowsPerGroup(); // rows covered by one run

            try
            {
                if(C_Config.numberOfCaps == 12) {
                    numRows = 8; // 12 caps, 1 per row, so 8 rows
                } else if(C_Config.numberOfCaps == 24) {
                    numRows = 4;
                } else if(C_Config.numberOfCaps == 48) {
                    numRows = 2;
                } else {
                    numRows = 1;
                }

                if (curTray > 0 && curTray <= C_Config.numSampleTrays)
                {
                    if (!CheckTrayName())
                    {
                        MessageBox.Show("Tray name does not match configured format.");
                        return;
                    }

                    if (!CheckDiluentLotNum())
                    {
                        MessageBox.Show("The Diluent Marker Lot does not match configured format.");
                        return;
                    }

                    string trayName = ctrlSelectSample1.TrayName;

                    string diluentId = textDiluentID.Text.Trim();

                    if (!C_Config.Use21CFR_Part11)
                    mth = FormSepSetup.GetMethod(ref trayName, diluentId, true);
                    else
                    mth = FormSepSetup.GetMethod(ref trayName, diluentId, false);
                    

                    if (mth == null)
                    {
                        return;
                    }

                    // Solutions are checked for all numRows runs at once, before anything is
                    // queued.
                    if (!CheckSolutions(mth, numRows))
                    {
                        return;
                    }

                    TrayNames[curTray - 1] = trayName;
                    ctrlSelectSample1.TrayName = trayName;

                    short firstStage = 1;
                    for (short stage = 0; stage < numRows; stage++)
                    {
                        char sampRow = (char)('A' + (firstStage - 1));
                        char curRow = sampRow;

                        // MergeIndex is the 1-based first plate row of the run.
                        mth.MergeIndex = firstStage;

                        if (C_Config.InstrumentType == InstrumentType.HW200CE)
                        {
                            stagePositions = GetSampleStagePos(firstStage, (short)(ctrlSelectSample1.SelTray + 1));
                        }
                        else
                        {
                            stagePositions = GetSampleStagePos(firstStage, ctrlSelectSample1.SelTray);
                        }

                        // A group that maps to no stage position is skipped, but firstStage still
                        // advances to the next group.
                        if (stagePositions != FS10K_StagePositions.Last)
                        {
                            defSepMethod = null;

                            defSepMethod = new clsMethodSep(mth);

                            defSepMethod.SetSelectedRow(stagePositions);

                            for (int capnum = 0; capnum < C_Config.numberOfCaps; capnum++)
                            {
                                int indrow = (capnum % 12) + 1;
                                if (indrow == 1)
                                {
                                    curRow = (char)((capnum / 12) + sampRow);
                                }
                                samples[capnum] = sampInfo.GetSample(curTray - 1, indrow, curRow);
                            }

                            defSepMethod.SetSampInfo(samples);

                            ctrlMethod gbc = new ctrlMethod(defSepMethod);
                            gbc.SetMethodColor(ctrlSelectSample1.currentSelColor); 

                            gbc.Width = toolStrip3.Size.Width - 24;
                            gbc.MinimizeMe();
                            flowLayoutPanel1.Controls.Add(gbc);
                        }
                        firstStage += (short)rowInc;
                    }
                    FormMain_Resize(sender, null);
                    // After queuing, all rows of the tray are cleared and its name goes back to
                    // the default "Tray-n".
                    if (C_Config.ResetTray)
                    {
                        linkResetTray_LinkClicked(this, null);
                        TrayNames[curTray - 1] = "Tray-" + curTray;
                        ctrlSelectSample1.TrayName = TrayNames[curTray - 1];
                    }
                }

                mth = null;
            }
            finally
            {
                // restore the cursor
                Cursor.Current = Cursors.Default;
            }
        }

        private void linkLoadData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
			openFileDialog1.Filter = "Sample names list(*.txt)|*.txt|Coma separated info(*.csv)|*.csv|All files(*.*)|*.*";
			if (!Directory.Exists(AppInfo.SampleDataPath))
            {
                Directory.CreateDirectory(AppInfo.SampleDataPath);
            }
			openFileDialog1.InitialDirectory = AppInfo.SampleDataPath;

			if (curTray > 0 && curTray <= C_Config.numSampleTrays && 
				C_Config.numberOfCaps == 12 && selRow >= 'A' || C_Config.numberOfCaps > 12)
			{
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					try
					{
                        // CSV loads the whole tray; other files load names into the selected row
                        // only.
                        if (Path.GetExtension(openFileDialog1.FileName).ToLower().Contains(".csv"))
						{
							sampInfo.ReadSampleFile(openFileDialog1.FileName, curTray - 1);
						}
						else
						{
							sampInfo.ReadSampNames(openFileDialog1.FileName, curTray - 1, selRow);
						}

						GetSampleRow(selRow);
					}
					catch (Exception ex)
					{
						MessageBox.Show("Error reading samples file." + "\n" + ex.Message);
					}
				}
			}
		}

		private void linkSaveData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			saveFileDialog1.Filter = "Sample names list(*.txt)|*.txt|Coma separated info(*.csv)|*.csv|All files(*.*)|*.*";
            if (!Directory.Exists(AppInfo.SampleDataPath))
            {
                Directory.CreateDirectory(AppInfo.SampleDataPath);
            }
			saveFileDialog1.InitialDirectory = AppInfo.SampleDataPath;

			if (curTray > 0 && curTray <= C_Config.numSampleTrays &&
				C_Config.numberOfCaps == 12 && selRow >= 'A' || C_Config.numberOfCaps > 12)
			{
				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// The .csv test looks anywhere in the name, not just at the extension. CSV
						// saves the full records of the row, anything else only the names.
						if (saveFileDialog1.FileName.ToLower().Contains(".csv"))
						{
                            sampInfo.WriteSampleFile(saveFileDialog1.FileName, curTray - 1, (char)selRow, C_Config.numberOfCaps);
                        }
						else
						{
							sampInfo.WriteSampleNames(saveFileDialog1.FileName, curTray - 1, selRow);
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show("Error writing samples file." + "\n" + ex.Message);
					}
				}
			}
		}

        private void linkLSaveTray_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            saveFileDialog1.Filter = "Sample names list(*.txt)|*.txt|Coma separated info(*.csv)|*.csv|All files(*.*)|*.*";
            if (!Directory.Exists(AppInfo.SampleDataPath))
            {
                Directory.CreateDirectory(AppInfo.SampleDataPath);
            }

            saveFileDialog1.InitialDirectory = AppInfo.SampleDataPath;

            if (curTray > 0 && curTray <= C_Config.numSampleTrays &&
                C_Config.numberOfCaps == 12 && selRow >= 'A' || C_Config.numberOfCaps > 12)
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (saveFileDialog1.FileName.ToLower().Contains(".csv"))
                        {
                            sampInfo.WriteSampleFile(saveFileDialog1.FileName, curTray - 1);
                        }
                        else
                        {
                            sampInfo.WriteSampleNames(saveFileDialog1.FileName, curTray - 1);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error writing samples file." + "\n" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Subtracting 65, the code of 'A', turns row letters 'A'..'H' into indexes 0..7.
        /// </summary>
        private void linkResetSampData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (curTray > 0 && curTray <= C_Config.numSampleTrays && selRow >= 'A')
			{
				sampInfo.ResetRow(curTray - 1, selRow - 65, C_Config.numberOfCaps);
				GetSampleRow(selRow);
			}
		}

		private void linkResetTray_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (curTray > 0 && curTray <= C_Config.numSampleTrays)
			{
				for (int i = 0; i < TotalRows; i++)
				{
                    sampInfo.ResetRow(curTray - 1, i, C_Config.numberOfCaps);
				}

				if (selRow >= 'A')
				{
					GetSampleRow(selRow);
				}
			}
		}

		/// <summary>
		/// Writes to editTray and editRow, captured when the edit began, so the value lands in the
		/// row being edited even if the selection changed meanwhile. Only column 2, Sample ID, is
		/// stored; the capillary and well columns are read-only.
		/// </summary>
		private void _dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			int iCol = e.ColumnIndex;
			int iRow = e.RowIndex;
			int capnum = iRow + 1;
			string newText = String.Empty;

			if (editRow >= 'A' && editTray > 0 && editTray <= C_Config.numSampleTrays)
			{
				SampRec sr = sampInfo.GetSample(editTray - 1, capnum, editRow);

				if (this.dataGridSamples.Rows[iRow].Cells[iCol].Value != null)
				{
					newText = this.dataGridSamples.Rows[iRow].Cells[iCol].Value.ToString();
				}

				switch(iCol)
				{
					case 2:
						sr.sampID = newText;
						break;
					case 0:
						break;
					case 1:
						break;
				}
				sampInfo.SetSample(editTray - 1, capnum, editRow, sr);
			}
		}

		/// <summary>
		/// A header click has RowIndex -1, which sets selCol to 0.
		/// </summary>
		private void _dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (selRow >= 'A')
			{
				selCol = e.RowIndex + 1;
				ctrlSelectSample1.SelectCol((short)selCol);
			}
			SetScrollBar();
		}

		/// <summary>
		/// Reverses SetScrollBar. The value is clamped to 1..96 and then made 0-based: 29 becomes
		/// 28, which is row 'C' (28 / 12 = 2) and column 5 (28 % 12 + 1).
		/// </summary>
		private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			if (ignoreScrollAction) return;

			int v = e.NewValue;

			if (v < 1)
				v = 1;
			if (v > 96)
				v = 96;

			v--;

			short tray = (short)(v / 12 + 1);
			selRow = (char)(v / 12 + 'A');
			int col = (v % 12 + 1);
			this.selCol = col;
			// SelRow on the selector takes the 1-based row number, which is what tray holds here.
			this.ctrlSelectSample1.SelRow = tray;
			this.ctrlSelectSample1.SelectCol((short)col);
			GetSampleRow(selRow);
		}

		/// <summary>
		/// Snapshot used by _dataGridView_CellEndEdit. Grid rows are plate columns, so the row
		/// index plus one is the 1-based column.
		/// </summary>
		private void _dataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			editRow = selRow;
			editTray = curTray;
			selCol = e.RowIndex + 1;
		}

		/// <summary>
		/// If no valid row A..H is selected, A1 is selected first so the loaded data has a row to
		/// show. &lt;name&gt;.csv loads the whole tray; the .txt fallback loads only the selected
		/// row.
		/// </summary>
		private void ctrlSelectSample1_TrayNameExited(object sender, EventArgs e)
		{
			if (selRow < 'A' || selRow > 'H')
			{
				this.ctrlSelectSample1.Select(1, 1);
				this.selRow = this.ctrlSelectSample1.SelRowAH;
			}

			if( this.ctrlSelectSample1.TrayName != null && this.ctrlSelectSample1.TrayName.Trim().Length > 0 )
			{
				// SampleDataPath is joined by plain concatenation, so it must end with a directory
				// separator.
				string fileName = AppInfo.SampleDataPath + 
				this.ctrlSelectSample1.TrayName + ".csv";

				if (File.Exists(fileName))
				{
					sampInfo.ReadSampleFile(fileName, curTray - 1);
					GetSampleRow(selRow);
				}
				else
				{
					//if the file is not found then check for the original text file version.
					fileName = AppInfo.SampleDataPath + this.ctrlSelectSample1.TrayName + ".txt";
					if (File.Exists(fileName))
					{
						sampInfo.ReadSampNames(fileName, curTray - 1, selRow);
						GetSampleRow(selRow);
					}
				}
		}
	}

		private void ctrlSelectSample1_SampleSelected(object sender, EventArgs e)
		{
			selRow = ctrlSelectSample1.SelRowAH;
			int row = (selRow - 'A') + 1;
			selCol = ctrlSelectSample1.SelCol;
			if (C_Config.numberOfCaps > 12 && C_Config.numberOfCaps < 96)
			{
				HighliteRows(row);
			}
			GetSampleRow(selRow);
			linkLoadData.Enabled = true;
			linkSaveData.Enabled = true;
			linkResetSampData.Enabled = true;
			linkRunRow.Enabled = true;
		}

		/// <summary>
		/// Clearing the row means row-level save and reset stay off; whole-tray load stays on only
		/// for arrays larger than 12.
		/// </summary>
		private void ctrlSelectSample1_TrayVialSelected(object sender, EventArgs e)
		{
			selCol = 0;
			selRow = ' ';
			editRow = ' ';
            linkLoadData.Enabled = (C_Config.numberOfCaps > 12);
			linkSaveData.Enabled = false;
			linkResetSampData.Enabled = false;
		}

		private void ctrlSelectSample1_ClearedSelection(object sender, EventArgs e)
		{
			linkRunRow.Enabled = false;
		}

		/// <summary>
		/// Saves the name and diluent ID of the tray being left before curTray changes, then loads
		/// the ones for the new tray. On the first call curTray is 0 and nothing is saved.
		/// </summary>
		private void ctrlSelectSample1_TraySelected(object sender, EventArgs e)
		{
			if (curTray > 0 && curTray <= C_Config.numSampleTrays)
			{
				TrayNames[curTray-1] = ctrlSelectSample1.TrayName;
				DiluentID[curTray-1] = textDiluentID.Text.Trim();
			}

			curTray = ctrlSelectSample1.SelTray;
			ctrlSelectSample1.TrayName = TrayNames[curTray - 1];
            textDiluentID.Text = DiluentID[curTray - 1];

			if (selRow >= 'A')
			{
				GetSampleRow(selRow);
			}	
		}

		/// <summary>
		/// Runs every second. "Logoff time" is in minutes and is compared with the idle time in
		/// seconds. For example, 15 logs out after more than 900 s with no keyboard or mouse input.
		/// </summary>
		private void timerIdle_Tick(object sender, EventArgs e)
		{
            int idleTimerLimit = (int)ConfigTable.GetParam("Logoff time", 0, 'L');
            // if idle time is set to 0 (or less) then don't lock out.
            if (idleTimerLimit > 0 && loggedOut == false)
            {
                int tickNow = System.Environment.TickCount;
                int tickLast = 0;
                // cbSize has to be set to the struct size before each call, or GetLastInputInfo
                // fails. When the call fails, this tick's check is skipped.
                LastInputInfo.cbSize = (uint)Marshal.SizeOf(LastInputInfo);
                LastInputInfo.dwTime = 0;
                if (GetLastInputInfo(ref LastInputInfo))
                {
                    tickLast = (int)LastInputInfo.dwTime;
                    if (((tickNow - tickLast) / 1000) > (idleTimerLimit * 60))
                    {
                        LogMeOut(true);
                    }
                }
            }

			if (loggedOut)
			{
				if (Login.Canceled)
				{
					Enabled = true;   // LogMeOut disabled the form, and Mono does not close a disabled form
					Close();
				}

				if (Login.LoggedIn)
				{
					loggedOut = false;
					SetFormText();
					SetAccessLevel();
					Activate();
				}
			}
            int tkNow;
            int tkLast = 0;
            tkNow = System.Environment.TickCount;
            LastInputInfo.cbSize = (uint)Marshal.SizeOf(LastInputInfo);
            LastInputInfo.dwTime = 0;
            if (GetLastInputInfo(ref LastInputInfo))
            {
                tkLast = (int)LastInputInfo.dwTime;

                // Time spent running a method never counts as instrument idle time. After more
                // than 600 s idle with no run, SwUvLamp is opened, which timerUpdate_Tick shows as
                // "LED OFF".
                if (ctrlRunMethod1.Status == TRunStatus.Running)
                {
                    instrumentIdleTime = 0;
                }
                else
                {
                    instrumentIdleTime = (tkNow - tkLast) / 1000;
                }

                if (instrumentIdleTime > 600)
                {
                    AppInfo.SwUvLamp.ValveOpen();
                }
            }
		}
        
        /// <summary>
        /// The forms are copied to a list first, because closing them changes Application.OpenForms
        /// while it is being enumerated. FormMain and Login are matched by Name.
        /// </summary>
        private void CloseAllForms()
        {
            List<Form> formlist = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                formlist.Add(f);
            }
            foreach (Form f in formlist)
            {
                if (f.Name != "FormMain" && f.Name != "Login")
                {
                    f.Close();
                }
            }
        }

		private void ValveStatus()
		{
			if( AppInfo.PumpConnected )
			{
				string openStr = "Open  ";
				string closeStr = "Closed";

				if( AppInfo.ValveResVent.ValveStat == TValveStat.VALVE_OPEN )
				{
					labVent.Text = "Vent:" + openStr;
					labVent.Image = FragmentAnalyzer.Properties.Resources.Valve_Open;
				}
				else
				{
					labVent.Text = "Vent: " + closeStr;
					labVent.Image = FragmentAnalyzer.Properties.Resources.Valve_Closed;
				}

				if( AppInfo.ValveWaste.ValveStat == TValveStat.VALVE_OPEN )
				{
					labWaste.Text = "Waste: " + openStr;
					labWaste.Image = FragmentAnalyzer.Properties.Resources.Valve_Open;
				}
                else
                {
                    labWaste.Text = "Waste: " + closeStr;
                    labWaste.Image = FragmentAnalyzer.Properties.Resources.Valve_Closed;
                }
			}
			else
			{
				labWaste.Text = "Waste: [NC]";
                labWaste.Image = FragmentAnalyzer.Properties.Resources.Valve_Closed;
                labVent.Text = "Vent: [NC]";
				labVent.Image = FragmentAnalyzer.Properties.Resources.Valve_Closed;
			}
 		}

		/// <summary>
		/// Runs every second. While idle it queries the boards directly and runs the queue. While a
		/// method runs it only shows the last values the run recorded.
		/// </summary>
		private void timerUpdate_Tick(object sender, EventArgs e)
		{
			double amps = 0.0;
            double volts = 0.0;
            double pressure = 0.0;
			bool interlock = false;
			bool error = false;

            if (CurrentUser.AccessLevel >= 3)
            {
                fillCapillariesWDyeToolStripMenuItem.Visible = true;
            }
            else
            {
                fillCapillariesWDyeToolStripMenuItem.Visible = false;
            }
            eventReportToolStripMenuItem.Enabled = CurrentUser.AccessLevel >= 2 ? true : false;

            // hardwareIOToolStripMenuItem_Click waits on this flag before opening the hardware
            // test form.
            this.timerUpdateBusy = true;

			if (AppInfo.PumpConnected && AppInfo.SwUvLamp != null)
			{
				// A closed SwUvLamp switch means the LED is on and an open one means off. This is
				// why closing it in InitValves and btnRun_Click lights the LED.
				if( AppInfo.SwUvLamp.ValveStat == TValveStat.VALVE_CLOSED )
				{
					labLED.Text = "LED ON ";
					labLED.Image = FragmentAnalyzer.Properties.Resources.Led_On;
				}
				else if( AppInfo.SwUvLamp.ValveStat == TValveStat.VALVE_OPEN )
				{
					labLED.Text = "LED OFF";
					labLED.Image = FragmentAnalyzer.Properties.Resources.Led_Off;
				}
			}
			else
			{
				labLED.Text = "LED NC";
				labLED.Image = FragmentAnalyzer.Properties.Resources.Led_None;
			}

			if (this.ctrlRunMethod1.Status != TRunStatus.Running)
			{
				if (AppInfo.HvConnected)
				{
					if (!AppInfo.HvSupply.ReadCurrent(out amps))
					{
						error = true;
						this.hwErrorMsg = "HV Board, Read current failed!";
					}

					if (!AppInfo.HvSupply.ReadVoltage(out volts))
					{
						error = true;
						this.hwErrorMsg = "HV Board, Read voltage failed!";
					}
					else
					{
						interlock = AppInfo.HvSupply.ReadInterloc();
					}
				}

                if (AppInfo.PressureConnected)
                {
                    if (!AppInfo.PressTrans.ReadPressure(out pressure))
                    {
                        error = true;
                        this.hwErrorMsg = "Read pressure failed!";
                    }
                }

                // The hardware error box appears only once; nothing here resets hwError_Shown.
                if (error && !hwError_Shown)
				{
					hwError_Shown = true;
					MessageBox.Show(hwErrorMsg, hwErrorMsgTitle);
					labGeneral.Text = hwErrorMsg;
					labGeneral.ForeColor = Color.Red;
				}

                this.ShowLevels();

                checkRunQueue();

                if (runQueue)
                {
                    fillCapillariesWDyeToolStripMenuItem.Enabled = false;
                }
                else
                {
                    fillCapillariesWDyeToolStripMenuItem.Enabled = true;
                }

            }
            else
            {
                wasRunning = true;
				
                // use values from the method run to update indicators
                if (AppInfo.HvConnected)
                {
                    amps = AppInfo.HvSupply.LastCurrent;
                    volts = AppInfo.HvSupply.LastVRead;
                    interlock = AppInfo.HvSupply.Interlock;
                }

                if (AppInfo.PressureConnected)
                {
                    pressure = AppInfo.PressTrans.Pressure_PSI;
                }
            }

            if (AppInfo.HvConnected)
            {
				if (interlock)
					_statusLabelInterlock.Text = "Hood: Closed ";
				else
					_statusLabelInterlock.Text = "Hood: Open ";
				// Voltage is read in volts and kept in kV for the trend and label, so 15000 shows
				// as "15.0kV".
				voltageYValues[trendCurIdx] = volts / 1000;
				currentYValues[trendCurIdx] = amps;
				pressureYValues[trendCurIdx] = pressure;
				_statusLabelVoltage.Text = ((volts / 1000).ToString("#0.0") + "kV ");
				_statusLabelCurrent.Text = (amps.ToString("##00") + "uA ");
			}else{
				_statusLabelInterlock.Text = "[NC]";
				_statusLabelVoltage.Text = "[NC]";
				_statusLabelCurrent.Text = "[NC]";
			}
			
			if (AppInfo.PressureConnected)
            {
				_statusLabelPressure.Text = (pressure.ToString("#0.000") + " PSI ");
			}else{
                _statusLabelPressure.Text = "[NC]";
            }

            string sPos = "[NC]";
            if (AppInfo.StageConnected)
            {
                sPos = AppInfo.StageNames[AppInfo.Stage.LastPos] + "(" + (FS10K_StagePositions)(AppInfo.Stage.LastPos) + ")";
			}
            _statusLabelStage.Text = "Stage: " + sPos;

            // The current sample is stored at trendCurIdx above before the index moves on, so each
            // plot ends at the newest value.
            updateTrendParams();

            ValveStatus();

            //Show CA run count
            System.TimeSpan iterationTime = System.DateTime.Now - ProgramStartTime;
            //in case the timer update period changes.
            if (iterationTime.Seconds % capArrayCount_PollingInterval == 0)
            {
                labCapArrayRunCount.Text = "Capillary Runs: " + ClsCapTracker.GetRunCount(C_Config.CapSN);
            }

            AutomationCheck();

            this.timerUpdateBusy = false;
		}

		/// <summary>
		/// Called once per timerUpdate tick, and only while no method is running. Each call starts
		/// at most one queue entry, taking the head of the queue. An empty queue is handled below.
		/// </summary>
		private void checkRunQueue()
		{
            if (this.runQueue)
            {
                if (ConfirmGelSelectionIsCorrect())
                {
                    if (this.flowLayoutPanel1.Controls.Count > 0 && ctrlRunMethod1.Status != TRunStatus.Error)
                    {
                        userPositioned = false;
                        gbc = (ctrlMethod)this.flowLayoutPanel1.Controls[0];

                        if (QueueChecked > 0) QueueChecked--;

                        // The name test ignores case, so any queued method named "pause queue"
                        // pauses the queue instead of running.
                        if (String.Compare(gbc.Method.Name, PauseName, true) == 0)
                        {
                            btnPause_Click(this, null);
                        }
                        else
                        {
                            ctrlRunMethod1.StartMethod(gbc.Method);
                        }
                        // The entry leaves the queue only after its method has been handed to
                        // StartMethod, and only then is the control disposed.
                        this.flowLayoutPanel1.Controls.Remove(gbc);
                        tabControl1.SelectedIndex = 1;
                        gbc.Dispose();
                        return;
                    }

                    if (this.flowLayoutPanel1.Controls.Count == 0 && ctrlRunMethod1.MergeGroupList.Count > 0)
                    {
                        // pull any leftover sample tray merged group methods out of list and run in the event queue became empty
                        this.ctrlRunMethod1.CheckMergeGroups(true);
                    }

                    if (wasRunning)
                    {
                        if (ctrlRunMethod1.Status == TRunStatus.Error)
                        {
                            labMethodError.Text = ctrlRunMethod1.ErrorMsg;
                            labMethodError.Visible = true;
                            ctrlRunMethod1.Status = TRunStatus.Ready;
                            wasRunning = false;
                            btnPause_Click(this, null);
                        }

                        // On the first idle tick after the queue empties, the stage is stowed
                        // unless it is already in storage or the user moved it. btnStow_Click sets
                        // wasRunning again, so once the move ends the next tick takes the else
                        // branch and pauses.
                        if (!this.InStoragePos() && !userPositioned)
                        {
                            userPositioned = true;
                            btnStow_Click(this, null);
                        }
                        else
                        {
                            ctrlRunMethod1.Status = TRunStatus.Ready;
                            tabControl1.SelectedIndex = 0;
                            wasRunning = false;
                            btnPause_Click(this, null);
                        }
                    }
                    else
                    {
                        ctrlRunMethod1.Status = TRunStatus.Ready;
                        tabControl1.SelectedIndex = 0;
                        btnPause_Click(this, null);
                    }
                }
                else
                {
                    btnPause_Click(this, null);
                    MessageBox.Show("Please confirm that you are using a Gel in the selected line!", "The selected solution is invalid!");
                }
            }
            else
            {
                // Only btnRun_Click disables btnBuffer. A disabled button here therefore means the
                // queue ran since the controls were last restored. (Under Mono the whole form reads
                // disabled while a dialog is shown, and its button with it.)
                if (!btnBuffer.Enabled && Enabled)
                {
                    btnBuffer.Enabled = true;
                    btnHome.Enabled = true;
                    btnStow.Enabled = true;
                    capillaryAlignmentToolStripMenuItem.Enabled = true;
                    hardwareIOToolStripMenuItem.Enabled = true;
                    cleanResVentValveMenuItem.Enabled = true;
                    purgeToolStripMenuItem.Enabled = true;
                    wasRunning = false;
                    if (!InStoragePos() && !userPositioned)
                    {
                        userPositioned = true;
                        btnStow_Click(this, null);
                    }
                    else
                    {
                        tabControl1.SelectedIndex = 0;
                    }
                }
                else if (wasRunning)
                {
                    tabControl1.SelectedIndex = 0;
                    wasRunning = false;
                }
            }
        }

        private void BtnClearQueueClick(object sender, EventArgs e)
        {
            while (this.flowLayoutPanel1.Controls.Count > 0)
            {
                Control ctrl = this.flowLayoutPanel1.Controls[0];
                this.flowLayoutPanel1.Controls.Remove(ctrl);
                ctrl.Dispose();
            }
        }

        /// <summary>
        /// Fails when any queued separation method draws from a gel line whose configured name is
        /// exactly "NaOH" or "Water". gelSelect 1 means gel 1 and any other value means gel 2.
        /// </summary>
        private bool ConfirmGelSelectionIsCorrect()
        {
            bool result = true;
            string id = null;

            foreach (ctrlMethod ctrl in flowLayoutPanel1.Controls)
            {
                if (ctrl.Method.MethodType == methodTypes.SEPARATION)
                {
                    if (((clsMethodSep)ctrl.Method).gelSelect == 1)
                    {
                        id = C_Config.gel1Name;
                        if ((id == "NaOH") || (id == "Water"))
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        id = C_Config.gel2Name;
                        if ((id == "NaOH") || (id == "Water"))
                        {
                            result = false;
                        }
                    }
                }
            }
            return result;
        }

		/// <summary>
		/// Only arms the queue; the next idle timerUpdate tick starts the first entry.
		/// </summary>
		private void btnRun_Click(object sender, EventArgs e)
		{
            if (ConfirmGelSelectionIsCorrect())
            {
                var frmAsk = new ClassLib_Utilities.FormAskForCapSN();
                frmAsk.SetFilePaths("C:\\\\Agilent Technologies\\\\User Manual", CAP_ARRAY_MANUAL_FILENAME);
                // A run needs a capillary array serial number; cancelling the prompt leaves the
                // queue stopped.
                while ("" == C_Config.CapSN)
                {
                    frmAsk.ShowDialog();
                    if (DialogResult.Cancel == frmAsk.DialogResult)
                    {
                        break;
                    }
                    using (FormConfig frm = new FormConfig())
                    {
                        frm.tabPump.SelectedTab = frm.tabPump.TabPages["tabDeviceSettings"];
                        frm.ShowDialog();
                    }
                }
                while (C_Config.CapSN == string.Empty)
					{
                    if (frmAsk.ShowDialog() == DialogResult.Cancel) { break; }
                    using (FormConfig frm = new FormConfig())
                    {
                        frm.tabPump.SelectedTab = frm.tabPump.TabPages["tabDeviceSettings"];
                        frm.ShowDialog();
                    }
                }
                if (C_Config.CapSN == string.Empty) { return; }

                labMethodError.Text = "";
                labMethodError.Visible = false;
                btnRun.Enabled = false;
                btnBuffer.Enabled = false;
                btnHome.Enabled = false;
                btnStow.Enabled = false;
                capillaryAlignmentToolStripMenuItem.Enabled = false;
                cleanResVentValveMenuItem.Enabled = false;
                hardwareIOToolStripMenuItem.Enabled = false;
                purgeToolStripMenuItem.Enabled = false;
                btnPause.Enabled = true;
                flowLayoutPanel1.BackColor = Color.Beige;
                toolStrip3.BackColor = SystemColors.InactiveCaption;

                if (AppInfo.SwUvLamp != null) AppInfo.SwUvLamp.ValveClose();

                runQueue = true;
            }
            else
            {
                MessageBox.Show("Please confirm a gel is present in the selected line!", "A selected gel is invalid!");
            }
        }

		/// <summary>
		/// Stops new entries from being dispatched; a method already running carries on.
		/// </summary>
		private void btnPause_Click(object sender, EventArgs e)
		{
			btnRun.Enabled = true;
			btnPause.Enabled = false;
			flowLayoutPanel1.BackColor = Color.White;
			toolStrip3.BackColor = SystemColors.ActiveCaption;
            runQueue = false;
        }

		private void btnBuffer_Click(object sender, EventArgs e)
		{
			if (ctrlRunMethod1.Status != TRunStatus.Running)
			{
				clsMethod mth = new clsMethod(methodTypes.CONDITIONING);
				mth.Name = "Buffer";
				ctrlTaskStage ts = new ctrlTaskStage();
				
				if (C_Config.numberOfCaps >= 96)
				{
					ts.SetParams(C_Config.PosBuf96);
				}
				else if (C_Config.numberOfCaps >= 48)
				{
					ts.SetParams(C_Config.PosBuf48);
				}
				else if (C_Config.numberOfCaps >= 24)
				{
					ts.SetParams(C_Config.PosBuf24);
				}
				else
				{
					ts.SetParams(C_Config.PosBuf12);
				}

				mth.Tasks.Add(ts);
				ctrlRunMethod1.StartMethod(mth);
				tabControl1.SelectedIndex = 1;
				userPositioned = true;
			}
		}

		private void btnHome_Click(object sender, EventArgs e)
		{
			if (ctrlRunMethod1.Status != TRunStatus.Running)
			{
				clsMethod mth = new clsMethod(methodTypes.CONDITIONING);
				mth.Name = "Park";
				ctrlTaskStage ts = new ctrlTaskStage();
				ts.SetParams(FS10K_StagePositions.Park);
				mth.Tasks.Add(ts);
				ctrlRunMethod1.StartMethod(mth);
				tabControl1.SelectedIndex = 1;
				userPositioned = true;
			}
		}

		/// <summary>
		/// wasRunning is set so that checkRunQueue's end-of-queue handling runs again once the move
		/// ends. userPositioned stops it stowing a second time.
		/// </summary>
		private void btnStow_Click(object sender, EventArgs e)
		{
			if (ctrlRunMethod1.Status != TRunStatus.Running)
			{
				clsMethod mth = new clsMethod(methodTypes.CONDITIONING);
				mth.Name = "Storage";
				ctrlTaskStage ts = new ctrlTaskStage();
				if (C_Config.InstrumentType == InstrumentType.HW200CE)
				{
					ts.SetParams(FS10K_StagePositions.Tray4A);
				}
				else if (C_Config.numberOfCaps >= 96)
				{
					ts.SetParams(C_Config.PosStorage96);
				}
				else if (C_Config.numberOfCaps >= 48)
				{
					ts.SetParams(C_Config.PosStorage48);
				}
				else if (C_Config.numberOfCaps >= 24)
				{
					ts.SetParams(C_Config.PosStorage24);
				}
				else
				{
					ts.SetParams(C_Config.PosStorage12);
				}
				mth.Tasks.Add(ts);
				ctrlRunMethod1.StartMethod(mth);
				wasRunning = true;
				tabControl1.SelectedIndex = 1;
				userPositioned = true;
			}
		}

		/// <summary>
		/// Compares the stage's last position with the storage position configured for the array
		/// size.
		/// </summary>
		private bool InStoragePos()
		{
			FS10K_StagePositions stoPos;
			if (C_Config.numberOfCaps >= 96)
			{
				stoPos = C_Config.PosStorage96;
			}
			else if (C_Config.numberOfCaps >= 48)
			{
				stoPos = C_Config.PosStorage48;
			}
			else if (C_Config.numberOfCaps >= 24)
			{
				stoPos = C_Config.PosStorage24;
			}
			else
			{
				stoPos = C_Config.PosStorage12;
			}
            return AppInfo.Stage.LastPos == (int)stoPos;
		}

		/// <summary>
		/// 40 passes of four tasks, 160 in all.
		/// </summary>
		private void btnShowDemo_Click(object sender, EventArgs e)
		{
			if (ctrlRunMethod1.Status != TRunStatus.Running)
			{
				clsMethod mth = new clsMethod(methodTypes.CONDITIONING);
				mth.Name = "Show Demo";
				for (int i = 0; i < 40; i++)
				{
					ctrlTaskStage ts = new ctrlTaskStage();
					ts.SetParams(FS10K_StagePositions.Tray3A);
					mth.Tasks.Add(ts);
					ts = new ctrlTaskStage();
					ts.SetParams(FS10K_StagePositions.Park);
					mth.Tasks.Add(ts);
					ts = new ctrlTaskStage();
					ts.SetParams(FS10K_StagePositions.Tray1A);
					mth.Tasks.Add(ts);
					ctrlTaskSyringePump tp = new ctrlTaskSyringePump();
					tp.SetParams(C_Config.emptyResRate, C_Config.fillResRate, C_Config.fillCapRate, C_Config.fillCapPress,
						C_Config.condTime, 2, false, false);
					mth.Tasks.Add(tp);
				}
				ctrlRunMethod1.StartMethod(mth);
				tabControl1.SelectedIndex = 1;
			}

		} // end btnShowDemo_Click()

		/// <summary>
		/// Places the trend popup centred above its label: the form's left edge plus the widths of
		/// the status items before the label. Both coordinates are clamped at 0, and the popup
		/// closes on MouseLeave.
		/// </summary>
		private void _statusLabelVoltage_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if(frmVoltageTrend == null)
				{
                    frmVoltageTrend = new FormStatusTrend(TimeSpan);
                    int x = Location.X + statusStrip1.Location.X;
					for(int i = 0; i < statusStrip1.Items.IndexOf(_statusLabelVoltage); i++)
					{
						x += statusStrip1.Items[i].Width;
					}
					x -= (frmVoltageTrend.Width - _statusLabelVoltage.Width) / 2;

					int y = Location.Y + statusStrip1.Location.Y - frmVoltageTrend.Size.Height;

					if (x < 0)
						x = 0;

					if (y < 0)
						y = 0;

					frmVoltageTrend.Location = new Point(x, y);
					frmVoltageTrend.ParamName = "Voltage";
					frmVoltageTrend.Show();
				}
			}
		}

		private void _statusLabelVoltage_MouseLeave(object sender, EventArgs e)
		{
			if(frmVoltageTrend != null)
			{
				frmVoltageTrend.Close();
				frmVoltageTrend.Dispose();
				frmVoltageTrend = null;
			}
		}

		private void _statusLabelCurrent_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if(frmCurrentTrend == null)
				{
                    frmCurrentTrend = new FormStatusTrend(TimeSpan);
					int x = Location.X + statusStrip1.Location.X;
					for(int i = 0; i < statusStrip1.Items.IndexOf(_statusLabelCurrent); i++)
					{
						x += statusStrip1.Items[i].Width;
					}
					x -= (frmCurrentTrend.Width - _statusLabelCurrent.Width) / 2;

					int y = Location.Y + statusStrip1.Location.Y - frmCurrentTrend.Size.Height;

					if (x < 0)
						x = 0;

					if (y < 0)
						y = 0;

					frmCurrentTrend.Location = new Point(x, y);
					frmCurrentTrend.ParamName = "Current";
					frmCurrentTrend.Show();
				}
			}
		}

		private void _statusLabelCurrent_MouseLeave(object sender, EventArgs e)
		{
			if(frmCurrentTrend != null)
			{
				frmCurrentTrend.Close();
				frmCurrentTrend.Dispose();
				frmCurrentTrend = null;
			}
		}

		private void _statusLabelPressure_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
            {
                if (frmPressureTrend == null)
				{
                    frmPressureTrend = new FormStatusTrend(TimeSpan);
					int x = Location.X + statusStrip1.Location.X;
					for(int i = 0; i < statusStrip1.Items.IndexOf(_statusLabelPressure); i++)
					{
						x += statusStrip1.Items[i].Width;
					}
					x -= (frmPressureTrend.Width - _statusLabelPressure.Width) / 2;

					int y = Location.Y + statusStrip1.Location.Y - frmPressureTrend.Size.Height;

					if (x < 0)
						x = 0;

					if (y < 0)
						y = 0;

					frmPressureTrend.Location = new Point(x, y);
					frmPressureTrend.ParamName = "Pressure";
                    frmPressureTrend.Show();
				}
			}
		}

		private void _statusLabelPressure_MouseLeave(object sender, EventArgs e)
		{
			if(frmPressureTrend != null)
			{
				frmPressureTrend.Close();
				frmPressureTrend.Dispose();
				frmPressureTrend = null;
			}
		}

		/// <summary>
		/// Runs every 30 s. The timer is stopped while the checks run, so the modal boxes below
		/// cannot pile up repeated ticks.
		/// </summary>
		private void timerChecks_Tick(object sender, EventArgs e)
		{
            if (!this.runQueue)
            {
                timerChecks.Stop();

                // The tray-out clock runs while lastPos stays within 49..54 and resets anywhere
                // else. Past TrayOutMaxMin minutes the stage is sent to storage.
                if ((int)C_Config.lastPos >= 49 && (int)C_Config.lastPos <= 54)
                {
                    System.TimeSpan timeSpan = System.DateTime.Now - trayOutTime;

                    if (timeSpan.TotalMinutes > C_Config.TrayOutMaxMin)
                    {
                        btnStow_Click(this, e);
                    }
                }
                else
                {
                    trayOutTime = System.DateTime.Now;
                }

                //Check Reminders
                if (C_Config.HideReminders == false)
                {
                    //Check empty Waste
                    if (System.DateTime.Now.Date > (C_Config.emptyWaste).Date)
                    {
                        string Msg = "Please empty the waste tray then press Ok.";
                        string Title = "Reminder!";

                        MessageBox.Show(Msg, Title);

                        C_Config.emptyWaste = System.DateTime.Now;
                        C_Config.WriteEmptyWaste();
                    }

                    //Check Maintenance Reminder
                    System.TimeSpan NewSpan = System.DateTime.Now - C_Config.LastMaintReminder;
                    if (NewSpan.TotalDays >= C_Config.MaintenanceReminderPeriod_Days)
                    {
                        C_Config.LastMaintReminder = System.DateTime.Now;
                        C_Config.WriteConfiguration();
                        DisplayMaintenanceReminder();
                    }

                    //Check Capillary Array Longevity
                    capArrayReplacementReminder = ClsCapTracker.GetCapillaryReplacementReminder(C_Config.CapSN, ClsCapTracker.CapLongevityDays, ClsCapTracker.CapLongevityRuns);
                    if (capArrayReplacementReminder.Length > 0)
                    {
                        MessageBox.Show(capArrayReplacementReminder, "Reminder!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        capArrayReplacementReminder = "";
                    }
                }

                timerChecks.Start();
            }

            // Shows one queued alert per tick, oldest first.
            if (clsAlertQueue.Instance.AlertMessages.Count > 0)
            {
                int last = 0;
                FormAlert frm = new FormAlert();
                frm.ShowAlert(clsAlertQueue.Instance.AlertMessages[last], "Notification!");
                clsAlertQueue.Instance.AlertMessages.RemoveAt(last);
            }
        }

        private void flowLayoutPanel1_DragDrop(object sender, DragEventArgs e)
        {
            ctrlMethod data;

            if ((data = (ctrlMethod)e.Data.GetData(typeof(ctrlMethod))) != null)
            {
                // Adding an entry the queue already holds moves it last in .NET; Mono leaves it in place.
                flowLayoutPanel1.Controls.Add(data);
                flowLayoutPanel1.Controls.SetChildIndex(data, flowLayoutPanel1.Controls.Count - 1);
            }
        }

        private void flowLayoutPanel1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// The conditioning reminder is skipped when reminders are hidden or full conditioning is
        /// forced.
        /// </summary>
        private void flowLayoutPanel1_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control.GetType() == typeof(ctrlMethod))
            {
                ctrlMethod m = (ctrlMethod)e.Control;
                if ((false == C_Config.HideReminders) 
                    && ClsConditioningReminder.ShouldDisplayReminder(m.Method, (FlowLayoutPanel)sender, C_Config.NumRunsBeforeFullConditioning, C_Config.NumRunsSinceLastFullConditioning)
                    && !ConfigTable.GetForceFullConditioningSetting())
                {
                    MessageBox.Show("After " + C_Config.NumRunsBeforeFullConditioning 
                        + " method runs have completed, a full conditioning is recommended.",
                        "Reminder to Run Capillary Conditioning", MessageBoxButtons.OK);
                }
            }
            else
            {
                MessageBox.Show("Non-method control added to the queue!");
            }
        }

        private void advanCEConfigToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormAdvConfig frmAdvConfig = new FormAdvConfig();
            frmAdvConfig.ShowDialog();
            if(frmAdvConfig.UserManPathChanged == true)
            {
                initializeManualItems();
            }

            panel9.Visible = C_Config.EnableLotBarcodes;
            SetFormText();
		}

        private void ctrlSelectSample1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            C_Config.TrayVisualPrefs.TabPreference = ctrlSelectSample1.CurrentTabPreferences;
            C_Config.TrayVisualPrefs = ctrlSelectSample1.CurrentVisualPreferences;
            C_Config.WriteConfiguration();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void selectDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void LogOutToolStripMenuItemClick(object sender, EventArgs e)
		{
			LogMeOut(false);
		}

		private void changePasswordToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormChangePassword frm = new FormChangePassword();
			frm.ShowDialog();
		}

		private void configurationToolStripMenuItem_Click(object sender, EventArgs e)
		{
            if (CurrentUser.IsAdmin)
            {
                using (FormConfig frm = new FormConfig())
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                using (FormUserConfig frm = new FormUserConfig())
                {
                    frm.ShowDialog();
                }
            }

            SetFormText();
        }

		private void resultsReportSetupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormReportSettings frm = new FormReportSettings(C_Config.Use21CFR_Part11);
			frm.DefaultDataPath = AppInfo.DataPath;
			frm.ShowDialog();
            C_Config.ReadConfiguration();
        }

		private void userMaintenanceToolStripMenuItem_Click(object sender, EventArgs e)
		{
            clsLog.EventLog("Admin", "User maintenance accessed");
            FormUsers frm = new FormUsers();
		    frm.EnableEmail = true;
		    frm.ShowDialog();
		}

		private void archivePurgeDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormArchive frm = new FormArchive();
			frm.ShowDialog();
		}

		private void eventReportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string assmbVersn = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            EventReportForm frm = new EventReportForm(C_Config._DeviceName, assmbVersn, C_Config.appName);
            frm.ShowDialog(this);
		}

		private void errorReportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string assmbVersn = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            ErrorReportForm frm = new ErrorReportForm(C_Config._DeviceName, assmbVersn, C_Config.appName);
            frm.ShowDialog(this);
		}

		private void capillaryAlignmentToolStripMenuItem_Click(object sender, EventArgs e)
		{
            try
            {
                FormCapillaryAlignment frm = new FormCapillaryAlignment();
                frm.ShowDialog();
            }
            catch { }
        }

		/// <summary>
		/// Stops the update timer and spins until any tick in progress has finished, so the test
		/// form has the boards to itself. The HV supply is switched off afterwards, before polling
		/// resumes.
		/// </summary>
		private void hardwareIOToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (ctrlRunMethod1.Status != TRunStatus.Running)
			{
                timerUpdate.Stop();
                while (this.timerUpdateBusy)
                {
                    Application.DoEvents();
                }

				FormHardwareTest frm = new FormHardwareTest();
				if( C_Config.appName == Properties.Resources.FragmentAnalyzerProtein )
				{
					frm.Icon = FragmentAnalyzer.Properties.Resources.ProteoAnalyzer_simplified_16_32;
				}

				frm.ShowDialog();

                AppInfo.HvSupply.TurnOff();
                timerUpdate.Start();
            }
		}

		private void methodEditorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Form mmd = new FormMethodEditor("");
			if( C_Config.appName == Properties.Resources.FragmentAnalyzerProtein )
			{
				mmd.Icon = Properties.Resources.ProteoAnalyzer_simplified_16_32;
			}

			clsMethod mm = null;
			if (mmd.ShowDialog() == DialogResult.OK)
			{
				mm = ((FormMethodEditor)mmd).Method;
			}

			if (mm != null)
			{
                mm.TrayName = "";
                mm.DiluentMarkerLot = "";
				ctrlMethod ctrlMth = new ctrlMethod(mm);
				flowLayoutPanel1.Controls.Add(ctrlMth);
				FormMain_Resize(sender, null);
				ctrlMth.MinimizeMe();
			}
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AboutBox box = new AboutBox();
			box.ShowDialog();
		}

		/// <summary>
		/// Boards are not queried while a method runs. "*" and "About" are stripped from each
		/// reply, and a near-empty result shows "No connection".
		/// </summary>
		private void aboutFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string unknown = "No connection";
			string hdr = "About Firmware";
			string msg = "";

			if (ctrlRunMethod1.Status != TRunStatus.Running)
			{
				if (AppInfo.BoardHV != null && AppInfo.BoardHV.Connected)
				{
					msg += AppInfo.BoardHV.GetString("About");
					msg = msg.Replace("*", "");
					msg = msg.Replace("About", "");
					msg = msg + "\r\n\n";
				}
				else
				{
					msg = msg + "HV board: " + unknown + "\r\n";
				}

				if (AppInfo.BoardPump != null && AppInfo.BoardPump.Connected)
				{
					msg += AppInfo.BoardPump.GetString("About");
					msg = msg.Replace("*", "");
					msg = msg.Replace("About", "");
					msg = msg + "\r\n";
				}
				else
				{
					msg = msg + "Pump control: " + unknown + "\r\n";
				}

				if (AppInfo.BoardPrs != null && AppInfo.BoardPrs.Connected)
				{
					msg += AppInfo.BoardPrs.GetString("About");
					msg = msg.Replace("*", "");
					msg = msg.Replace("About", "");
					msg = msg + "\r\n";
				}
				else
				{
					msg = msg + "Pressure control: " + unknown + "\r\n";
				}

				if (AppInfo.BoardStage != null && AppInfo.BoardStage.Connected)
				{
					msg += AppInfo.BoardStage.GetString("About");
					msg = msg.Replace("*", "");
					msg = msg.Replace("About", "");
					msg = msg + "\r\n";
				}
				else
				{
					msg = msg + "Stage board: " + unknown + "\r\n";
				}
			}
			else
			{
				msg = "Board info is not available while running.";
			}

			if (msg.Trim().Length < 2)
			{
				msg = unknown;
			}

			MessageBox.Show(msg, hdr);
        }

        #region RSV LEVELS
        private void SolutionLevelsToolStripMenuItemClick(object sender, EventArgs e)
		{
			FormSolutionVol frm = new FormSolutionVol();
			if( C_Config.appName == Properties.Resources.FragmentAnalyzerProtein )
			{
				frm.Icon = Properties.Resources.ProteoAnalyzer_simplified_16_32;
			}
			frm.ShowDialog();
        }
        #endregion

        private void fileManagerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormAdvanCEViewRaw frm = new FormAdvanCEViewRaw();

			string titl = "Open a raw data file";
			openFileDialog1.Title = titl;
			openFileDialog1.InitialDirectory = AppInfo.DataPath;
			openFileDialog1.CheckFileExists = true;

			if (C_Config.Use21CFR_Part11) openFileDialog1.DefaultExt = "db3";
			else openFileDialog1.DefaultExt = "raw";

			openFileDialog1.Filter = "Raw data file(*.raw)(*.db3) |*.raw;*.db3|All files(*.*) |*.*";
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				frm.ShowFile(openFileDialog1.FileName);
			}
		}

        private void pROSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (File.Exists(C_Config.proSizePath))
            {
                try
                {
                    Process.Start(C_Config.proSizePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Path.GetFileName(C_Config.proSizePath) + ", " + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("The PROSize application is not in the expected " + "\n" + "location: " + C_Config.proSizePath);
            }
        }

		#region PRIME

		private void primeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (ctrlRunMethod1.Status != TRunStatus.Running)
			{
				List<ctrlTaskPrime> purgelist = FormPrime.GetPurgeTask();
                ctrlTaskPrime purgeTsk;

                if (purgelist != null)
				{
					clsMethod mth = new clsMethod(methodTypes.CONDITIONING);
					mth.Name = "Prime";
					for (int step = 0; step < purgelist.Count; step++)
					{
						purgeTsk = purgelist[step];
						mth.Tasks.Add(purgeTsk);
					}
					ctrlRunMethod1.StartMethod(mth);
					tabControl1.SelectedIndex = 1;
				}
			}
		}

		#endregion //Prime

		/// <summary>
		/// Both valves stay open only while the instructions are on screen, and they close when the
		/// box is dismissed. This runs only while nothing is running.
		/// </summary>
		private void cleanResVentValveMenuItem_Click(object sender, EventArgs e)
		{
			if (!this.runQueue && TRunStatus.Running != ctrlRunMethod1.Status)
				{
				AppInfo.ValveResVent.ValveOpen();
				AppInfo.ValveWaste.ValveOpen();

				//message box instructing users how to Clean the valve
				StringBuilder sb = new StringBuilder();
				sb.Append("To clean the reservoir vent valve: \n\n" +
							"1.   Fill 10 mL syringe with 7 mL of DI Water and attach the syringe to the\n" +
							"       Reservoir Vent Valve Luer Lock fitting.\n\n" +
							"2.   Depress the syringe to flush DI Water through the Valve and Reservoir.\n\n" +
							"3.   Remove the syringe from the Luer Lock fitting and fill syringe with\n" +
							"       10 mL of air.\n\n" +
							"4.   Attach the syringe to the Reservoir Vent Valve Luer Lock fitting and\n" +
							"       depress to flush air through the Valve and Reservoir.\n\n" +
							"5.   Click \"OK\" and Run a Separation Method.");

				MessageBox.Show(sb.ToString(), "Clean Reservoir Vent Valve");

				AppInfo.ValveResVent.ValveClose();
				AppInfo.ValveWaste.ValveClose();
				}
        }

        private void resultsDashboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormResultsDashboard frm = new FormResultsDashboard(C_Config.proSizePath);
            if (C_Config.appName == Properties.Resources.FragmentAnalyzerProtein)
            {
                frm.Icon = Properties.Resources.ProteoAnalyzer_simplified_16_32;
            }
            frm.Show();
        }

		private void userManualMenuItem_Click(object sender, EventArgs e)
		{
            string s = Path.Combine(AppInfo.ManualPath, ((ToolStripItem)sender).Text);
			if (Directory.Exists(AppInfo.ManualPath) && Directory.GetFiles(AppInfo.ManualPath).Length > 0)
			{
				if (File.Exists(s))
				{
					try { Process.Start(s); }
					catch { MessageBox.Show("This computer does not have an appropriate viewer for this document '" + ((ToolStripItem)sender).Text + "'.", "User Manual"); }
				}
				else
				{
					MessageBox.Show("File does not exist: " + s);
				}
			}
			else
			{
				MessageBox.Show("The path " + AppInfo.ManualPath + " contains no user manual files." + Environment.NewLine + "Please check the contents of the folder.", "User Manual");
			}
		}

		private void tutorialvideosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			openFileDialog1.Title = "Select Tutorial Video";
			openFileDialog1.Filter = "Video files(*.mp4;*.avi)|*.mp4;*.avi|All files(*.*)|*.*";
			openFileDialog1.InitialDirectory = AppInfo.VideosPath;
			openFileDialog1.FileName = "";
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
                if (File.Exists(openFileDialog1.FileName))
                {
                    try { Process.Start(openFileDialog1.FileName); }
                    catch { MessageBox.Show("This computer does not have an appropriate viewer for this document '" + Path.GetFileName(openFileDialog1.FileName) + "'."); }
                }
			}
		}

        private void textDiluentID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ("\r\n".IndexOf(e.KeyChar) >= 0)
            {
                // change focus right panel to whiten the text box cursor
                panel5.Focus();
            }
        }

        private void btnConvertToDB3_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog frm = new FolderBrowserDialog();

            frm.SelectedPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "Data";

            if (frm.ShowDialog() == DialogResult.OK)
            {
                clsResultsDB.RawtoDB(frm.SelectedPath);
            }
        }

        private void openSourceNoticeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBox richbox = new RichTextBox();
            richbox.Dock = DockStyle.Fill;
            richbox.ReadOnly = true;
            richbox.BorderStyle = BorderStyle.None;
            if(C_Config.appName.Equals(Properties.Resources.FragmentAnalyzerProtein))
            {
                richbox.Rtf = System.IO.File.ReadAllText(System.IO.Path.Combine(AppInfo.AppDir, "ProteoAnalyzer", "PROTEO Open Source.rtf"));
                Form frm = new Form() { Text = "Open Source Notice", Size = new Size(800, 600), Icon = Properties.Resources.ProteoAnalyzer_simplified_16_32, StartPosition = FormStartPosition.CenterScreen, Controls = {richbox }};
                frm.ShowDialog();
            }
            else
            {
                richbox.Rtf = System.IO.File.ReadAllText(System.IO.Path.Combine(AppInfo.AppDir, "Fragment Analyzer", "FA Open Source.rtf"));
                Form frm = new Form() { Text = "Open Source Notice", Size = new Size(800, 600), Icon = Properties.Resources.fragment_analyzer_controller_software, StartPosition = FormStartPosition.CenterScreen, Controls = { richbox } };
                frm.ShowDialog();
            }
        }

        private void endUserLicenseAgreementEULAToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RichTextBox richbox = new RichTextBox();
            richbox.Dock = DockStyle.Fill;
            richbox.ReadOnly = true;
            richbox.BorderStyle = BorderStyle.None;
            if (C_Config.appName.Equals(Properties.Resources.FragmentAnalyzerProtein))
            {
                richbox.Rtf = System.IO.File.ReadAllText(System.IO.Path.Combine(AppInfo.AppDir, "ProteoAnalyzer", "PROTEO Eula.rtf"));
                Form frm = new Form() { Text = "EULA", Size = new Size(800, 600), Icon = Properties.Resources.ProteoAnalyzer_simplified_16_32, StartPosition = FormStartPosition.CenterScreen, Controls = { richbox } };
                frm.ShowDialog();
            }
            else
            {
                richbox.Rtf = System.IO.File.ReadAllText(System.IO.Path.Combine(AppInfo.AppDir, "Fragment Analyzer", "FA Eula.rtf"));
                Form frm = new Form() { Text = "EULA", Size = new Size(800, 600), Icon = Properties.Resources.fragment_analyzer_controller_software, StartPosition = FormStartPosition.CenterScreen, Controls = { richbox } };
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Queues a move to waste, a syringe-pump fill and a return to storage. The alignment form
        /// opens at once while that method runs, and errors from it are ignored.
        /// </summary>
        private void fillCapillariesWDyeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string MsgPrompt = "Do you wish to fill the capillaries with dye?";
            string MsgPrompt2 = "Replace the conditioning solution with the dye solution and press Ok.";
            string MsgTitle = "Capillary Alignment Prep";
            if (MessageBox.Show(MsgPrompt, MsgTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (MessageBox.Show(MsgPrompt2, MsgTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    clsMethod dyeFill = new clsMethod(methodTypes.CONDITIONING);
                    dyeFill.Name = "Dye-fill";
                    ctrlTaskBase ctrlStage = new ctrlTaskStage();
                    ((ctrlTaskStage)ctrlStage).SetParams(C_Config.PosWaste);
                    dyeFill.Tasks.Add(ctrlStage);
                    ctrlStage = new ctrlTaskSyringePump();
                    ((ctrlTaskSyringePump)ctrlStage).SetParams(C_Config.emptyResRate, C_Config.fillResRate, C_Config.fillCapRate, C_Config.fillCapPress, C_Config.condTime, 2, false, false);
                    dyeFill.Tasks.Add(ctrlStage);
                    ctrlStage = new ctrlTaskStage();
                    FS10K_StagePositions stoPos;
                    if (C_Config.numberOfCaps >= 96)
                    {
                        stoPos = C_Config.PosStorage96;
                    }
                    else if (C_Config.numberOfCaps >= 48)
                    {
                        stoPos = C_Config.PosStorage48;
                    }
                    else if (C_Config.numberOfCaps >= 24)
                    {
                        stoPos = C_Config.PosStorage24;
                    }
                    else
                    {
                        stoPos = C_Config.PosStorage12;
                    }
                    ((ctrlTaskStage)ctrlStage).SetParams(stoPos);
                    dyeFill.Tasks.Add(ctrlStage);
                    ctrlRunMethod1.StartMethod(dyeFill);
                    tabControl1.SelectedIndex = 1;

                    try
                    {
                        FormCapillaryAlignment frm = new FormCapillaryAlignment();
                        frm.ShowDialog();
                    }
                    catch { }
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem solutionLevelsToolStripMenuItem;
        private StatusStrip statusStrip1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem fileManagerToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem adminToolStripMenuItem;
        private ToolStripMenuItem changePasswordToolStripMenuItem;
        private ToolStripMenuItem userMaintenanceToolStripMenuItem;
        private ToolStripMenuItem configurationToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem eventReportToolStripMenuItem;
        private ToolStripMenuItem errorReportToolStripMenuItem;
        private ToolStripMenuItem utilitiesToolStripMenuItem;
        private ToolStripMenuItem capillaryAlignmentToolStripMenuItem;
        private ToolStripMenuItem methodEditorToolStripMenuItem;
        private ToolStripMenuItem hardwareIOToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem aboutFirmwareToolStripMenuItem;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ToolStrip toolStrip1;
        private ToolStripButton btnBuffer;
        private ToolStripButton btnHome;
        private Panel panel2;
        private Panel panel5;
        private Panel panel4;
        private Panel panel1;
        private Panel panel3;
        private ToolStrip toolStrip3;
        private ToolStripLabel toolStripLabel3;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnRun;
        private ToolStripButton btnPause;
        private ToolStripButton btnClearQueue;
        private LinkLabel linkEditSep1;
        private LinkLabel linkRunRow;
        private Label labSelectRow;
        private LinkLabel linkCondMethod;
        private LinkLabel linkRunCond;
        private Label label3;
        private LinkLabel linkEditSep2;
        private LinkLabel linkRunTray;
        private Label labSelectTray;
        private Panel panel7;
        private LinkLabel linkSaveData;
        private LinkLabel linkLoadData;
        private DataGridView dataGridSamples;
        private System.Windows.Forms.Timer timerIdle;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private FlowLayoutPanel flowLayoutPanel1;
        private ToolStripStatusLabel _statusLabelInterlock;
        private ToolStripStatusLabel _statusLabelVoltage;
        private ToolStripStatusLabel _statusLabelCurrent;
        private ToolStripStatusLabel _statusLabelPressure;
        private ToolStripStatusLabel labLED;
        private ToolStripStatusLabel _statusLabelStage;
        private ToolStripStatusLabel labGeneral;
        private ToolStripMenuItem logOutToolStripMenuItem;
        private System.Windows.Forms.Timer timerUpdate;
        public ctrlRunMethod ctrlRunMethod1;
        private ToolStripButton btnShowDemo;
        private ToolStripButton btnStow;
        private ToolStripMenuItem purgeToolStripMenuItem;
        private ToolStripMenuItem archivePurgeDatabaseToolStripMenuItem;
        private Label labMethodError;
        private Panel panel6;
        private CtrlSelectSample3 ctrlSelectSample1;
        private System.Windows.Forms.Timer timerChecks;
        private ToolStripMenuItem advanCEConfigToolStripMenuItem;
        private LinkLabel linkResetSampData;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripStatusLabel labVent;
        private ToolStripStatusLabel labWaste;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem usersManualToolStripMenuItem;
        private ToolStripMenuItem tutorialvideosToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private LinkLabel linkSaveTray;
        private ContextMenuStrip contextMenuQueue;
        private ToolStripMenuItem insertPauseToolStripMenuItem;
        private ToolStripMenuItem insertPrimeToolStripMenuItem;
        private GroupBox GBoxLevels;
        private Label labGel2;
        private Label labGel1;
        private Label labWaste1;
        private Label labCond;
        private NationalInstruments.UI.WindowsForms.Tank tankGel2;
        private NationalInstruments.UI.WindowsForms.Tank tankWaste;
        private NationalInstruments.UI.WindowsForms.Tank tankGel1;
        private NationalInstruments.UI.WindowsForms.Tank tankCond;
        private LinkLabel linkResetTray;
        private ToolStripMenuItem cleanResVentValveMenuItem;
        private ToolStripMenuItem resultsReportSetupToolStripMenuItem;
        private ToolStripMenuItem resultsDashboardToolStripMenuItem;
        private Panel panel8;
        private VScrollBar vScrollBar1;
        private ToolStripStatusLabel labCapArrayRunCount;
        private Panel panel9;
        private TextBox textDiluentID;
        private Label labMarkerDiluent;
        private ToolStripButton btnConvertToDB3;
        private DataGridViewTextBoxColumn _colCapillary;
        private DataGridViewTextBoxColumn colWell;
        private DataGridViewTextBoxColumn _colSampleID;
        private ToolStripMenuItem endUserLicenseAgreementEULAToolStripMenuItem;
        private ToolStripMenuItem endUserLicenseAgreementEULAToolStripMenuItem1;
        private ToolStripMenuItem openSourceNoticeToolStripMenuItem;
        private ToolStripMenuItem fillCapillariesWDyeToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.statusStrip1 = new StatusStrip();
            this._statusLabelInterlock = new ToolStripStatusLabel();
            this._statusLabelVoltage = new ToolStripStatusLabel();
            this._statusLabelCurrent = new ToolStripStatusLabel();
            this._statusLabelPressure = new ToolStripStatusLabel();
            this.labLED = new ToolStripStatusLabel();
            this.labVent = new ToolStripStatusLabel();
            this.labWaste = new ToolStripStatusLabel();
            this._statusLabelStage = new ToolStripStatusLabel();
            this.labGeneral = new ToolStripStatusLabel();
            this.labCapArrayRunCount = new ToolStripStatusLabel();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.fileManagerToolStripMenuItem = new ToolStripMenuItem();
            this.pROSizeToolStripMenuItem = new ToolStripMenuItem();
            this.logOutToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.adminToolStripMenuItem = new ToolStripMenuItem();
            this.changePasswordToolStripMenuItem = new ToolStripMenuItem();
            this.userMaintenanceToolStripMenuItem = new ToolStripMenuItem();
            this.archivePurgeDatabaseToolStripMenuItem = new ToolStripMenuItem();
            this.configurationToolStripMenuItem = new ToolStripMenuItem();
            this.resultsReportSetupToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.eventReportToolStripMenuItem = new ToolStripMenuItem();
            this.errorReportToolStripMenuItem = new ToolStripMenuItem();
            this.advanCEConfigToolStripMenuItem = new ToolStripMenuItem();
            this.utilitiesToolStripMenuItem = new ToolStripMenuItem();
            this.capillaryAlignmentToolStripMenuItem = new ToolStripMenuItem();
            this.methodEditorToolStripMenuItem = new ToolStripMenuItem();
            this.hardwareIOToolStripMenuItem = new ToolStripMenuItem();
            this.purgeToolStripMenuItem = new ToolStripMenuItem();
            this.solutionLevelsToolStripMenuItem = new ToolStripMenuItem();
            this.cleanResVentValveMenuItem = new ToolStripMenuItem();
            this.resultsDashboardToolStripMenuItem = new ToolStripMenuItem();
            this.fillCapillariesWDyeToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.usersManualToolStripMenuItem = new ToolStripMenuItem();
            this.tutorialvideosToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.aboutFirmwareToolStripMenuItem = new ToolStripMenuItem();
            this.endUserLicenseAgreementEULAToolStripMenuItem = new ToolStripMenuItem();
            this.endUserLicenseAgreementEULAToolStripMenuItem1 = new ToolStripMenuItem();
            this.openSourceNoticeToolStripMenuItem = new ToolStripMenuItem();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.panel2 = new Panel();
            this.panel4 = new Panel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.contextMenuQueue = new ContextMenuStrip(this.components);
            this.insertPauseToolStripMenuItem = new ToolStripMenuItem();
            this.insertPrimeToolStripMenuItem = new ToolStripMenuItem();
            this.toolStrip3 = new ToolStrip();
            this.toolStripLabel3 = new ToolStripLabel();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.btnRun = new ToolStripButton();
            this.btnPause = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btnClearQueue = new ToolStripButton();
            this.panel5 = new Panel();
            this.GBoxLevels = new GroupBox();
            this.labGel2 = new Label();
            this.labGel1 = new Label();
            this.labWaste1 = new Label();
            this.labCond = new Label();
            this.tankGel2 = new NationalInstruments.UI.WindowsForms.Tank();
            this.tankWaste = new NationalInstruments.UI.WindowsForms.Tank();
            this.tankGel1 = new NationalInstruments.UI.WindowsForms.Tank();
            this.tankCond = new NationalInstruments.UI.WindowsForms.Tank();
            this.linkEditSep1 = new LinkLabel();
            this.linkRunRow = new LinkLabel();
            this.labSelectRow = new Label();
            this.linkCondMethod = new LinkLabel();
            this.linkRunCond = new LinkLabel();
            this.label3 = new Label();
            this.linkEditSep2 = new LinkLabel();
            this.linkRunTray = new LinkLabel();
            this.labSelectTray = new Label();
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.panel7 = new Panel();
            this.panel8 = new Panel();
            this.dataGridSamples = new DataGridView();
            this._colCapillary = new DataGridViewTextBoxColumn();
            this.colWell = new DataGridViewTextBoxColumn();
            this._colSampleID = new DataGridViewTextBoxColumn();
            this.vScrollBar1 = new VScrollBar();
            this.linkResetTray = new LinkLabel();
            this.linkSaveTray = new LinkLabel();
            this.linkResetSampData = new LinkLabel();
            this.linkSaveData = new LinkLabel();
            this.linkLoadData = new LinkLabel();
            this.panel6 = new Panel();
            this.panel9 = new Panel();
            this.textDiluentID = new TextBox();
            this.labMarkerDiluent = new Label();
            this.labMethodError = new Label();
            this.ctrlSelectSample1 = new CtrlSelectSample3();
            this.toolStrip1 = new ToolStrip();
            this.btnHome = new ToolStripButton();
            this.btnBuffer = new ToolStripButton();
            this.btnStow = new ToolStripButton();
            this.btnShowDemo = new ToolStripButton();
            this.btnConvertToDB3 = new ToolStripButton();
            this.tabPage2 = new TabPage();
            this.ctrlRunMethod1 = new ctrlRunMethod();
            this.timerIdle = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.timerChecks = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.contextMenuQueue.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.GBoxLevels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tankGel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankWaste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankGel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankCond)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSamples)).BeginInit();
            this.panel6.SuspendLayout();
            this.panel9.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.ImageScalingSize = new Size(20, 20);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this._statusLabelInterlock,
            this._statusLabelVoltage,
            this._statusLabelCurrent,
            this._statusLabelPressure,
            this.labLED,
            this.labVent,
            this.labWaste,
            this._statusLabelStage,
            this.labGeneral,
            this.labCapArrayRunCount});
            this.statusStrip1.Location = new Point(0, 909);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new Padding(1, 0, 18, 0);
            this.statusStrip1.Size = new Size(1040, 25);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // _statusLabelInterlock
            // 
            this._statusLabelInterlock.Image = ((Image)(resources.GetObject("_statusLabelInterlock.Image")));
            this._statusLabelInterlock.ImageTransparentColor = Color.White;
            this._statusLabelInterlock.Name = "_statusLabelInterlock";
            this._statusLabelInterlock.Size = new Size(107, 20);
            this._statusLabelInterlock.Text = "Hood: Open";
            this._statusLabelInterlock.Visible = false;
            // 
            // _statusLabelVoltage
            // 
            this._statusLabelVoltage.Image = ((Image)(resources.GetObject("_statusLabelVoltage.Image")));
            this._statusLabelVoltage.ImageTransparentColor = Color.White;
            this._statusLabelVoltage.Name = "_statusLabelVoltage";
            this._statusLabelVoltage.Size = new Size(118, 20);
            this._statusLabelVoltage.Text = "Voltage: 0 kV";
            this._statusLabelVoltage.MouseDown += new MouseEventHandler(this._statusLabelVoltage_MouseDown);
            this._statusLabelVoltage.MouseLeave += new EventHandler(this._statusLabelVoltage_MouseLeave);
            // 
            // _statusLabelCurrent
            // 
            this._statusLabelCurrent.Image = ((Image)(resources.GetObject("_statusLabelCurrent.Image")));
            this._statusLabelCurrent.ImageTransparentColor = Color.White;
            this._statusLabelCurrent.Name = "_statusLabelCurrent";
            this._statusLabelCurrent.Size = new Size(120, 20);
            this._statusLabelCurrent.Text = "Current: 0 mA";
            this._statusLabelCurrent.MouseDown += new MouseEventHandler(this._statusLabelCurrent_MouseDown);
            this._statusLabelCurrent.MouseLeave += new EventHandler(this._statusLabelCurrent_MouseLeave);
            // 
            // _statusLabelPressure
            // 
            this._statusLabelPressure.Image = ((Image)(resources.GetObject("_statusLabelPressure.Image")));
            this._statusLabelPressure.ImageTransparentColor = Color.White;
            this._statusLabelPressure.Name = "_statusLabelPressure";
            this._statusLabelPressure.Size = new Size(137, 20);
            this._statusLabelPressure.Text = "Pressure: 10 PSI";
            this._statusLabelPressure.MouseDown += new MouseEventHandler(this._statusLabelPressure_MouseDown);
            this._statusLabelPressure.MouseLeave += new EventHandler(this._statusLabelPressure_MouseLeave);
            // 
            // labLED
            // 
            this.labLED.ActiveLinkColor = Color.Blue;
            this.labLED.Image = ((Image)(resources.GetObject("labLED.Image")));
            this.labLED.ImageTransparentColor = Color.White;
            this.labLED.Name = "labLED";
            this.labLED.Size = new Size(80, 20);
            this.labLED.Text = "LED-NC";
            this.labLED.ToolTipText = "LED On/Off status";
            this.labLED.Visible = false;
            // 
            // labVent
            // 
            this.labVent.Image = ((Image)(resources.GetObject("labVent.Image")));
            this.labVent.ImageTransparentColor = Color.White;
            this.labVent.Name = "labVent";
            this.labVent.Size = new Size(109, 20);
            this.labVent.Text = "Vent: Open  ";
            this.labVent.ToolTipText = "Vent valve open/closed status";
            // 
            // labWaste
            // 
            this.labWaste.Image = ((Image)(resources.GetObject("labWaste.Image")));
            this.labWaste.ImageTransparentColor = Color.White;
            this.labWaste.Name = "labWaste";
            this.labWaste.Size = new Size(125, 20);
            this.labWaste.Text = "Waste: Closed";
            this.labWaste.ToolTipText = "Waste valve open/closed status";
            // 
            // _statusLabelStage
            // 
            this._statusLabelStage.Image = ((Image)(resources.GetObject("_statusLabelStage.Image")));
            this._statusLabelStage.ImageTransparentColor = Color.White;
            this._statusLabelStage.Name = "_statusLabelStage";
            this._statusLabelStage.Size = new Size(74, 20);
            this._statusLabelStage.Text = "Stage: ";
            // 
            // labGeneral
            // 
            this.labGeneral.ActiveLinkColor = Color.ForestGreen;
            this.labGeneral.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.labGeneral.ForeColor = Color.Red;
            this.labGeneral.Name = "labGeneral";
            this.labGeneral.Size = new Size(235, 20);
            this.labGeneral.Spring = true;
            // 
            // labCapArrayRunCount
            // 
            this.labCapArrayRunCount.Name = "labCapArrayRunCount";
            this.labCapArrayRunCount.Size = new Size(103, 20);
            this.labCapArrayRunCount.Text = "Capillary runs:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.ImageScalingSize = new Size(20, 20);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.adminToolStripMenuItem,
            this.utilitiesToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new Padding(8, 2, 0, 2);
            this.menuStrip1.Size = new Size(1040, 28);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.fileManagerToolStripMenuItem,
            this.pROSizeToolStripMenuItem,
            this.logOutToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(44, 24);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // fileManagerToolStripMenuItem
            // 
            this.fileManagerToolStripMenuItem.Name = "fileManagerToolStripMenuItem";
            this.fileManagerToolStripMenuItem.Size = new Size(288, 26);
            this.fileManagerToolStripMenuItem.Text = "File manager";
            this.fileManagerToolStripMenuItem.Click += new EventHandler(this.fileManagerToolStripMenuItem_Click);
            // 
            // pROSizeToolStripMenuItem
            // 
            this.pROSizeToolStripMenuItem.Name = "pROSizeToolStripMenuItem";
            this.pROSizeToolStripMenuItem.Size = new Size(288, 26);
            this.pROSizeToolStripMenuItem.Text = "ProSize data analysis software";
            this.pROSizeToolStripMenuItem.Click += new EventHandler(this.pROSizeToolStripMenuItem_Click);
            // 
            // logOutToolStripMenuItem
            // 
            this.logOutToolStripMenuItem.Name = "logOutToolStripMenuItem";
            this.logOutToolStripMenuItem.Size = new Size(288, 26);
            this.logOutToolStripMenuItem.Text = "Logout";
            this.logOutToolStripMenuItem.Click += new EventHandler(this.LogOutToolStripMenuItemClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(285, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(288, 26);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // adminToolStripMenuItem
            // 
            this.adminToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.changePasswordToolStripMenuItem,
            this.userMaintenanceToolStripMenuItem,
            this.archivePurgeDatabaseToolStripMenuItem,
            this.configurationToolStripMenuItem,
            this.resultsReportSetupToolStripMenuItem,
            this.toolStripMenuItem1,
            this.eventReportToolStripMenuItem,
            this.errorReportToolStripMenuItem,
            this.advanCEConfigToolStripMenuItem});
            this.adminToolStripMenuItem.Name = "adminToolStripMenuItem";
            this.adminToolStripMenuItem.Size = new Size(63, 24);
            this.adminToolStripMenuItem.Text = "&Admin";
            // 
            // changePasswordToolStripMenuItem
            // 
            this.changePasswordToolStripMenuItem.Name = "changePasswordToolStripMenuItem";
            this.changePasswordToolStripMenuItem.Size = new Size(251, 26);
            this.changePasswordToolStripMenuItem.Text = "Change password";
            this.changePasswordToolStripMenuItem.Click += new EventHandler(this.changePasswordToolStripMenuItem_Click);
            // 
            // userMaintenanceToolStripMenuItem
            // 
            this.userMaintenanceToolStripMenuItem.Name = "userMaintenanceToolStripMenuItem";
            this.userMaintenanceToolStripMenuItem.Size = new Size(251, 26);
            this.userMaintenanceToolStripMenuItem.Text = "User maintenance";
            this.userMaintenanceToolStripMenuItem.Click += new EventHandler(this.userMaintenanceToolStripMenuItem_Click);
            // 
            // archivePurgeDatabaseToolStripMenuItem
            // 
            this.archivePurgeDatabaseToolStripMenuItem.Name = "archivePurgeDatabaseToolStripMenuItem";
            this.archivePurgeDatabaseToolStripMenuItem.Size = new Size(251, 26);
            this.archivePurgeDatabaseToolStripMenuItem.Text = "Archive && purge database";
            this.archivePurgeDatabaseToolStripMenuItem.Click += new EventHandler(this.archivePurgeDatabaseToolStripMenuItem_Click);
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Size = new Size(251, 26);
            this.configurationToolStripMenuItem.Text = "Configuration";
            this.configurationToolStripMenuItem.Click += new EventHandler(this.configurationToolStripMenuItem_Click);
            // 
            // resultsReportSetupToolStripMenuItem
            // 
            this.resultsReportSetupToolStripMenuItem.Name = "resultsReportSetupToolStripMenuItem";
            this.resultsReportSetupToolStripMenuItem.Size = new Size(251, 26);
            this.resultsReportSetupToolStripMenuItem.Text = "Results report setup";
            this.resultsReportSetupToolStripMenuItem.Click += new EventHandler(this.resultsReportSetupToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(248, 6);
            // 
            // eventReportToolStripMenuItem
            // 
            this.eventReportToolStripMenuItem.Enabled = false;
            this.eventReportToolStripMenuItem.Name = "eventReportToolStripMenuItem";
            this.eventReportToolStripMenuItem.Size = new Size(251, 26);
            this.eventReportToolStripMenuItem.Text = "Event report";
            this.eventReportToolStripMenuItem.Click += new EventHandler(this.eventReportToolStripMenuItem_Click);
            // 
            // errorReportToolStripMenuItem
            // 
            this.errorReportToolStripMenuItem.Name = "errorReportToolStripMenuItem";
            this.errorReportToolStripMenuItem.Size = new Size(251, 26);
            this.errorReportToolStripMenuItem.Text = "Error report";
            this.errorReportToolStripMenuItem.Click += new EventHandler(this.errorReportToolStripMenuItem_Click);
            // 
            // advanCEConfigToolStripMenuItem
            // 
            this.advanCEConfigToolStripMenuItem.Name = "advanCEConfigToolStripMenuItem";
            this.advanCEConfigToolStripMenuItem.Size = new Size(251, 26);
            this.advanCEConfigToolStripMenuItem.Text = "AdvanCE config";
            this.advanCEConfigToolStripMenuItem.Click += new EventHandler(this.advanCEConfigToolStripMenuItem_Click);
            // 
            // utilitiesToolStripMenuItem
            // 
            this.utilitiesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.capillaryAlignmentToolStripMenuItem,
            this.methodEditorToolStripMenuItem,
            this.hardwareIOToolStripMenuItem,
            this.purgeToolStripMenuItem,
            this.solutionLevelsToolStripMenuItem,
            this.cleanResVentValveMenuItem,
            this.resultsDashboardToolStripMenuItem,
            this.fillCapillariesWDyeToolStripMenuItem});
            this.utilitiesToolStripMenuItem.Name = "utilitiesToolStripMenuItem";
            this.utilitiesToolStripMenuItem.Size = new Size(72, 24);
            this.utilitiesToolStripMenuItem.Text = "&Utilities";
            // 
            // capillaryAlignmentToolStripMenuItem
            // 
            this.capillaryAlignmentToolStripMenuItem.Name = "capillaryAlignmentToolStripMenuItem";
            this.capillaryAlignmentToolStripMenuItem.Size = new Size(253, 26);
            this.capillaryAlignmentToolStripMenuItem.Text = "Capillary alignment";
            this.capillaryAlignmentToolStripMenuItem.Click += new EventHandler(this.capillaryAlignmentToolStripMenuItem_Click);
            // 
            // methodEditorToolStripMenuItem
            // 
            this.methodEditorToolStripMenuItem.Name = "methodEditorToolStripMenuItem";
            this.methodEditorToolStripMenuItem.Size = new Size(253, 26);
            this.methodEditorToolStripMenuItem.Text = "Method editor";
            this.methodEditorToolStripMenuItem.Click += new EventHandler(this.methodEditorToolStripMenuItem_Click);
            // 
            // hardwareIOToolStripMenuItem
            // 
            this.hardwareIOToolStripMenuItem.Name = "hardwareIOToolStripMenuItem";
            this.hardwareIOToolStripMenuItem.Size = new Size(253, 26);
            this.hardwareIOToolStripMenuItem.Text = "Hardware I/O";
            this.hardwareIOToolStripMenuItem.Click += new EventHandler(this.hardwareIOToolStripMenuItem_Click);
            // 
            // purgeToolStripMenuItem
            // 
            this.purgeToolStripMenuItem.Name = "purgeToolStripMenuItem";
            this.purgeToolStripMenuItem.Size = new Size(253, 26);
            this.purgeToolStripMenuItem.Text = "Prime";
            this.purgeToolStripMenuItem.ToolTipText = "Pump the selected solution through the tubes to the waste container.";
            this.purgeToolStripMenuItem.Click += new EventHandler(this.primeToolStripMenuItem_Click);
            // 
            // solutionLevelsToolStripMenuItem
            // 
            this.solutionLevelsToolStripMenuItem.Name = "solutionLevelsToolStripMenuItem";
            this.solutionLevelsToolStripMenuItem.Size = new Size(253, 26);
            this.solutionLevelsToolStripMenuItem.Text = "Solution levels";
            this.solutionLevelsToolStripMenuItem.Click += new EventHandler(this.SolutionLevelsToolStripMenuItemClick);
            // 
            // cleanResVentValveMenuItem
            // 
            this.cleanResVentValveMenuItem.Name = "cleanResVentValveMenuItem";
            this.cleanResVentValveMenuItem.Size = new Size(253, 26);
            this.cleanResVentValveMenuItem.Text = "Clean reservoir vent valve";
            this.cleanResVentValveMenuItem.Click += new EventHandler(this.cleanResVentValveMenuItem_Click);
            // 
            // resultsDashboardToolStripMenuItem
            // 
            this.resultsDashboardToolStripMenuItem.Name = "resultsDashboardToolStripMenuItem";
            this.resultsDashboardToolStripMenuItem.Size = new Size(253, 26);
            this.resultsDashboardToolStripMenuItem.Text = "Results dashboard";
            this.resultsDashboardToolStripMenuItem.Click += new EventHandler(this.resultsDashboardToolStripMenuItem_Click);
            // 
            // fillCapillariesWDyeToolStripMenuItem
            // 
            this.fillCapillariesWDyeToolStripMenuItem.Name = "fillCapillariesWDyeToolStripMenuItem";
            this.fillCapillariesWDyeToolStripMenuItem.Size = new Size(253, 26);
            this.fillCapillariesWDyeToolStripMenuItem.Text = "Fill capillaries with dye";
            this.fillCapillariesWDyeToolStripMenuItem.Visible = false;
            this.fillCapillariesWDyeToolStripMenuItem.Click += new EventHandler(this.fillCapillariesWDyeToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.usersManualToolStripMenuItem,
            this.tutorialvideosToolStripMenuItem,
            this.toolStripMenuItem2,
            this.aboutToolStripMenuItem,
            this.aboutFirmwareToolStripMenuItem,
            this.endUserLicenseAgreementEULAToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(51, 24);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // usersManualToolStripMenuItem
            // 
            this.usersManualToolStripMenuItem.Name = "usersManualToolStripMenuItem";
            this.usersManualToolStripMenuItem.Size = new Size(219, 26);
            this.usersManualToolStripMenuItem.Text = "User manual";
            // 
            // tutorialvideosToolStripMenuItem
            // 
            this.tutorialvideosToolStripMenuItem.Name = "tutorialvideosToolStripMenuItem";
            this.tutorialvideosToolStripMenuItem.Size = new Size(219, 26);
            this.tutorialvideosToolStripMenuItem.Text = "Tutorial videos";
            this.tutorialvideosToolStripMenuItem.Click += new EventHandler(this.tutorialvideosToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(216, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new Size(219, 26);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // aboutFirmwareToolStripMenuItem
            // 
            this.aboutFirmwareToolStripMenuItem.Name = "aboutFirmwareToolStripMenuItem";
            this.aboutFirmwareToolStripMenuItem.Size = new Size(219, 26);
            this.aboutFirmwareToolStripMenuItem.Text = "About firmware";
            this.aboutFirmwareToolStripMenuItem.Click += new EventHandler(this.aboutFirmwareToolStripMenuItem_Click);
            // 
            // endUserLicenseAgreementEULAToolStripMenuItem
            // 
            this.endUserLicenseAgreementEULAToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.endUserLicenseAgreementEULAToolStripMenuItem1,
            this.openSourceNoticeToolStripMenuItem});
            this.endUserLicenseAgreementEULAToolStripMenuItem.Name = "endUserLicenseAgreementEULAToolStripMenuItem";
            this.endUserLicenseAgreementEULAToolStripMenuItem.Size = new Size(219, 26);
            this.endUserLicenseAgreementEULAToolStripMenuItem.Text = "License Agreements";
            // 
            // endUserLicenseAgreementEULAToolStripMenuItem1
            // 
            this.endUserLicenseAgreementEULAToolStripMenuItem1.Name = "endUserLicenseAgreementEULAToolStripMenuItem1";
            this.endUserLicenseAgreementEULAToolStripMenuItem1.Size = new Size(326, 26);
            this.endUserLicenseAgreementEULAToolStripMenuItem1.Text = "End User License Agreement (EULA)";
            this.endUserLicenseAgreementEULAToolStripMenuItem1.Click += new EventHandler(this.endUserLicenseAgreementEULAToolStripMenuItem1_Click);
            // 
            // openSourceNoticeToolStripMenuItem
            // 
            this.openSourceNoticeToolStripMenuItem.Name = "openSourceNoticeToolStripMenuItem";
            this.openSourceNoticeToolStripMenuItem.Size = new Size(326, 26);
            this.openSourceNoticeToolStripMenuItem.Text = "Open Source Notice";
            this.openSourceNoticeToolStripMenuItem.Click += new EventHandler(this.openSourceNoticeToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 28);
            this.tabControl1.Margin = new Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(1040, 881);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.toolStrip1);
            this.tabPage1.Location = new Point(4, 27);
            this.tabPage1.Margin = new Padding(4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(4);
            this.tabPage1.Size = new Size(1032, 850);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Operation";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(4, 488);
            this.panel2.Margin = new Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1024, 358);
            this.panel2.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.flowLayoutPanel1);
            this.panel4.Controls.Add(this.toolStrip3);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(395, 0);
            this.panel4.Margin = new Padding(4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(625, 354);
            this.panel4.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AllowDrop = true;
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = Color.White;
            this.flowLayoutPanel1.ContextMenuStrip = this.contextMenuQueue;
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(0, 38);
            this.flowLayoutPanel1.Margin = new Padding(4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(625, 316);
            this.flowLayoutPanel1.TabIndex = 2;
            this.flowLayoutPanel1.WrapContents = false;
            this.flowLayoutPanel1.ControlAdded += new ControlEventHandler(this.flowLayoutPanel1_ControlAdded);
            this.flowLayoutPanel1.DragDrop += new DragEventHandler(this.flowLayoutPanel1_DragDrop);
            this.flowLayoutPanel1.DragEnter += new DragEventHandler(this.flowLayoutPanel1_DragEnter);
            // 
            // contextMenuQueue
            // 
            this.contextMenuQueue.ImageScalingSize = new Size(20, 20);
            this.contextMenuQueue.Items.AddRange(new ToolStripItem[] {
            this.insertPauseToolStripMenuItem,
            this.insertPrimeToolStripMenuItem});
            this.contextMenuQueue.Name = "contextMenuQueue";
            this.contextMenuQueue.Size = new Size(157, 52);
            // 
            // insertPauseToolStripMenuItem
            // 
            this.insertPauseToolStripMenuItem.Name = "insertPauseToolStripMenuItem";
            this.insertPauseToolStripMenuItem.Size = new Size(156, 24);
            this.insertPauseToolStripMenuItem.Text = "&Insert Pause";
            this.insertPauseToolStripMenuItem.Click += new EventHandler(this.insertPauseToolStripMenuItem_Click);
            // 
            // insertPrimeToolStripMenuItem
            // 
            this.insertPrimeToolStripMenuItem.Name = "insertPrimeToolStripMenuItem";
            this.insertPrimeToolStripMenuItem.Size = new Size(156, 24);
            this.insertPrimeToolStripMenuItem.Text = "Insert &Prime";
            this.insertPrimeToolStripMenuItem.Click += new EventHandler(this.insertPrimeToolStripMenuItem_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.BackColor = SystemColors.ActiveCaption;
            this.toolStrip3.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip3.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip3.ImageScalingSize = new Size(20, 20);
            this.toolStrip3.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel3,
            this.toolStripSeparator3,
            this.btnRun,
            this.btnPause,
            this.toolStripSeparator2,
            this.btnClearQueue});
            this.toolStrip3.Location = new Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new Size(625, 38);
            this.toolStrip3.TabIndex = 1;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.ForeColor = Color.Black;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(105, 35);
            this.toolStripLabel3.Text = "Method Queue";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 38);
            // 
            // btnRun
            // 
            this.btnRun.Alignment = ToolStripItemAlignment.Right;
            this.btnRun.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnRun.Image = ((Image)(resources.GetObject("btnRun.Image")));
            this.btnRun.ImageScaling = ToolStripItemImageScaling.None;
            this.btnRun.ImageTransparentColor = Color.White;
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new Size(34, 35);
            this.btnRun.Text = "Start";
            this.btnRun.ToolTipText = "Start running the methods on the queue.";
            this.btnRun.Click += new EventHandler(this.btnRun_Click);
            // 
            // btnPause
            // 
            this.btnPause.Alignment = ToolStripItemAlignment.Right;
            this.btnPause.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnPause.Enabled = false;
            this.btnPause.Image = ((Image)(resources.GetObject("btnPause.Image")));
            this.btnPause.ImageScaling = ToolStripItemImageScaling.None;
            this.btnPause.ImageTransparentColor = Color.White;
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new Size(34, 35);
            this.btnPause.Text = "Pause";
            this.btnPause.ToolTipText = "Pause running after the current job.";
            this.btnPause.Click += new EventHandler(this.btnPause_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 38);
            // 
            // btnClearQueue
            // 
            this.btnClearQueue.Alignment = ToolStripItemAlignment.Right;
            this.btnClearQueue.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnClearQueue.Image = ((Image)(resources.GetObject("btnClearQueue.Image")));
            this.btnClearQueue.ImageScaling = ToolStripItemImageScaling.None;
            this.btnClearQueue.ImageTransparentColor = Color.Blue;
            this.btnClearQueue.Name = "btnClearQueue";
            this.btnClearQueue.Size = new Size(34, 35);
            this.btnClearQueue.Text = "Clear";
            this.btnClearQueue.ToolTipText = "Clear the method queue";
            this.btnClearQueue.Click += new EventHandler(this.BtnClearQueueClick);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.GBoxLevels);
            this.panel5.Controls.Add(this.linkEditSep1);
            this.panel5.Controls.Add(this.linkRunRow);
            this.panel5.Controls.Add(this.labSelectRow);
            this.panel5.Controls.Add(this.linkCondMethod);
            this.panel5.Controls.Add(this.linkRunCond);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.linkEditSep2);
            this.panel5.Controls.Add(this.linkRunTray);
            this.panel5.Controls.Add(this.labSelectTray);
            this.panel5.Dock = DockStyle.Left;
            this.panel5.Location = new Point(0, 0);
            this.panel5.Margin = new Padding(4);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(395, 354);
            this.panel5.TabIndex = 1;
            // 
            // GBoxLevels
            // 
            this.GBoxLevels.Controls.Add(this.labGel2);
            this.GBoxLevels.Controls.Add(this.labGel1);
            this.GBoxLevels.Controls.Add(this.labWaste1);
            this.GBoxLevels.Controls.Add(this.labCond);
            this.GBoxLevels.Controls.Add(this.tankGel2);
            this.GBoxLevels.Controls.Add(this.tankWaste);
            this.GBoxLevels.Controls.Add(this.tankGel1);
            this.GBoxLevels.Controls.Add(this.tankCond);
            this.GBoxLevels.Location = new Point(4, 184);
            this.GBoxLevels.Margin = new Padding(4);
            this.GBoxLevels.Name = "GBoxLevels";
            this.GBoxLevels.Padding = new Padding(4);
            this.GBoxLevels.Size = new Size(384, 176);
            this.GBoxLevels.TabIndex = 32;
            this.GBoxLevels.TabStop = false;
            this.GBoxLevels.Text = "Bottle Levels";
            // 
            // labGel2
            // 
            this.labGel2.Location = new Point(198, 20);
            this.labGel2.Margin = new Padding(4, 0, 4, 0);
            this.labGel2.Name = "labGel2";
            this.labGel2.Size = new Size(78, 21);
            this.labGel2.TabIndex = 12;
            this.labGel2.Text = "0000";
            this.labGel2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labGel1
            // 
            this.labGel1.Location = new Point(108, 20);
            this.labGel1.Margin = new Padding(4, 0, 4, 0);
            this.labGel1.Name = "labGel1";
            this.labGel1.Size = new Size(78, 21);
            this.labGel1.TabIndex = 11;
            this.labGel1.Text = "0000";
            this.labGel1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labWaste1
            // 
            this.labWaste1.Location = new Point(18, 20);
            this.labWaste1.Margin = new Padding(4, 0, 4, 0);
            this.labWaste1.Name = "labWaste1";
            this.labWaste1.Size = new Size(78, 21);
            this.labWaste1.TabIndex = 10;
            this.labWaste1.Text = "0000";
            this.labWaste1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labCond
            // 
            this.labCond.Location = new Point(288, 20);
            this.labCond.Margin = new Padding(4, 0, 4, 0);
            this.labCond.Name = "labCond";
            this.labCond.Size = new Size(78, 21);
            this.labCond.TabIndex = 9;
            this.labCond.Text = "0000";
            this.labCond.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tankGel2
            // 
            this.tankGel2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.tankGel2.Caption = "Gel 2";
            this.tankGel2.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
            this.tankGel2.FillColor = Color.Blue;
            this.tankGel2.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.tankGel2.Location = new Point(198, 41);
            this.tankGel2.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.tankGel2.Margin = new Padding(4);
            this.tankGel2.Name = "tankGel2";
            this.tankGel2.Range = new NationalInstruments.UI.Range(0D, 100D);
            this.tankGel2.Size = new Size(78, 56);
            this.tankGel2.TabIndex = 8;
            this.tankGel2.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "G5");
            // 
            // tankWaste
            // 
            this.tankWaste.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.tankWaste.Caption = "Waste";
            this.tankWaste.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
            this.tankWaste.FillColor = Color.Yellow;
            this.tankWaste.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.tankWaste.Location = new Point(18, 41);
            this.tankWaste.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.tankWaste.Margin = new Padding(4);
            this.tankWaste.Name = "tankWaste";
            this.tankWaste.Range = new NationalInstruments.UI.Range(0D, 100D);
            this.tankWaste.Size = new Size(78, 56);
            this.tankWaste.TabIndex = 7;
            this.tankWaste.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "G5");
            // 
            // tankGel1
            // 
            this.tankGel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.tankGel1.AntiAliased = false;
            this.tankGel1.Caption = "Gel 1";
            this.tankGel1.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
            this.tankGel1.FillColor = Color.Indigo;
            this.tankGel1.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.tankGel1.Location = new Point(108, 41);
            this.tankGel1.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.tankGel1.Margin = new Padding(4);
            this.tankGel1.Name = "tankGel1";
            this.tankGel1.Range = new NationalInstruments.UI.Range(0D, 100D);
            this.tankGel1.Size = new Size(78, 56);
            this.tankGel1.TabIndex = 5;
            this.tankGel1.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "G5");
            // 
            // tankCond
            // 
            this.tankCond.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.tankCond.Caption = "Cond.";
            this.tankCond.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
            this.tankCond.FillColor = Color.Red;
            this.tankCond.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.tankCond.Location = new Point(288, 41);
            this.tankCond.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.tankCond.Margin = new Padding(4);
            this.tankCond.Name = "tankCond";
            this.tankCond.Range = new NationalInstruments.UI.Range(0D, 100D);
            this.tankCond.Size = new Size(78, 56);
            this.tankCond.TabIndex = 6;
            this.tankCond.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "G5");
            // 
            // linkEditSep1
            // 
            this.linkEditSep1.AutoSize = true;
            this.linkEditSep1.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkEditSep1.Location = new Point(154, 38);
            this.linkEditSep1.Margin = new Padding(4, 0, 4, 0);
            this.linkEditSep1.Name = "linkEditSep1";
            this.linkEditSep1.Size = new Size(89, 18);
            this.linkEditSep1.TabIndex = 28;
            this.linkEditSep1.TabStop = true;
            this.linkEditSep1.Text = "Edit method";
            this.linkEditSep1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkEditSep_LinkClicked);
            // 
            // linkRunRow
            // 
            this.linkRunRow.AutoSize = true;
            this.linkRunRow.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkRunRow.Location = new Point(4, 36);
            this.linkRunRow.Margin = new Padding(4, 0, 4, 0);
            this.linkRunRow.Name = "linkRunRow";
            this.linkRunRow.Size = new Size(97, 18);
            this.linkRunRow.TabIndex = 27;
            this.linkRunRow.TabStop = true;
            this.linkRunRow.Text = "Add to queue";
            this.linkRunRow.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkRunRow_LinkClicked);
            // 
            // labSelectRow
            // 
            this.labSelectRow.AutoSize = true;
            this.labSelectRow.Font = new Font("Roboto", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labSelectRow.Location = new Point(4, 11);
            this.labSelectRow.Margin = new Padding(4, 0, 4, 0);
            this.labSelectRow.Name = "labSelectRow";
            this.labSelectRow.Size = new Size(163, 20);
            this.labSelectRow.TabIndex = 26;
            this.labSelectRow.Text = "Run Selected Group";
            // 
            // linkCondMethod
            // 
            this.linkCondMethod.AutoSize = true;
            this.linkCondMethod.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkCondMethod.Location = new Point(154, 164);
            this.linkCondMethod.Margin = new Padding(4, 0, 4, 0);
            this.linkCondMethod.Name = "linkCondMethod";
            this.linkCondMethod.Size = new Size(89, 18);
            this.linkCondMethod.TabIndex = 25;
            this.linkCondMethod.TabStop = true;
            this.linkCondMethod.Text = "Edit method";
            this.linkCondMethod.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkCondMethod_LinkClicked);
            // 
            // linkRunCond
            // 
            this.linkRunCond.AutoSize = true;
            this.linkRunCond.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkRunCond.Location = new Point(4, 162);
            this.linkRunCond.Margin = new Padding(4, 0, 4, 0);
            this.linkRunCond.Name = "linkRunCond";
            this.linkRunCond.Size = new Size(97, 18);
            this.linkRunCond.TabIndex = 24;
            this.linkRunCond.TabStop = true;
            this.linkRunCond.Text = "Add to queue";
            this.linkRunCond.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkRunCond_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Roboto", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(4, 138);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(240, 20);
            this.label3.TabIndex = 23;
            this.label3.Text = "Capillary Array - Conditioning";
            // 
            // linkEditSep2
            // 
            this.linkEditSep2.AutoSize = true;
            this.linkEditSep2.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkEditSep2.Location = new Point(154, 101);
            this.linkEditSep2.Margin = new Padding(4, 0, 4, 0);
            this.linkEditSep2.Name = "linkEditSep2";
            this.linkEditSep2.Size = new Size(89, 18);
            this.linkEditSep2.TabIndex = 22;
            this.linkEditSep2.TabStop = true;
            this.linkEditSep2.Text = "Edit method";
            this.linkEditSep2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkEditSep_LinkClicked);
            // 
            // linkRunTray
            // 
            this.linkRunTray.AutoSize = true;
            this.linkRunTray.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkRunTray.Location = new Point(4, 100);
            this.linkRunTray.Margin = new Padding(4, 0, 4, 0);
            this.linkRunTray.Name = "linkRunTray";
            this.linkRunTray.Size = new Size(97, 18);
            this.linkRunTray.TabIndex = 21;
            this.linkRunTray.TabStop = true;
            this.linkRunTray.Text = "Add to queue";
            this.linkRunTray.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkRunTrayLinkClicked);
            // 
            // labSelectTray
            // 
            this.labSelectTray.AutoSize = true;
            this.labSelectTray.Font = new Font("Roboto", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labSelectTray.Location = new Point(4, 75);
            this.labSelectTray.Margin = new Padding(4, 0, 4, 0);
            this.labSelectTray.Name = "labSelectTray";
            this.labSelectTray.Size = new Size(128, 20);
            this.labSelectTray.TabIndex = 20;
            this.labSelectTray.Text = "Run Entire Tray";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(4, 54);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1024, 434);
            this.panel1.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Margin = new Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1020, 430);
            this.panel3.TabIndex = 0;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Controls.Add(this.linkResetTray);
            this.panel7.Controls.Add(this.linkSaveTray);
            this.panel7.Controls.Add(this.linkResetSampData);
            this.panel7.Controls.Add(this.linkSaveData);
            this.panel7.Controls.Add(this.linkLoadData);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Location = new Point(395, 0);
            this.panel7.Margin = new Padding(4);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(625, 430);
            this.panel7.TabIndex = 11;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.dataGridSamples);
            this.panel8.Controls.Add(this.vScrollBar1);
            this.panel8.Dock = DockStyle.Top;
            this.panel8.Location = new Point(0, 0);
            this.panel8.Margin = new Padding(4);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(625, 398);
            this.panel8.TabIndex = 17;
            // 
            // dataGridSamples
            // 
            this.dataGridSamples.AllowUserToAddRows = false;
            this.dataGridSamples.AllowUserToDeleteRows = false;
            this.dataGridSamples.AllowUserToResizeRows = false;
            this.dataGridSamples.BackgroundColor = Color.White;
            this.dataGridSamples.ColumnHeadersHeight = 28;
            this.dataGridSamples.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridSamples.Columns.AddRange(new DataGridViewColumn[] {
            this._colCapillary,
            this.colWell,
            this._colSampleID});
            this.dataGridSamples.Dock = DockStyle.Fill;
            this.dataGridSamples.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridSamples.Location = new Point(0, 0);
            this.dataGridSamples.Margin = new Padding(4);
            this.dataGridSamples.MultiSelect = false;
            this.dataGridSamples.Name = "dataGridSamples";
            this.dataGridSamples.RowHeadersVisible = false;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridSamples.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridSamples.RowTemplate.Height = 24;
            this.dataGridSamples.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridSamples.Size = new Size(608, 398);
            this.dataGridSamples.StandardTab = true;
            this.dataGridSamples.TabIndex = 11;
            this.dataGridSamples.CellBeginEdit += new DataGridViewCellCancelEventHandler(this._dataGridView_CellBeginEdit);
            this.dataGridSamples.CellEndEdit += new DataGridViewCellEventHandler(this._dataGridView_CellEndEdit);
            this.dataGridSamples.CellMouseDown += new DataGridViewCellMouseEventHandler(this._dataGridView_CellMouseDown);
            // 
            // _colCapillary
            // 
            this._colCapillary.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this._colCapillary.DefaultCellStyle = dataGridViewCellStyle2;
            this._colCapillary.FillWeight = 90F;
            this._colCapillary.HeaderText = "Capillary";
            this._colCapillary.Name = "_colCapillary";
            this._colCapillary.ReadOnly = true;
            this._colCapillary.Width = 95;
            // 
            // colWell
            // 
            this.colWell.FillWeight = 60F;
            this.colWell.HeaderText = "Well";
            this.colWell.Name = "colWell";
            this.colWell.ReadOnly = true;
            this.colWell.Width = 60;
            // 
            // _colSampleID
            // 
            this._colSampleID.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this._colSampleID.HeaderText = "Sample ID";
            this._colSampleID.MaxInputLength = 100;
            this._colSampleID.Name = "_colSampleID";
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = DockStyle.Right;
            this.vScrollBar1.LargeChange = 12;
            this.vScrollBar1.Location = new Point(608, 0);
            this.vScrollBar1.Maximum = 105;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new Size(17, 398);
            this.vScrollBar1.TabIndex = 13;
            this.vScrollBar1.Value = 1;
            this.vScrollBar1.Scroll += new ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // linkResetTray
            // 
            this.linkResetTray.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.linkResetTray.AutoSize = true;
            this.linkResetTray.Location = new Point(428, 405);
            this.linkResetTray.Margin = new Padding(4, 0, 4, 0);
            this.linkResetTray.Name = "linkResetTray";
            this.linkResetTray.Size = new Size(75, 18);
            this.linkResetTray.TabIndex = 16;
            this.linkResetTray.TabStop = true;
            this.linkResetTray.Text = "Reset tray";
            this.linkResetTray.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkResetTray_LinkClicked);
            // 
            // linkSaveTray
            // 
            this.linkSaveTray.AutoSize = true;
            this.linkSaveTray.Location = new Point(121, 405);
            this.linkSaveTray.Margin = new Padding(4, 0, 4, 0);
            this.linkSaveTray.Name = "linkSaveTray";
            this.linkSaveTray.Size = new Size(69, 18);
            this.linkSaveTray.TabIndex = 15;
            this.linkSaveTray.TabStop = true;
            this.linkSaveTray.Text = "Save tray";
            this.linkSaveTray.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLSaveTray_LinkClicked);
            // 
            // linkResetSampData
            // 
            this.linkResetSampData.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.linkResetSampData.AutoSize = true;
            this.linkResetSampData.Location = new Point(334, 405);
            this.linkResetSampData.Margin = new Padding(4, 0, 4, 0);
            this.linkResetSampData.Name = "linkResetSampData";
            this.linkResetSampData.Size = new Size(75, 18);
            this.linkResetSampData.TabIndex = 14;
            this.linkResetSampData.TabStop = true;
            this.linkResetSampData.Text = "Reset row";
            this.linkResetSampData.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkResetSampData_LinkClicked);
            // 
            // linkSaveData
            // 
            this.linkSaveData.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.linkSaveData.AutoSize = true;
            this.linkSaveData.Enabled = false;
            this.linkSaveData.Location = new Point(199, 405);
            this.linkSaveData.Margin = new Padding(4, 0, 4, 0);
            this.linkSaveData.Name = "linkSaveData";
            this.linkSaveData.Size = new Size(130, 18);
            this.linkSaveData.TabIndex = 13;
            this.linkSaveData.TabStop = true;
            this.linkSaveData.Text = "Save selected row";
            this.linkSaveData.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkSaveData_LinkClicked);
            // 
            // linkLoadData
            // 
            this.linkLoadData.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.linkLoadData.AutoSize = true;
            this.linkLoadData.Enabled = false;
            this.linkLoadData.Location = new Point(8, 405);
            this.linkLoadData.Margin = new Padding(4, 0, 4, 0);
            this.linkLoadData.Name = "linkLoadData";
            this.linkLoadData.Size = new Size(101, 18);
            this.linkLoadData.TabIndex = 12;
            this.linkLoadData.TabStop = true;
            this.linkLoadData.Text = "Load from file";
            this.linkLoadData.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLoadData_LinkClicked);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel9);
            this.panel6.Controls.Add(this.labMethodError);
            this.panel6.Controls.Add(this.ctrlSelectSample1);
            this.panel6.Dock = DockStyle.Left;
            this.panel6.Location = new Point(0, 0);
            this.panel6.Margin = new Padding(4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(395, 430);
            this.panel6.TabIndex = 13;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.textDiluentID);
            this.panel9.Controls.Add(this.labMarkerDiluent);
            this.panel9.Dock = DockStyle.Fill;
            this.panel9.Location = new Point(0, 355);
            this.panel9.Margin = new Padding(4);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(395, 46);
            this.panel9.TabIndex = 14;
            // 
            // textDiluentID
            // 
            this.textDiluentID.Location = new Point(145, 9);
            this.textDiluentID.Margin = new Padding(4);
            this.textDiluentID.Name = "textDiluentID";
            this.textDiluentID.Size = new Size(242, 26);
            this.textDiluentID.TabIndex = 45;
            this.textDiluentID.KeyPress += new KeyPressEventHandler(this.textDiluentID_KeyPress);
            // 
            // labMarkerDiluent
            // 
            this.labMarkerDiluent.Location = new Point(8, 12);
            this.labMarkerDiluent.Margin = new Padding(4, 0, 4, 0);
            this.labMarkerDiluent.Name = "labMarkerDiluent";
            this.labMarkerDiluent.Size = new Size(130, 21);
            this.labMarkerDiluent.TabIndex = 44;
            this.labMarkerDiluent.Text = "Diluent marker";
            this.labMarkerDiluent.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labMethodError
            // 
            this.labMethodError.BackColor = Color.White;
            this.labMethodError.Dock = DockStyle.Bottom;
            this.labMethodError.Font = new Font("Roboto", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labMethodError.ForeColor = Color.Red;
            this.labMethodError.Location = new Point(0, 401);
            this.labMethodError.Margin = new Padding(4, 0, 4, 0);
            this.labMethodError.Name = "labMethodError";
            this.labMethodError.Size = new Size(395, 29);
            this.labMethodError.TabIndex = 13;
            this.labMethodError.Text = "label1";
            this.labMethodError.TextAlign = ContentAlignment.MiddleCenter;
            this.labMethodError.Visible = false;
            // 
            // ctrlSelectSample1
            // 
            this.ctrlSelectSample1.BackColor = Color.White;
            this.ctrlSelectSample1.BackgroundImageLayout = ImageLayout.Center;
            this.ctrlSelectSample1.BorderStyle = BorderStyle.Fixed3D;
            this.ctrlSelectSample1.ColorSelRows = Color.Aqua;
            this.ctrlSelectSample1.CtrlSelectOn = true;
            this.ctrlSelectSample1.CurrentTabPreferences = default(TabPreferences);
            this.ctrlSelectSample1.CurrentVisualPreferences = null;
            this.ctrlSelectSample1.Dock = DockStyle.Top;
            this.ctrlSelectSample1.Font = new Font("Roboto", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ctrlSelectSample1.Location = new Point(0, 0);
            this.ctrlSelectSample1.Margin = new Padding(5);
            this.ctrlSelectSample1.Name = "ctrlSelectSample1";
            this.ctrlSelectSample1.SelectByColumn = false;
            this.ctrlSelectSample1.SelectedCols = new bool[12];
            this.ctrlSelectSample1.SelectedRows = new bool[8];
            this.ctrlSelectSample1.SelRow = ((short)(-1));
            this.ctrlSelectSample1.Size = new Size(395, 355);
            this.ctrlSelectSample1.TabIndex = 12;
            this.ctrlSelectSample1.TrayName = "";
            this.ctrlSelectSample1.SampleSelected += new EventHandler(this.ctrlSelectSample1_SampleSelected);
            this.ctrlSelectSample1.TrayVialSelected += new EventHandler(this.ctrlSelectSample1_TrayVialSelected);
            this.ctrlSelectSample1.ClearedSelection += new EventHandler(this.ctrlSelectSample1_ClearedSelection);
            this.ctrlSelectSample1.TraySelected += new EventHandler(this.ctrlSelectSample1_TraySelected);
            this.ctrlSelectSample1.TrayNameExited += new EventHandler(this.ctrlSelectSample1_TrayNameExited);
            this.ctrlSelectSample1.PropertyChanged += new PropertyChangedEventHandler(this.ctrlSelectSample1_PropertyChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = SystemColors.ActiveCaption;
            this.toolStrip1.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnHome,
            this.btnBuffer,
            this.btnStow,
            this.btnShowDemo,
            this.btnConvertToDB3});
            this.toolStrip1.Location = new Point(4, 4);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1024, 50);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnHome
            // 
            this.btnHome.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnHome.Image = ((Image)(resources.GetObject("btnHome.Image")));
            this.btnHome.ImageScaling = ToolStripItemImageScaling.None;
            this.btnHome.ImageTransparentColor = Color.Magenta;
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new Size(82, 47);
            this.btnHome.Text = "Park";
            this.btnHome.ToolTipText = "Park the stage";
            this.btnHome.Click += new EventHandler(this.btnHome_Click);
            // 
            // btnBuffer
            // 
            this.btnBuffer.Image = ((Image)(resources.GetObject("btnBuffer.Image")));
            this.btnBuffer.ImageScaling = ToolStripItemImageScaling.None;
            this.btnBuffer.ImageTransparentColor = Color.Magenta;
            this.btnBuffer.Name = "btnBuffer";
            this.btnBuffer.Size = new Size(92, 47);
            this.btnBuffer.Text = "Buffer";
            this.btnBuffer.ToolTipText = "Move the buffer solution to the capillary tips";
            this.btnBuffer.Click += new EventHandler(this.btnBuffer_Click);
            // 
            // btnStow
            // 
            this.btnStow.Image = ((Image)(resources.GetObject("btnStow.Image")));
            this.btnStow.ImageScaling = ToolStripItemImageScaling.None;
            this.btnStow.ImageTransparentColor = Color.Magenta;
            this.btnStow.Name = "btnStow";
            this.btnStow.Size = new Size(88, 47);
            this.btnStow.Text = "Store";
            this.btnStow.ToolTipText = "Move the storage solution to the capillary tips";
            this.btnStow.Click += new EventHandler(this.btnStow_Click);
            // 
            // btnShowDemo
            // 
            this.btnShowDemo.Image = ((Image)(resources.GetObject("btnShowDemo.Image")));
            this.btnShowDemo.ImageTransparentColor = Color.Blue;
            this.btnShowDemo.Name = "btnShowDemo";
            this.btnShowDemo.Size = new Size(109, 47);
            this.btnShowDemo.Text = "ShowDemo";
            this.btnShowDemo.Visible = false;
            this.btnShowDemo.Click += new EventHandler(this.btnShowDemo_Click);
            // 
            // btnConvertToDB3
            // 
            this.btnConvertToDB3.Enabled = false;
            this.btnConvertToDB3.Image = ((Image)(resources.GetObject("btnConvertToDB3.Image")));
            this.btnConvertToDB3.ImageTransparentColor = Color.Blue;
            this.btnConvertToDB3.Name = "btnConvertToDB3";
            this.btnConvertToDB3.Size = new Size(168, 47);
            this.btnConvertToDB3.Text = "Convert RAW to DB3";
            this.btnConvertToDB3.Visible = false;
            this.btnConvertToDB3.Click += new EventHandler(this.btnConvertToDB3_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ctrlRunMethod1);
            this.tabPage2.Location = new Point(4, 27);
            this.tabPage2.Margin = new Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(4);
            this.tabPage2.Size = new Size(1032, 850);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Run Status";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ctrlRunMethod1
            // 
            this.ctrlRunMethod1.AutoRun = false;
            this.ctrlRunMethod1.Dock = DockStyle.Fill;
            this.ctrlRunMethod1.Font = new Font("Roboto", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ctrlRunMethod1.Location = new Point(4, 4);
            this.ctrlRunMethod1.Margin = new Padding(5);
            this.ctrlRunMethod1.Name = "ctrlRunMethod1";
            this.ctrlRunMethod1.Size = new Size(1024, 842);
            this.ctrlRunMethod1.Status = TRunStatus.Ready;
            this.ctrlRunMethod1.TabIndex = 0;
            // 
            // timerIdle
            // 
            this.timerIdle.Interval = 1000;
            this.timerIdle.Tick += new EventHandler(this.timerIdle_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "AdvMethod";
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 1000;
            this.timerUpdate.Tick += new EventHandler(this.timerUpdate_Tick);
            // 
            // timerChecks
            // 
            this.timerChecks.Enabled = true;
            this.timerChecks.Interval = 30000;
            this.timerChecks.Tick += new EventHandler(this.timerChecks_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(1040, 934);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new Padding(4);
            this.MinimumSize = new Size(893, 817);
            this.Name = "FormMain";
            this.Text = " ";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.FormMainFormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new EventHandler(this.FormMain_Load);
            this.Resize += new EventHandler(this.FormMain_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.contextMenuQueue.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.GBoxLevels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tankGel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankWaste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankGel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankCond)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSamples)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
	#endregion
}
