/*
 * Shows a live diagnostics window with two parts: a scrolling plot of start signals from up to
 * four ADC channels and up to four gameport buttons, and per-channel rates of data points per
 * second. Other code pushes point counts in through SetChannelCount. _SecoundTimer turns them into
 * averages with CalculateAverage every 2 seconds, while _SignalTimer samples the signals every 200
 * ms into _SignalPoints for the graph. Showing the form starts both timers and restarts the time
 * axis. Hiding it stops them and clears all collected data, and a user close only hides it.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;

#endregion


namespace ChrRuntime
{
    public class HardwareAnalysis : Form
    {
        /// <summary>
        /// SliceMeasure holds the number of datapoints and the time they were measured
        /// </summary>
        private class SliceMeasure
        {
            /// <summary>
            /// Number of points reported for one slice. CalculateAverage sums these over all stored
            /// slices of a channel.
            /// </summary>
            public int nPoints;
            /// <summary>
            /// The constructor always overwrites this with the report time, and pruning in
            /// CalculateAverage compares against it.
            /// </summary>
            public DateTime Time = DateTime.MinValue;
            public SliceMeasure(int nP, DateTime t)
            {
                nPoints = nP;
                Time = t;
            }
        };

        /// <summary>
        /// Optional menu item assigned from outside; OnVisibleChanged keeps its check mark equal to
        /// the form's visibility, and null is allowed.
        /// </summary>
        public ToolStripMenuItem MyMenuEntry;

        private ZedGraph.ZedGraphControl _StartSignalGraph;

        /// <summary>
        /// Contains all measures of data points per clock
        /// </summary>
        private Dictionary<int, List<SliceMeasure>> _DataPoints;
        /// <summary>
        /// Eight plot slots: 0-1 for Board1 channels, 2-3 for Board2, 4-7 for gameport 1 and 2
        /// buttons 1 and 2. A slot stays null when its source was not found in the constructor, and
        /// both timers skip null slots.
        /// </summary>
        private ZedGraph.RollingPointPairList[] _SignalPoints;
        /// <summary>
        /// Zero point of the x axis; samples are plotted as seconds elapsed since this moment, and
        /// it is reset each time the form is shown.
        /// </summary>
        private DateTime _StartReference;
        private System.Windows.Forms.Timer _SecoundTimer;
        private System.Windows.Forms.Timer _SignalTimer;
        /// <summary>
        /// Width in seconds of the visible x-axis range in _SignalTimer_Tick.
        /// </summary>
        private double _DisplaySignalWindow = 30; // =30s

        public HardwareAnalysis(RALRONEX.ConfigFileReader cfg)
        {
            // Must run first because GraphPanel, which receives the graph below, is created there.
            InitializeComponent();

            // 
            // _StartSignalGraph
            // 
            this._StartSignalGraph = new ZedGraph.ZedGraphControl();
            this._StartSignalGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            // With scaling off, pen widths and fonts keep a fixed size however the control is
            // resized.
            this._StartSignalGraph.GraphPane.IsPenWidthScaled = false;
            this._StartSignalGraph.GraphPane.IsFontsScaled = false;
            this._StartSignalGraph.GraphPane.Title.IsVisible = false;
            this._StartSignalGraph.GraphPane.YAxis.MajorGrid.IsZeroLine = false;
            this._StartSignalGraph.GraphPane.YAxis.Title.IsVisible = false;
            this._StartSignalGraph.AxisChange();
            this._StartSignalGraph.BorderStyle = BorderStyle.None;

            this._StartSignalGraph.MasterPane.Border.IsVisible = false;
            this._StartSignalGraph.MasterPane.Fill.IsVisible = false;

            this._StartSignalGraph.GraphPane.Border.IsVisible = false;
            this._StartSignalGraph.GraphPane.Fill.IsVisible = false;

            this._StartSignalGraph.GraphPane.XAxis.Title.FontSpec.Size = 12;
            this._StartSignalGraph.GraphPane.XAxis.Title.Text = "Time in seconds";
            this._StartSignalGraph.GraphPane.XAxis.MajorTic.IsInside = false;
            this._StartSignalGraph.GraphPane.XAxis.MajorTic.IsOpposite = false;
            this._StartSignalGraph.GraphPane.XAxis.MinorTic.IsInside = false;
            this._StartSignalGraph.GraphPane.XAxis.MinorTic.IsOpposite = false;

            this._StartSignalGraph.GraphPane.YAxis.Title.FontSpec.Size = 9;
            this._StartSignalGraph.GraphPane.YAxis.MajorTic.IsInside = false;
            this._StartSignalGraph.GraphPane.YAxis.MajorTic.IsOpposite = false;
            this._StartSignalGraph.GraphPane.YAxis.MinorTic.IsInside = false;
            this._StartSignalGraph.GraphPane.YAxis.MinorTic.IsOpposite = false;


            // The graph fills GraphPanel because Dock is Fill.
            GraphPanel.Controls.Add(this._StartSignalGraph);

            _SignalPoints = new ZedGraph.RollingPointPairList[8];
            _StartReference = System.DateTime.Now;
            // Without an ADC configuration no channel curves are added, and slots 0-3 stay null.
            if (cfg.GetADC() != null)
            {
                if (cfg.GetADC().Board1 != null && cfg.GetADC().Board1.Length > 0)
                {
                    // Each list keeps at most 200 points and drops the oldest. At one point per
                    // 200 ms tick that is about 40 seconds, more than the 30-second window shown.
                    _SignalPoints[0] = new ZedGraph.RollingPointPairList(200);
                    _SignalPoints[1] = new ZedGraph.RollingPointPairList(200);

                    SetLineStyle(_StartSignalGraph.GraphPane.AddCurve("Channel 1", _SignalPoints[0], Color.Red, ZedGraph.SymbolType.Circle));
                    SetLineStyle(_StartSignalGraph.GraphPane.AddCurve("Channel 2", _SignalPoints[1], Color.Blue, ZedGraph.SymbolType.Circle));
                }
                if (cfg.GetADC().Board2 != null && cfg.GetADC().Board2.Length > 0)
                {
                    _SignalPoints[2] = new ZedGraph.RollingPointPairList(200);
                    _SignalPoints[3] = new ZedGraph.RollingPointPairList(200);

                    SetLineStyle(_StartSignalGraph.GraphPane.AddCurve("Channel 3", _SignalPoints[2], Color.Green, ZedGraph.SymbolType.Circle));
                    SetLineStyle(_StartSignalGraph.GraphPane.AddCurve("Channel 4", _SignalPoints[3], Color.Purple, ZedGraph.SymbolType.Circle));
                }
            }

            // Gameport 1
            try
            {
                // Used only as a presence probe: ReadJoyStick throws when joyGetPos fails, which
                // skips the slot and curve creation below and leaves the slot null.
                ReadJoyStick(0, 1); // Test if joystick 1 is present

                // button A
                _SignalPoints[4] = new ZedGraph.RollingPointPairList(200);
                SetLineStyle(_StartSignalGraph.GraphPane.AddCurve("GamePort 1 Button 1", _SignalPoints[4], Color.LightBlue, ZedGraph.SymbolType.Circle));
            }
            catch (Exception) { }
            try
            {
                ReadJoyStick(0, 2); // Test if joystick 1 is present

                // button B
                _SignalPoints[5] = new ZedGraph.RollingPointPairList(200);
                SetLineStyle(_StartSignalGraph.GraphPane.AddCurve("GamePort 1 Button 2", _SignalPoints[5], Color.Gray, ZedGraph.SymbolType.Circle));
            }
            catch (Exception) { }

            // Gameport 2
            try
            {
                ReadJoyStick(1, 1); // Test if joystick 2 is present

                // button A
                _SignalPoints[6] = new ZedGraph.RollingPointPairList(200);
                SetLineStyle(_StartSignalGraph.GraphPane.AddCurve("GamePort 2 Button 1", _SignalPoints[6], Color.Orange, ZedGraph.SymbolType.Circle));
            }
            catch (Exception) { }
            try
            {
                ReadJoyStick(1, 2); // Test if joystick 2 is present

                // button B
                _SignalPoints[7] = new ZedGraph.RollingPointPairList(200);
                SetLineStyle(_StartSignalGraph.GraphPane.AddCurve("GamePort 2 Button 2", _SignalPoints[7], Color.Olive, ZedGraph.SymbolType.Circle));
            }
            catch (Exception) { }

            // Keys are channel numbers as passed to SetChannelCount; lists are created on first
            // report.
            _DataPoints = new Dictionary<int, List<SliceMeasure>>();
            _SecoundTimer = new System.Windows.Forms.Timer();
            // The rate labels refresh every 2 seconds, and the graph samples every 200 ms; neither
            // timer runs until the form is shown.
            _SecoundTimer.Interval = 2000;
            _SecoundTimer.Tick += new EventHandler(_SecoundTimer_Tick);

            _SignalTimer = new System.Windows.Forms.Timer();
            _SignalTimer.Interval = 200;
            _SignalTimer.Tick += new EventHandler(_SignalTimer_Tick);
        }

        /// <summary>
        /// Sequential layout matches the four 32-bit fields joyGetPos fills in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct JOYINFO
        {
            public Int32 X;
            public Int32 Y;
            public Int32 Z;
            public Int32 Buttons;
        }

        [DllImport("winmm.dll")]
        public static extern Int32 joyGetPos(Int32 uJoyID, ref JOYINFO pji);

        private int ReadJoyStick(int nJoy, int nButton)
        {
            JOYINFO info = new JOYINFO();
            // joyGetPos returns 0 on success; any other code is raised as an exception for callers
            // to catch.
            if (joyGetPos(nJoy, ref info) == 0)
            {
                // nButton is used as a bit mask on the Buttons field. Passing 1 tests button 1 and
                // passing 2 tests button 2, and the result is 1 only when all those bits are set.
                if ((info.Buttons & nButton) != nButton)
                    return 0;
                else
                    return 1;
            }
            else
                throw new Exception("Joy Error");
        }

        private void SetLineStyle(ZedGraph.LineItem i)
        {
            i.Line.IsAntiAlias = true;
        }

        private void _SignalTimer_Tick(object sender, EventArgs e)
        {
            MainForm.check_start(2);

            // Get time offset
            TimeSpan csp = System.DateTime.Now.Subtract(_StartReference);
            // Channel n plots MainForm.check_start(n) at the elapsed time; the fixed y range below
            // assumes these values lie around 0 and 1.
            if (_SignalPoints[0] != null) _SignalPoints[0].Add(csp.TotalSeconds, MainForm.check_start(1));
            if (_SignalPoints[1] != null) _SignalPoints[1].Add(csp.TotalSeconds, MainForm.check_start(2));
            if (_SignalPoints[2] != null) _SignalPoints[2].Add(csp.TotalSeconds, MainForm.check_start(3));
            if (_SignalPoints[3] != null) _SignalPoints[3].Add(csp.TotalSeconds, MainForm.check_start(4));
            
            // Errors are swallowed per sample, so a joystick that disappears after startup just
            // stops adding points while the other curves continue.
            try { if (_SignalPoints[4] != null) _SignalPoints[4].Add(csp.TotalSeconds, ReadJoyStick(0, 1)); } catch (Exception) { }
            try { if (_SignalPoints[5] != null) _SignalPoints[5].Add(csp.TotalSeconds, ReadJoyStick(0, 2)); } catch (Exception) { }
            try { if (_SignalPoints[6] != null) _SignalPoints[6].Add(csp.TotalSeconds, ReadJoyStick(1, 1)); } catch (Exception) { }
            try { if (_SignalPoints[7] != null) _SignalPoints[7].Add(csp.TotalSeconds, ReadJoyStick(1, 2)); } catch (Exception) { }

            // Until 30 seconds have passed the axis shows 0 to 30; after that it scrolls. At 12 s
            // the range is 0 to 30, and at 45 s it is 15 to 45.
            _StartSignalGraph.GraphPane.XAxis.Scale.Max = Math.Max(_DisplaySignalWindow, csp.TotalSeconds);
            _StartSignalGraph.GraphPane.XAxis.Scale.Min = Math.Max(0, csp.TotalSeconds - _DisplaySignalWindow);

            // A fixed y range from -0.5 to 1.2 leaves margin around 0/1 signal values so they are
            // not drawn on the border.
            _StartSignalGraph.GraphPane.YAxis.Scale.Min = -0.5;
            _StartSignalGraph.GraphPane.YAxis.Scale.Max = 1.2f;

            // AxisChange recomputes the axis layout after the scale edits, and Invalidate
            // schedules the repaint.
            _StartSignalGraph.AxisChange();
            _StartSignalGraph.Invalidate();
        }

        private void _SecoundTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                foreach (KeyValuePair<int, List<SliceMeasure>> p in _DataPoints)
                {
                    // Only keys 1-4 have labels; any other channel number is ignored here.
                    switch (p.Key)
                    {
                        case 1: // Channel 1
                            Channel1ValueLBL.Text = CalculateAverage(p.Value).ToString("N2");
                            break;
                        case 2: // Channel 2
                            Channel2ValueLBL.Text = CalculateAverage(p.Value).ToString("N2");
                            break;
                        case 3: // Channel 3
                            Channel3ValueLBL.Text = CalculateAverage(p.Value).ToString("N2");
                            break;
                        case 4: // Channel 4
                            Channel4ValueLBL.Text = CalculateAverage(p.Value).ToString("N2");
                            break;
                    }

                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Calculates the average points per second of the stored measures and deletes
        /// measure points older than 10 seconds.
        /// </summary>
        /// <param name="Points"></param>
        /// <returns></returns>
        private float CalculateAverage(List<SliceMeasure> Points)
        {
            //Dont calculate until at least 4 points are measured
            if (Points.Count > 3)
            {
                // Fewer than 4 stored slices gives 0 from the check above. Otherwise the rate is
                // the sum of all slice counts divided by the seconds between the first and last
                // slice. Four slices of 10 points at 0, 1, 2 and 3 s give 40 / 3 = 13.33.
                int nAvg = 0;
                double nSecounds;
                foreach (SliceMeasure p in Points)
                    nAvg += p.nPoints;

                // Assumes the list is in time order, which holds because SetChannelCount only
                // appends with the current time.
                nSecounds = Points[Points.Count - 1].Time.Subtract(Points[0].Time).TotalSeconds;
                // Cutoff 10 seconds before now; slices older than this are pruned below.
                DateTime LastTime = System.DateTime.Now.Subtract(new TimeSpan(0, 0, 10));

                //Clears all datapoints older than 10 seconds
                for (int i = 0; i < Points.Count; i++)
                {
                    // Pruning runs after the sum and span are taken, so the returned value still
                    // includes the slices removed in this call. Later calls see the shortened
                    // list.
                    if (Points[i].Time < LastTime)
                    {
                        Points.RemoveAt(i);
                        i = Math.Max(0, i - 1);
                    }
                }

                // Float division.
                return (float)nAvg / (float)nSecounds;
            }
            return 0;
        }

        /// <summary>
        /// Method is called every time a full measurement slice is ready.
        /// </summary>
        /// <param name="nChannel">Channel (1-4)</param>
        /// <param name="nPoints">Hardware provided point count</param>
        public void SetChannelCount(int nChannel, int nPoints)
        {
            // Any exception, for example from a list that is being read at the same time, is
            // swallowed so the reporting caller is never interrupted.
            try
            {
                //Only fill data if form is visible
                if (this.Visible)
                {
                    // Counts are stored only while visible, and hiding clears them, so each
                    // display period starts with an empty history.
                    if (!_DataPoints.ContainsKey(nChannel))
                        _DataPoints.Add(nChannel, new List<SliceMeasure>());

                    _DataPoints[nChannel].Add(new SliceMeasure(nPoints, System.DateTime.Now));
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Shown or hidden, this handler is where the timers are started or stopped.
        /// </summary>
        private void OnVisibleChanged(object sender, System.EventArgs e)
        {
            // Sync the MenuItem's checked property with the visibility
            if (MyMenuEntry != null)
                MyMenuEntry.Checked = this.Visible;

            if (this.Visible)
            {
                _SecoundTimer.Start();
                _SignalTimer.Start();
                // Resetting the reference makes the plotted time start again near 0 on each show,
                // consistent with the curves cleared at the previous hide.
                _StartReference = System.DateTime.Now;
            }
            else
            {
                _SecoundTimer.Stop();
                _SignalTimer.Stop();

                // Clearing here, together with the lists cleared below and the labels reset to
                // "-", means a reopened window shows no stale rates or curves.
                _DataPoints.Clear();

                for (int i = 0; i < _SignalPoints.Length; i++)
                    if (_SignalPoints[i] != null)
                        _SignalPoints[i].Clear();

                Channel1ValueLBL.Text = "-";
                Channel2ValueLBL.Text = "-";
                Channel3ValueLBL.Text = "-";
                Channel4ValueLBL.Text = "-";
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user is turned into a hide, so this instance and its menu entry stay
            // usable. Other close reasons, such as application exit, let the form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Only reached on a real close, because user closes are cancelled in OnFormClosing.
            _SecoundTimer.Dispose();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it has been assigned.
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
            this.label2 = new System.Windows.Forms.Label();
            this.Channel1ValueLBL = new System.Windows.Forms.Label();
            this.Channel2ValueLBL = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Channel3ValueLBL = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.Channel4ValueLBL = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.AverageSlicesGB = new System.Windows.Forms.GroupBox();
            this.StartSignalsGB = new System.Windows.Forms.GroupBox();
            this.GraphPanel = new System.Windows.Forms.Panel();
            this.AverageSlicesGB.SuspendLayout();
            this.StartSignalsGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(15, 27);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Channel 1:";
            // 
            // Channel1ValueLBL
            // 
            this.Channel1ValueLBL.AutoSize = true;
            this.Channel1ValueLBL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Channel1ValueLBL.Location = new System.Drawing.Point(80, 27);
            this.Channel1ValueLBL.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.Channel1ValueLBL.Name = "Channel1ValueLBL";
            this.Channel1ValueLBL.Size = new System.Drawing.Size(11, 13);
            this.Channel1ValueLBL.TabIndex = 2;
            this.Channel1ValueLBL.Text = "-";
            // 
            // Channel2ValueLBL
            // 
            this.Channel2ValueLBL.AutoSize = true;
            this.Channel2ValueLBL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Channel2ValueLBL.Location = new System.Drawing.Point(80, 50);
            this.Channel2ValueLBL.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.Channel2ValueLBL.Name = "Channel2ValueLBL";
            this.Channel2ValueLBL.Size = new System.Drawing.Size(11, 13);
            this.Channel2ValueLBL.TabIndex = 4;
            this.Channel2ValueLBL.Text = "-";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(15, 50);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Channel 2:";
            // 
            // Channel3ValueLBL
            // 
            this.Channel3ValueLBL.AutoSize = true;
            this.Channel3ValueLBL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Channel3ValueLBL.Location = new System.Drawing.Point(80, 73);
            this.Channel3ValueLBL.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.Channel3ValueLBL.Name = "Channel3ValueLBL";
            this.Channel3ValueLBL.Size = new System.Drawing.Size(11, 13);
            this.Channel3ValueLBL.TabIndex = 6;
            this.Channel3ValueLBL.Text = "-";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(15, 73);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Channel 3:";
            // 
            // Channel4ValueLBL
            // 
            this.Channel4ValueLBL.AutoSize = true;
            this.Channel4ValueLBL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Channel4ValueLBL.Location = new System.Drawing.Point(80, 96);
            this.Channel4ValueLBL.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.Channel4ValueLBL.Name = "Channel4ValueLBL";
            this.Channel4ValueLBL.Size = new System.Drawing.Size(11, 13);
            this.Channel4ValueLBL.TabIndex = 8;
            this.Channel4ValueLBL.Text = "-";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(15, 96);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "Channel 4:";
            // 
            // AverageSlicesGB
            // 
            this.AverageSlicesGB.Controls.Add(this.label2);
            this.AverageSlicesGB.Controls.Add(this.Channel4ValueLBL);
            this.AverageSlicesGB.Controls.Add(this.Channel1ValueLBL);
            this.AverageSlicesGB.Controls.Add(this.label9);
            this.AverageSlicesGB.Controls.Add(this.label5);
            this.AverageSlicesGB.Controls.Add(this.Channel3ValueLBL);
            this.AverageSlicesGB.Controls.Add(this.Channel2ValueLBL);
            this.AverageSlicesGB.Controls.Add(this.label7);
            this.AverageSlicesGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AverageSlicesGB.Location = new System.Drawing.Point(12, 12);
            this.AverageSlicesGB.Name = "AverageSlicesGB";
            this.AverageSlicesGB.Size = new System.Drawing.Size(183, 267);
            this.AverageSlicesGB.TabIndex = 9;
            this.AverageSlicesGB.TabStop = false;
            this.AverageSlicesGB.Text = "Data points per second";
            // 
            // StartSignalsGB
            // 
            this.StartSignalsGB.Controls.Add(this.GraphPanel);
            this.StartSignalsGB.Location = new System.Drawing.Point(201, 12);
            this.StartSignalsGB.Name = "StartSignalsGB";
            this.StartSignalsGB.Size = new System.Drawing.Size(357, 267);
            this.StartSignalsGB.TabIndex = 10;
            this.StartSignalsGB.TabStop = false;
            this.StartSignalsGB.Text = "Start Signals";
            // 
            // GraphPanel
            // 
            this.GraphPanel.Location = new System.Drawing.Point(6, 19);
            this.GraphPanel.Name = "GraphPanel";
            this.GraphPanel.Size = new System.Drawing.Size(345, 242);
            this.GraphPanel.TabIndex = 13;
            // 
            // HardwareAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 289);
            this.Controls.Add(this.StartSignalsGB);
            this.Controls.Add(this.AverageSlicesGB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "HardwareAnalysis";
            this.ShowIcon = false;
            this.Text = "Hardware Analysis";
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.AverageSlicesGB.ResumeLayout(false);
            this.AverageSlicesGB.PerformLayout();
            this.StartSignalsGB.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Channel1ValueLBL to Channel4ValueLBL show the rates from _SecoundTimer_Tick in N2
        /// format, and hiding resets them to "-".
        /// </summary>
        private System.Windows.Forms.Label Channel1ValueLBL;
        private System.Windows.Forms.Label Channel2ValueLBL;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label Channel3ValueLBL;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label Channel4ValueLBL;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox AverageSlicesGB;
        private System.Windows.Forms.GroupBox StartSignalsGB;
        private System.Windows.Forms.Panel GraphPanel;
        #endregion
    }
}
