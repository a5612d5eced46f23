/*
 * Animates a drawing of the stage moving between its park spot, the hotel tray slots and the
 * slide-out positions, and keeps track of which tray the stage is holding. SetPosition reads the
 * requested position's enum name and starts one of four step machines: tray, park, out or in.
 * timerRunStates then runs one step of the active machine per tick, with a pause after most state
 * changes. Each step sets a target NewX/NewZ and starts timer1, which moves CurrX/CurrZ toward
 * that target a few pixels per tick and repaints. The drop and in machines also run nested inside
 * the others, and the static HoldingTray is saved to C_Config.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FragmentAnalyzer.Properties;
using ClassLib_Utilities;
using ClassLib_HW;


namespace FragmentAnalyzer.FS10K_Controls.Snapin
{
    public partial class SnpInStage : BasicControls 
    {
        /// <summary>
        /// Steps that return the tray held on the stage to its hotel slot before another move.
        /// DropTray advances them while the out or tray machine waits in its own check state.
        /// </summary>
        private enum DropStates
        {
            dropStart, dropCheck1, dropCheck2, dropSafeZ, dropSafeX, dropDrop1, dropDrop2,
            dropDrop3, dropXPos1, dropChkDrop, dropDone
        }

        /// <summary>
        /// Steps that slide a slid-out tray back in and bring the stage back to park X. They run
        /// alone, or nested inside the out, tray and park machines.
        /// </summary>
        private enum InStates
        {
            inStart, inChkOut, inXPos1, inZPos1, inXPos2, inLast, inDone
        }

        /// <summary>
        /// Steps that clear the stage (slide in, or drop the held tray) and then push a tray row
        /// out on its slider.
        /// </summary>
        private enum OutStates
        {
            outStart, outChkIn, outChkDrop, outZPos1, outXPos1, outZPos2, outXPos2, outLast,  outDone
        }

        /// <summary>
        /// Steps that drop any held tray and then bring the stage to the park corner. From
        /// parkStart, GotoPark goes straight to parkDrop1, parkDrop3 or parkXPos1.
        /// </summary>
        private enum ParkStates
        {
            parkStart, parkDrop1, parkDrop2, parkDrop3, parkXPos1,
            parkZPos1, parkLast, parkDone, parkChkDrop, parkOutCheck
        }

        /// <summary>
        /// Steps that pick a tray from the hotel and carry it up to a row. GetTray and
        /// GetInifinityTray both advance them.
        /// </summary>
        private enum TrayStates
        {
            tsStart, tsChkDrop, tsOutCheck, tsDrop1, tsDrop2, tsDrop3, tsXPos1, tsZPos1,
            tsXPos2, tsZPos2, tsZSafe, tsXPos3, tsZPos3, tsLast, tsDone, tsZPos3a, tsXPos4, tsZPos3b
        }

        /// <summary>
        /// Each machine keeps a current and a previous state, and Done means idle.
        /// timerRunStates_Tick compares the two to detect a change and insert the StateChgDelay_ms
        /// pause.
        /// </summary>
        private DropStates dropState = DropStates.dropDone;
        private DropStates dropStatePrev = DropStates.dropDone;
        private TrayStates tsState = TrayStates.tsDone;
        private TrayStates tsStatePrev = TrayStates.tsDone;
        private ParkStates parkState = ParkStates.parkDone;
        private ParkStates parkStatePrev = ParkStates.parkDone;
        private OutStates outState = OutStates.outDone;
        private OutStates outStatePrev = OutStates.outDone;
        private InStates inState = InStates.inDone;
        private InStates inStatePrev = InStates.inDone;

        private const int XZAxis_Y = 41;        // position of XZAxis picture box on panel
        private const int XZAxis_Park = 44;     // Park X position
        private const int XZAxis_A = 122;       // X-pos for A column of trays
        private const int XZAxis_H = 58;        // X-pos for H column of trays
        private const int XZAxis_Trays = 287;   // X-pos to access trays
        private const int SliderIn_X = 327;     // position of sliders on panel (when they are in)
        private const int XZAxis_SliderIn_X = 131;      // X-pos for slider ( in)
        private const int XZAxis_SliderOut_X = 292;     // X-pos for slider (adjacent to stage)

        private const int Stage_XOffset = 56;   // pos of stage relative to XZAxis box
        private const int Y_Park = 269;         // Y pos for park

        /// <summary>
        /// Y of each of the five sliders, indexed like the first five slidingTray flags.
        /// </summary>
        private static readonly int[] Slider_Y = { 77, 133, 168, 204, 239 };

        /// <summary>
        /// Y of each hotel tray row drawn at Tray_X; index is the 1-based tray number minus one.
        /// </summary>
        private static readonly int[] Tray_Y = { 57, 113, 148, 184, 219, 256 };
        /// <summary>
        /// Static and set by the constructor: 5 for FAI instruments, 6 otherwise. It bounds the
        /// loop in ShowTrays and the valid HoldingTray range.
        /// </summary>
        private static int TrayCount = 6;
        /// <summary>
        /// Stage Z used to pick or drop each hotel tray, indexed by tray number minus one. ZTray[1]
        /// is 124, so tray 2 is lifted at 124 + Y_Lift = 104.
        /// </summary>
        private static readonly int[] ZTray = { Y_BUFFER, Y_WASTE, Y_MARKER, Y_Tray1, Y_Tray2, Y_Tray3 };

        private const int Y_Up = 2;         // top of hotel area
        private const int Y_Up2 = 22;       // top of hotel area
        private const int Y_BUFFER = 68;    // Buffer tray pos
        private const int Y_WASTE = 124;    // Waste tray pos
        private const int Y_MARKER = 159;   // marker tray pos
        private const int Y_Tray1 = 194;    
        private const int Y_Tray2 = 229;
        private const int Y_Tray3 = 264;
        private const int Y_Lift = -20;     // amount to lift tray before moving
        private const int Tray_X = 409;     // Y on stage for getting tray

        /// <summary>
        /// Pause after each state change, except the first, before the next step runs.
        /// </summary>
        private const double StateChgDelay_ms = 500.0;

        /// <summary>
        /// One flag per tray row. A flagged tray (and slider) is drawn offset by CurrX -
        /// XZAxis_SliderIn_X, so it follows the stage while it slides.
        /// </summary>
        private readonly bool[] slidingTray = {false, false, false, false, false, false};
        /// <summary>
        /// True while a tray is slid out. The out, tray and drop machines use it to decide whether
        /// a slide-in must come first.
        /// </summary>
        private bool trayOut = false;
        private static readonly clsTxtLog dbug = null;

        /// <summary>
        /// The hotel background, drawn first at the panel origin on every paint.
        /// </summary>
        private readonly Bitmap bmp;
        private readonly Bitmap bmpXZAxis;
        /// <summary>
        /// Stage image, replaced on each paint to match HoldingTray.
        /// </summary>
        private Bitmap bmpStage;


        /// <summary>
        /// New* is the target set by a machine step and Curr* is the drawn position. Z is a panel Y
        /// pixel, so a smaller value is higher.
        /// </summary>
        private int NewX, CurrX, NewZ, CurrZ;
        /// <summary>
        /// Last requested position. StopTimer writes it to C_Config.lastPos whether or not the
        /// drawing reached it.
        /// </summary>
        private static FS10K_StagePositions position;
        /// <summary>
        /// 1-based number of the tray on the stage, 0 for none. It is static, so every instance
        /// shares it. Values above 2 pick the short stage image and the higher Y_Up lift.
        /// </summary>
        private static int HoldingTray;

        /// <summary>
        /// 1-based target tray from the position name. 0 means none, which the out machine treats
        /// as the default fifth row.
        /// </summary>
        private int gotoTray;
        /// <summary>
        /// 0-based row letter (A = 0 … H = 7) that the tray machines deliver to through GetRow.
        /// </summary>
        private int rowIdx;

        /// <summary>
        /// Set when a state change needs a pause. It is shared by all machines, and
        /// timerRunStates_Tick clears it once waitTime passes.
        /// </summary>
        private bool waiting;
        private DateTime waitTime = DateTime.Now;

        public SnpInStage()
        {
            // TrayCount must be set before InitializeComponent and the first paint, because
            // ShowTrays loops over it.
            if (C_Config.InstrumentType == InstrumentType.FAI)
            {
                TrayCount = 5;
            }
            else
            {
                TrayCount = 6;
            }
            InitializeComponent();
            // The designer images are cast to Bitmap so white can be made transparent when layered
            // in pictureBox2_Paint.
            bmp = (Bitmap) pictureBox2.Image;
            bmp.MakeTransparent(Color.FromArgb(255, 255, 255));
            bmpXZAxis = (Bitmap)pictureBox1.Image;
            bmpXZAxis.MakeTransparent(Color.FromArgb(255, 255, 255));
            bmpStage = (Bitmap)pictureBox3.Image;
            bmpStage.MakeTransparent(Color.FromArgb(255, 255, 255));
            pictureBox1.Visible = false;
            pictureBox3.Visible = false;
            labTimeout.Visible = false;
            // 70 ms replaces the designer's 200 ms, and it sets the animation speed of
            // timer1_Tick.
            timer1.Interval = 70;
            // Restores the tray held on the stage from the saved config so the first drawing
            // matches the hardware state.
            HoldingTray = C_Config.holdingTray;   
        }

        /// <summary>
        /// Panel X for a row: 9 pixels left per row from A. Row 0 gives 122, row 2 gives 104, row 7
        /// gives 59.
        /// </summary>
        private int GetRow(int rIdx)
        {
            return (XZAxis_A - 9 * rIdx);
        }

        /// <summary>
        /// Method to convert software tray enums to the x/y coordinates  
        /// for the control panel.
        /// </summary>
        private Point PosToXY(FS10K_StagePositions pos)
        {
            // Positions matching none of the branches below return (0, 0).
            Point ret = new Point(0, 0);
            string str = pos.ToString().ToUpper();

            if (pos == FS10K_StagePositions.Park)
            {
                ret.X = XZAxis_Park;
                ret.Y = Y_Park;
            }
            else if (str.Contains("TRAY") && str.Length > 5)
            {
                // Trays numbered above 2 (short) sit at Y_Up = 2, and trays 1 and 2 at Y_Up2 = 22,
                // matching tsZPos3b.
                if (HoldingTray > 2)
                    ret.Y = Y_Up;
                else
                    ret.Y = Y_Up2;
                ret.X = XZAxis_A;
                // The sixth character is read as the row letter. A name shaped like Tray3C gives i
                // = 2 and X = GetRow(2) = 104, and letters outside A–H leave X at row A.
                int i = str[5] - 'A';
                if (i >= 0 && i < 8)
                    ret.X = GetRow(i);
            }
            else if (pos >= FS10K_StagePositions.Out && pos <= FS10K_StagePositions.In)
            {
                // This range test depends on the enum declaring the slider positions between Out
                // and In. Besides returning a point, it marks the matching slidingTray entry and
                // trayOut, so StartTimer also restores the slid-out drawing.
                ret.X = XZAxis_SliderOut_X;
                switch (pos)
                {
                    case FS10K_StagePositions.Out5:
                    case FS10K_StagePositions.Out:
                        ret.Y = Tray_Y[4];
                        slidingTray[4] = true;
                        break;
                    case FS10K_StagePositions.Out4:
                        ret.Y = Tray_Y[3];
                        slidingTray[3] = true;
                        break;
                    case FS10K_StagePositions.Out3:
                        ret.Y = Tray_Y[2];
                        slidingTray[2] = true;
                        break;
                    case FS10K_StagePositions.Out2:
                        ret.Y = Tray_Y[1];
                        slidingTray[1] = true;
                        break;
                    case FS10K_StagePositions.Out1:
                        ret.Y = Tray_Y[0];
                        slidingTray[0] = true;
                        break;
                }
                trayOut = true;
            }

            return ret;
        }

        public void SetPosition(FS10K_StagePositions pos)
        {
            if (InvokeRequired)
            {
                // Re-posts the call onto the UI thread and returns at once, since it touches
                // labels and timers. BeginInvoke does not wait for the move.
                BeginInvoke(new MethodInvoker(() => SetPosition(pos)));
                return;
            }
            labTimeout.Visible = false;

            // The label lookup indexes StageNames by the enum's integer value, so that array must
            // follow the enum order.
            label2.Text = "To: " + AppInfo.StageNames[(int) pos];

            position = pos;
            string str = pos.ToString();
            
            // Only the machine's state is set here. If several machines are active,
            // timerRunStates_Tick serves tray first, then park, out and in.
            if (str.Contains("Park"))
            {
                parkState = ParkStates.parkStart;
                timerRunStates.Start();
            }
            else if (str.Contains("Tray") && str.Length >= 6)
            {
                gotoTray = 0;
                rowIdx = -1;
                // Expects a name shaped like Tray<digit><letter>: the fifth character must be 1–6
                // and the sixth A–H. Otherwise no tray move starts and the call only updates the
                // label and position.
                int i = str[4] - '0';
                if (i > 0 && i <= 6)
                {
                    gotoTray = i;
                }

                i = str[5] - 'A';
                if (i >= 0 && i < 8)
                {
                    rowIdx = i;
                }

                if (gotoTray > 0 && rowIdx >= 0)
                {
                    tsState = TrayStates.tsStart;
                    timerRunStates.Start();
                }
            }
            else if (str.ToUpper().Contains("OUT"))
            {
                gotoTray = 0;   // for slide-in from the box do not put back in a tray
                if (str.Length > 3)     // allow for the special bench top low profile trays
                {
                    // The character after "Out" picks the row. "Out4" gives gotoTray 4, while
                    // "Out" or an out-of-range digit leaves 0, and the machine then uses the fifth
                    // row.
                    int i = str[3] - '0';
                    if (i > 0 && i <= TrayCount)
                    {
                        gotoTray = i;
                    }
                }
                outState = OutStates.outStart;
                timerRunStates.Start();
            }
            else if (pos == FS10K_StagePositions.In)
            {
                inState = InStates.inStart;
                timerRunStates.Start();
            }
        }

        public void MotorTimeout()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(MotorTimeout));
                return;
            }

            // StopTimer halts both timers, so the drawing freezes where it was and the red label
            // stays until the next SetPosition hides it.
            labTimeout.Visible = true;
            StopTimer();
        }


        /// <summary> 
        /// Places the stage drawing at the stage's last known position.
        /// </summary>
        public override void StartTimer()
        {
            // Sets both current and target to the saved position, so no animation runs and the
            // stage is simply drawn there. This method does not start either timer.
            Point pos = PosToXY((FS10K_StagePositions)AppInfo.Stage.LastPos);
            NewX = CurrX = pos.X;
            NewZ = CurrZ = pos.Y;

            string lastPos = AppInfo.StageNames[AppInfo.Stage.LastPos];
            label1.Text = "From: " + lastPos;
        }

        public override void StopTimer()
        {
            // Only the tray and park machines are reset here. The out, in and drop states keep
            // their values.
            tsState = TrayStates.tsDone;
            parkState = ParkStates.parkDone;
            C_Config.holdingTray = HoldingTray;
            C_Config.lastPos = position;
            C_Config.WriteStagePos();
            timerRunStates.Stop();
            timer1.Stop();
        }

        private void trayOutMachine()
        {
            // Each step issues a single move, so no step runs until timer1 has finished animating
            // the previous one.
            if (timer1.Enabled) return;

            switch (outState)
            {
                default:
                    return;
                case OutStates.outStart:
                    // A tray already out is slid in first, through the nested in machine.
                    // Otherwise any held tray is dropped through the drop machine.
                    if (trayOut)
                    {
                        inState = InStates.inStart;
                        outState = OutStates.outChkIn;
                    }
                    else
                    {
                        dropState = DropStates.dropStart;
                        outState = OutStates.outChkDrop;
                    }
                    break;
                case OutStates.outChkIn:
                    if (inState != InStates.inDone)
                    {
                        // The inner machine is stepped directly from here, so its own state
                        // changes get no StateChgDelay_ms pause. Only outState changes are timed.
                        trayInMachine();
                        return;
                    }
                    outState = OutStates.outZPos1;
                    break;
                case OutStates.outChkDrop:
                    if (dropState != DropStates.dropDone)
                    {
                        DropTray();
                        return;
                    }
                    outState = OutStates.outZPos1;
                    break;
                case OutStates.outZPos1:
                    // Raises the stage to Y_Lift above the target row before moving in, so it
                    // passes under the slider. gotoTray 3 gives Tray_Y[2] - 20 = 128.
                    if (gotoTray > 0)
                        NewZ = Tray_Y[gotoTray - 1] + Y_Lift;
                    else
                        NewZ = Tray_Y[4] + Y_Lift;
                    timer1.Start();
                    outState = OutStates.outXPos1;
                    break;
                case OutStates.outXPos1:
                    NewX = XZAxis_SliderIn_X;
                    timer1.Start();
                    outState = OutStates.outZPos2;
                    break;
                case OutStates.outZPos2:
                    if (gotoTray > 0)
                        NewZ = Tray_Y[gotoTray - 1];
                    else
                        NewZ = Tray_Y[4];
                    timer1.Start();
                    outState = OutStates.outXPos2;
                    break;
                case OutStates.outXPos2:
                    // Flagging the row before the move makes its tray and slider drawing ride out
                    // with CurrX from 131 to 292.
                    NewX = XZAxis_SliderOut_X;
                    int i = 4;
                    if (gotoTray > 0)
                        i = gotoTray - 1;
                    slidingTray[i] = true;
                    timer1.Start();
                    outState = OutStates.outLast;
                    break;
                case OutStates.outLast:
                    trayOut = true;
                    outState = OutStates.outDone;
                    break;
            }
        }

        private void trayInMachine()
        {
            if (timer1.Enabled) return;

            switch (inState)
            {
                default:
                    return;
                case InStates.inStart:
                    inState = InStates.inChkOut;
                    break;
                case InStates.inChkOut:
                    // With nothing out the in sequence ends at once, so the callers' checks pass
                    // on the next steps.
                    if (!trayOut)
                    {
                        inState = InStates.inLast;
                    }
                    else inState = InStates.inXPos1;
                    break;
                case InStates.inXPos1:
                    // The flagged tray is still drawn offset by CurrX - 131, which reaches 0 at X
                    // 131, so the tray ends at its in position.
                    NewX = XZAxis_SliderIn_X;
                    timer1.Start();
                    inState = InStates.inZPos1;
                    trayOut = false;
                    break;
                case InStates.inZPos1:
                    // Clearing the flags before lifting leaves the trays drawn in place while the
                    // stage rises Y_Lift and moves away.
                    for (int i = 0; i < slidingTray.Length; i++)
                        slidingTray[i] = false;
                    NewZ += Y_Lift;
                    timer1.Start();
                    inState = InStates.inXPos2;
                    break;
                case InStates.inXPos2:
                    NewX = XZAxis_Park;
                    timer1.Start();
                    inState = InStates.inLast;
                    break;
                case InStates.inLast:
                    for (int i = 0; i < slidingTray.Length; i++)
                        slidingTray[i] = false;
                    inState = InStates.inDone;
                    break;
            }
        }

        private void DropTray()
        {
            // As in the other machines, a step waits until the previous animation is done.
            if (timer1.Enabled) return;
            if (dbug != null) dbug.Log("Drop state = " + tsState);

            switch (dropState)
            {
                    default:
                    return;
                    case DropStates.dropStart:
                        // dropCheck1 does no move. It only makes one more state change before the
                        // decision in dropCheck2.
                        dropState = DropStates.dropCheck1;
                    break;
                    case DropStates.dropCheck1:
                    dropState = DropStates.dropCheck2;
                    break;
                    case DropStates.dropCheck2:
                    // A valid held tray with nothing slid out must go back to the hotel. If it is
                    // already the requested tray, nothing is dropped and GetTray resumes at
                    // tsZSafe to carry it straight to the row.
                    if (HoldingTray > 0 && HoldingTray <= TrayCount && !trayOut)
                    {
                        if (HoldingTray != gotoTray)
                        {
                            // An X above 289 means the stage is already at the tray column (287)
                            // or slider (292), so only the final lowering into the slot is needed.
                            if (CurrX > 289)
                                dropState = DropStates.dropDrop3;
                            else
                                dropState = DropStates.dropSafeZ;

                            break;
                        }

                        dropState = DropStates.dropDone;
                        if (tsState == TrayStates.tsChkDrop)
                        {
                            tsState = TrayStates.tsZSafe;
                            break;
                        }

                        break;
                    }
                    // With nothing to drop, the stage only moves to Z 42 when it is above that,
                    // and then to park X.
                    if (CurrZ < 42)
                    {
                        NewZ = 42;
                        timer1.Start();
                    }
                    dropState = DropStates.dropXPos1;
                    break;
                    case DropStates.dropSafeZ:
                    if (CurrZ < 42)
                    {
                        NewZ = 42;
                        timer1.Start();
                        dropState = DropStates.dropSafeX;
                    }
                    else
                        dropState = DropStates.dropSafeX;
                    break;
                    case DropStates.dropSafeX:
                    NewX = XZAxis_Park;
                    timer1.Start();
                    dropState = DropStates.dropDrop1;
                    break;
                    case DropStates.dropDrop1:
                    // Lifts to Y_Lift above the held tray's slot before moving in. HoldingTray 3
                    // gives 159 - 20 = 139.
                    NewZ = ZTray[HoldingTray - 1] + Y_Lift;
                    timer1.Start();
                    dropState = DropStates.dropDrop2;
                    break;
                    case DropStates.dropDrop2:
                    NewX = XZAxis_Trays;
                    timer1.Start();
                    dropState = DropStates.dropDrop3;
                    break;
                    case DropStates.dropDrop3:
                    NewZ = ZTray[HoldingTray - 1];
                    timer1.Start();
                    dropState = DropStates.dropXPos1;
                    // Clearing HoldingTray switches the paint to the empty stage and draws the
                    // tray back in the hotel. C_Config is updated later, by GetTray or at the end
                    // of the run.
                    HoldingTray = 0;
                    break;
                    case DropStates.dropXPos1:
                    NewX = XZAxis_Park;
                    timer1.Start();
                    dropState = DropStates.dropChkDrop;
                    break;
                   case DropStates.dropChkDrop:
                    dropState = DropStates.dropDone;
                    break;
            }
        }

        /// <summary>
        /// Sets only the target from position, so the drawing moves there on later timer1 ticks if
        /// that timer runs.
        /// </summary>
        private void initControls()
        {
            Point p = PosToXY(position);
            NewX = p.X;
            NewZ = p.Y;
            string str = position.ToString();
        }

        private void GetTray()
        {
            if (timer1.Enabled) return;

            if (dbug != null) dbug.Log("Tray state = " + tsState);

            switch (tsState)
            {
                    case TrayStates.tsStart:
                    // Priority at start: drop a held tray, then slide in an out tray, then go
                    // straight to pick. The first two run their nested machines from tsChkDrop or
                    // tsOutCheck.
                    if (HoldingTray > 0 && HoldingTray <= TrayCount)
                    {
                        dropState = DropStates.dropStart;
                        tsState = TrayStates.tsChkDrop;
                    }
                    else if (trayOut)
                    {
                        tsState = TrayStates.tsOutCheck;
                        inState = InStates.inStart;
                    }
                    else
                    {
                        if (CurrZ < 42)
                        {
                            NewZ = 42;
                            timer1.Start();
                        }
                        tsState = TrayStates.tsZPos1;
                    }
                    break;
                    case TrayStates.tsChkDrop:
                    if (dropState != DropStates.dropDone)
                    {
                        DropTray();
                    }
                    else
                    {
                        tsState = TrayStates.tsZPos1;
                    }
                    break;
                    case TrayStates.tsOutCheck:
                    if (inState != InStates.inDone)
                    {
                        trayInMachine();
                        break;
                     }
                     tsState = TrayStates.tsZPos1;
                    break;
                    case TrayStates.tsZPos1:
                    // Enters at the target's slot height, moves into the hotel, then lifts by
                    // Y_Lift to take the tray. Picking tray 2 means Z 124, X 287, then Z 104.
                    NewZ = ZTray[gotoTray - 1];
                    timer1.Start();
                    tsState = TrayStates.tsXPos2;
                    break;
                    case TrayStates.tsXPos2:
                    NewX = XZAxis_Trays;
                    timer1.Start();
                    tsState = TrayStates.tsZPos2;
                    break;
                    case TrayStates.tsZPos2:
                    NewZ = ZTray[gotoTray - 1] + Y_Lift;
                    timer1.Start();
                    tsState = TrayStates.tsXPos3;
                    // From here the stage is drawn with the tray and the hotel copy is hidden by
                    // ShowTrays.
                    HoldingTray = gotoTray;
                    break;
                    case TrayStates.tsZSafe:
                    // Reached only from DropTray when the stage already holds the requested tray.
                    if (CurrZ < 42)
                    {
                        NewZ = 42;
                        timer1.Start();
                    }
                    tsState = TrayStates.tsXPos3;
                    break;
                    case TrayStates.tsXPos3:
                    NewX = XZAxis_Park;
                    timer1.Start();
                    tsState = TrayStates.tsZPos3a;
                    break;
                   case TrayStates.tsZPos3a:
                    NewZ = 42;
                    timer1.Start();
                    tsState = TrayStates.tsXPos4;
                    break;
                   case TrayStates.tsXPos4:
                    NewX = GetRow(rowIdx);
                    timer1.Start();
                    tsState = TrayStates.tsZPos3b;
                    break;
                    case TrayStates.tsZPos3b:
                    // Short trays (above 2) go up to Y_Up = 2, and tall ones to Y_Up2 = 22.
                    if (HoldingTray > 2)
                        NewZ = Y_Up;
                    else
                        NewZ = Y_Up2;
                    timer1.Start();
                    tsState = TrayStates.tsLast;
                    break;
                    case TrayStates.tsLast:
                    tsState = TrayStates.tsDone;
                    break;
                }
            // Saved after every step, so the config follows each pick or drop as it happens.
            C_Config.holdingTray = HoldingTray;
            // double check
            if (dbug != null)
            {
                if (CurrZ != NewZ) dbug.Log("Z From: " + CurrZ + "  to: " + NewZ);
                if (CurrX != NewX) dbug.Log("X From: " + CurrX + "  to: " + NewX);
            }
        }

        /// <summary>
        /// Runs the same steps as GetTray. timerRunStates_Tick picks it for FAI instruments, where
        /// TrayCount is 5, so only trays 1–5 count as held.
        /// </summary>
        private void GetInifinityTray()
        {
            if (timer1.Enabled) return;

            if (dbug != null) dbug.Log("Tray state = " + tsState);

            switch (tsState)
            {
                case TrayStates.tsStart:
                    if (HoldingTray > 0 && HoldingTray <= TrayCount)
                    {
                        dropState = DropStates.dropStart;
                        tsState = TrayStates.tsChkDrop;
                    }
                    else if (trayOut)
                    {
                        tsState = TrayStates.tsOutCheck;
                        inState = InStates.inStart;
                    }
                    else
                    {
                        if (CurrZ < 42)
                        {
                            NewZ = 42;
                            timer1.Start();
                        }
                        tsState = TrayStates.tsZPos1;
                    }
                    break;
                case TrayStates.tsChkDrop:
                    if (dropState != DropStates.dropDone)
                    {
                        DropTray();
                    }
                    else
                    {
                        tsState = TrayStates.tsZPos1;
                    }
                    break;
                case TrayStates.tsOutCheck:
                    if (inState != InStates.inDone)
                    {
                        trayInMachine();
                        break;
                    }
                    tsState = TrayStates.tsZPos1;
                    break;
                case TrayStates.tsZPos1:
                    NewZ = ZTray[gotoTray - 1];
                    timer1.Start();
                    tsState = TrayStates.tsXPos2;
                    break;
                case TrayStates.tsXPos2:
                    NewX = XZAxis_Trays;
                    timer1.Start();
                    tsState = TrayStates.tsZPos2;
                    break;
                case TrayStates.tsZPos2:
                    NewZ = ZTray[gotoTray - 1] + Y_Lift; //ok for small trays in infinity
                    timer1.Start();
                    tsState = TrayStates.tsXPos3;
                    HoldingTray = gotoTray;
                    break;
                case TrayStates.tsZSafe:
                    if (CurrZ < 42)
                    {
                        NewZ = 42;
                        timer1.Start();
                    }
                    tsState = TrayStates.tsXPos3;
                    break;
                case TrayStates.tsXPos3:
                    NewX = XZAxis_Park;
                    timer1.Start();
                    tsState = TrayStates.tsZPos3a;
                    break;
                case TrayStates.tsZPos3a:
                    NewZ = 42;
                    timer1.Start();
                    tsState = TrayStates.tsXPos4;
                    break;
                case TrayStates.tsXPos4:
                    NewX = GetRow(rowIdx);
                    timer1.Start();
                    tsState = TrayStates.tsZPos3b;
                    break;
                case TrayStates.tsZPos3b:
                    if (HoldingTray > 2)
                        NewZ = Y_Up;
                    else
                        NewZ = Y_Up2;
                    timer1.Start();
                    tsState = TrayStates.tsLast;
                    break;
                case TrayStates.tsLast:
                    tsState = TrayStates.tsDone;
                    break;
            }
            C_Config.holdingTray = HoldingTray;
            // double check
            if (dbug != null)
            {
                if (CurrZ != NewZ) dbug.Log("Z From: " + CurrZ + "  to: " + NewZ);
                if (CurrX != NewX) dbug.Log("X From: " + CurrX + "  to: " + NewX);
            }
        }

        private void GotoPark()
        {
            if (timer1.Enabled) return;

            if (dbug != null) dbug.Log("Park state = " + parkState);

            switch (parkState)
            {
                    case ParkStates.parkStart:
                    // A held tray is dropped first. If X is past 289 the stage is already at the
                    // tray column, so it only lowers into the slot.
                    if (HoldingTray > 0 && HoldingTray <= TrayCount)
                    {
                        if (CurrX > 289)
                        {
                            parkState = ParkStates.parkDrop3;
                        }
                        else
                            parkState = ParkStates.parkDrop1;
                    }
                    else
                    {
                        // Without a tray, this branch checks against Y_Up2 rather than 42 before
                        // moving Z to 42 and then to park X.
                        if (CurrZ < Y_Up2)
                        {
                            NewZ = 42;
                            timer1.Start();
                        }

                        parkState = ParkStates.parkXPos1;
                    }
                    break;
                    case ParkStates.parkChkDrop:
                    if (dropState != DropStates.dropDone)
                    {
                        DropTray();
                    }
                    else
                    {
                        parkState = ParkStates.parkXPos1;
                    }
                    break;
                    case ParkStates.parkOutCheck:
                    if (inState != InStates.inDone)
                    {
                        trayInMachine();
                        break;
                    }
                    parkState = ParkStates.parkXPos1;
                    break;
                    case ParkStates.parkDrop1:
                    NewZ = ZTray[HoldingTray - 1] + Y_Lift;
                    timer1.Start();
                    parkState = ParkStates.parkDrop2;
                    break;
                    case ParkStates.parkDrop2:
                    NewX = XZAxis_Trays;
                    timer1.Start();
                    parkState = ParkStates.parkDrop3;
                    break;
                    case ParkStates.parkDrop3:
                    NewZ = ZTray[HoldingTray - 1];
                    timer1.Start();
                    // HoldingTray is cleared here but not written to C_Config. StopTimer and the
                    // end of timerRunStates_Tick save it.
                    HoldingTray = 0;
                    parkState = ParkStates.parkXPos1;
                    break;
                    case ParkStates.parkXPos1:
                    NewX = XZAxis_Park;
                    timer1.Start();
                    parkState = ParkStates.parkZPos1;
                    break;
                    case ParkStates.parkZPos1:
                    // Y_Park 269 with X 44 is the park point that PosToXY returns for Park.
                    NewZ = Y_Park;
                    timer1.Start();
                    parkState = ParkStates.parkLast;
                    break;
                    case ParkStates.parkLast:
                    parkState = ParkStates.parkDone;
                    break;
            }
            // double check
            if (dbug != null)
            {
                if (CurrZ != NewZ) dbug.Log("Z From: " + CurrZ + "  to: " + NewZ);
                if (CurrX != NewX) dbug.Log("X From: " + CurrX + "  to: " + NewX);
            }
        }

        private void ShowSlider(Graphics g)
        {
            Bitmap b = Resources.Slider;
            b.MakeTransparent(Color.FromArgb(255, 255, 255));

            for (int i = 0; i < Slider_Y.Length; i++)
            {
                Rectangle tmpRect = new Rectangle(SliderIn_X, Slider_Y[i], b.Width, b.Height);
                // A flagged slider moves with the stage: at CurrX 292 it is drawn 161 pixels right
                // of SliderIn_X.
                if (slidingTray[i])
                    tmpRect.X = SliderIn_X + (CurrX - XZAxis_SliderIn_X);
                
                g.DrawImage(b, tmpRect);
            }
        }

        private void ShowTrays(Graphics g)
        {
            Bitmap b = Resources.Tray_tall;
            Rectangle tmpRect = new Rectangle(Tray_X, 0, b.Width, b.Height);
            b.MakeTransparent(Color.FromArgb(255, 255, 255));

            // Sliders are drawn before the trays so the trays are drawn on top of them.
            if (C_Config.InstrumentType == InstrumentType.FAI)
                ShowSlider(g);

            for (int i = 0; i < TrayCount; i++)
            {
                tmpRect.Y = Tray_Y[i];
                tmpRect.X = Tray_X;
                // b is replaced once and not reset, so row indexes 0 and 1 use the tall image and
                // every later row the short one, matching the HoldingTray > 2 rule.
                if (i == 2)
                {
                    b = Resources.Tray_short;
                    b.MakeTransparent(Color.FromArgb(255, 255, 255));
                }
                
                if (slidingTray[i])
                    tmpRect.X = Tray_X + (CurrX - XZAxis_SliderIn_X);
                // The held tray is skipped because the stage image already shows it.
                if (HoldingTray != i + 1)
                    g.DrawImage(b, tmpRect);
            }
        }

        private void pictureBox2_Paint(object sender, PaintEventArgs e)
        {
            // Layers are drawn in this order: hotel, axis carriage at CurrX, stage at CurrX + 56
            // and height CurrZ, then trays and sliders.
            Rectangle hotelRectangle = new Rectangle(0, 0, bmp.Width, bmp.Height);
            Rectangle XZAxisRectangle = new Rectangle(CurrX, XZAxis_Y, bmpXZAxis.Width, bmpXZAxis.Height);
            Rectangle StageRectangle = new Rectangle(CurrX + Stage_XOffset, CurrZ, bmpStage.Width, bmpStage.Height);

            // The stage image follows HoldingTray: 0 shows an empty stage, trays above 2 a short
            // one, others a tall one.
            if (HoldingTray == 0)
                bmpStage = Resources.Stage_empty;
            else if (HoldingTray > 2)
                bmpStage = Resources.Stage_short;
            else
                bmpStage = Resources.Stage_tall;

            bmpStage.MakeTransparent(Color.FromArgb(255, 255, 255));

            Graphics g = e.Graphics;
            g.Clear(Color.White);
            g.DrawImage(bmp, hotelRectangle);
            g.DrawImage(bmpXZAxis, XZAxisRectangle);
            g.DrawImage(bmpStage, StageRectangle);
            ShowTrays(g);
        }

        private void timerRunStates_Tick(object sender, EventArgs e)
        {
            // No pause is wanted right after a machine starts. firstTime is true while the state
            // is Start or has just left Start, so a change such as tsStart to tsZPos1 runs at
            // once.
            bool firstTime = (tsState == TrayStates.tsStart || tsStatePrev == TrayStates.tsStart);

            if (tsState != TrayStates.tsDone)
            {
                if (tsState != tsStatePrev)
                {
                    // A later change, such as tsZPos1 to tsXPos2, sets a 500 ms wait. At the 250
                    // ms interval that skips about two ticks before the next step.
                    if (!firstTime)
                    {
                        waiting = true;
                        waitTime = DateTime.Now.AddMilliseconds(StateChgDelay_ms);
                    }
                    tsStatePrev = tsState;
                }

                if (!waiting)
                {
                    // FAI instruments use GetInifinityTray and others GetTray.
                    if (C_Config.InstrumentType == InstrumentType.FAI)
                    {
                        GetInifinityTray();
                    } else
                    {
                        GetTray();  
                    }
                }
                else if (waitTime <= DateTime.Now)
                {
                    waiting = false;
                }
            }
            else if (parkState != ParkStates.parkDone)
            {
                firstTime = (parkState == ParkStates.parkStart || parkStatePrev == ParkStates.parkStart);
                if (parkState != parkStatePrev)
                {
                    if (!firstTime)
                    {
                        waiting = true;
                        waitTime = DateTime.Now.AddMilliseconds(StateChgDelay_ms);
                    }
                    parkStatePrev = parkState;
                }

                if (!waiting)
                {
                    GotoPark();
                }
                else if (waitTime <= DateTime.Now)
                {
                    waiting = false;
                }
            }
            else if (outState != OutStates.outDone)
            {
                firstTime = (outState == OutStates.outStart || outStatePrev == OutStates.outStart);

                if (outState != outStatePrev)
                {
                    if (!firstTime)
                    {
                        waiting = true;
                        waitTime = DateTime.Now.AddMilliseconds(StateChgDelay_ms);
                    }
                    outStatePrev = outState;
                }

                if (!waiting)
                {
                    trayOutMachine();
                }
                else if (waitTime <= DateTime.Now)
                {
                    waiting = false;
                }
            }
            else if (inState != InStates.inDone)
            {
                firstTime = ( inState == InStates.inStart || inStatePrev == InStates.inStart);
                if (inState != inStatePrev)
                {
                    if (!firstTime)
                    {
                        waiting = true;
                        waitTime = DateTime.Now.AddMilliseconds(StateChgDelay_ms);
                    }
                    inStatePrev = inState;
                }

                if (!waiting)
                {
                    trayInMachine();
                }
                else if (waitTime <= DateTime.Now)
                {
                    waiting = false;
                }
            }
            else
            {
                // Every machine is idle: the held tray is saved, both timers stop and the run is
                // over.
                if (dbug != null) dbug.Log("Done");
                C_Config.holdingTray = HoldingTray;
                C_Config.WriteStagePos();
                timerRunStates.Stop();
                timer1.Stop();
                // The type test is an exact match, so SimDone is called only when Stage is a
                // clsMotorsBase itself, not a derived type.
                if(AppInfo.Stage.GetType() == typeof(ClassLib_HW.clsMotorsBase))
                {
                    AppInfo.Stage.SimDone(); 
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            bool drawIt = false;

            // Each tick moves X by 6 while more than 12 pixels off, then 2 while more than 5 off,
            // then 1. From 44 to 287 that takes 39 steps of 6 (to 278), 2 of 2 (to 282) and 5 of
            // 1, about 3.2 s at 70 ms.
            if (CurrX != NewX)
            {
                drawIt = true;
                // A negative current value jumps straight to the target with no animation.
                if (CurrX < 0)
                    CurrX = NewX;
                else if (NewX > (CurrX + 12))        // advance 6
                    CurrX += 6;
                else if (NewX > (CurrX + 5))   // advance 2
                    CurrX += 2;
                else if (NewX > CurrX)          // advance 1
                    CurrX++;
                else if ((NewX + 12) < CurrX)        //retreat 6
                    CurrX -= 6;
                else if ((NewX + 5) < CurrX)   // retreat 2
                    CurrX -= 2;
                else if (NewX < CurrX)          // retreat 1
                    CurrX--;
                
                
                pictureBox2.Refresh();
            }

            // Z moves on the same tick as X, so diagonal moves animate both axes together.
            if (CurrZ != NewZ)
            {
                drawIt = true;
                if (CurrZ < 0)
                    CurrZ = NewZ;
                else if (NewZ > (CurrZ + 12))       // advance 6
                    CurrZ += 6;
                else if (NewZ > (CurrZ + 5))    // advance 2
                    CurrZ += 2;
                else if (NewZ > CurrZ)          // advance 1
                    CurrZ++;
                else if ((NewZ + 12) < CurrZ)        // retreat 6
                    CurrZ -= 6;
                else if ((NewZ + 5) < CurrZ)    // retreat 2
                    CurrZ -= 2;
                else if (NewZ < CurrZ)          // retreat 1
                    CurrZ--;
                pictureBox2.Refresh();
            }

            // The timer stops only when both axes reach their targets. That re-enables the
            // machines, which skip their steps while timer1.Enabled is true.
            if (!drawIt)
                timer1.Stop();

        }
    }
}
