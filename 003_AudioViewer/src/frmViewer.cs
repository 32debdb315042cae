/*
 * Loads a sound file into an array of doubles, draws it as a ZedGraph waveform, and lets the user
 * edit, play and save it from toolbar, menu, mouse and keyboard events. Load creates the selection
 * and cursor helpers, then Shown styles the pane and draws a placeholder of silence, so any
 * drawing depends on that order. Each edit changes pcmData in place or replaces it, sets isChanged
 * and redraws through UpdateGraph. UpdateGraph clamps the visible range and has DisplayWaveGraph
 * draw either decimated RMS/peak curves or single samples. X values are seconds, turned into
 * sample indices through sampleRate. Playback hands a 16-bit copy of the chosen range to a
 * PcmPlayer, and its position events move the cursor and scroll the view.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AudioTools;
using ZedGraph;

#endregion

namespace AudioViewer
{
    public partial class frmViewer : Form
    {
        /// <summary>
        /// How a drag on the selection is applied in the mouse-move handler: Left moves the start,
        /// Right moves the end, Move shifts the selection.
        /// </summary>
        private enum ResizeType
        {
            Left,
            Right,
            Move
        }

        /// <summary>
        /// Set while a load is marshalled onto the UI thread and read by DisplayWaveGraph between
        /// drawing steps, so it can stop drawing early. It is volatile because it is written and
        /// read from different threads.
        /// </summary>
        private volatile bool breakProcess;
        /// <summary>
        /// True after any edit and false after a load or a save from the Save as menu. The open and
        /// close prompts check it before discarding data.
        /// </summary>
        private bool isChanged;
        /// <summary>
        /// The number of decimated points aimed for in a normal redraw. DataPointsToShowFast is
        /// used for the placeholder and for redraws while the scroll thumb is dragged.
        /// </summary>
        private const int DataPointsToShowNormal = 2000;
        private const int DataPointsToShowFast = 500;

        /// <summary>
        /// The samples being shown and edited, on a ±1 scale. Its length divided by sampleRate
        /// gives TotalTime, and every index range in this class refers to it.
        /// </summary>
        private double[] pcmData;
        /// <summary>
        /// True while Ctrl is held. It makes the zoom buttons and the mouse wheel act on the Y axis
        /// instead of X.
        /// </summary>
        private bool controlKey;

        private PcmPlayer player;
        /// <summary>
        /// The time in seconds at which the current playback range starts. It is added to the
        /// player's position to place the cursor.
        /// </summary>
        private double startPlayPosition;

        /// <summary>
        /// The X range saved by the first half of a zoom in zedGraphControl1_ZoomEvent and used by
        /// the second half.
        /// </summary>
        private double zoomMax;
        private double zoomMin;
        private GraphSelection graphSelection;
        private TimeLine cursorLine;

        private int sampleRate;
        private int bitrate;
        private int channels;
        private double currentMouseXPos;
        private Point currentMousePos;
        /// <summary>
        /// Marks that a wheel zoom has been undone and is waiting for its next WheelZoom event to
        /// be applied.
        /// </summary>
        private bool zoomRestart = false;
        /// <summary>
        /// IsResizing means the mouse is over a selection edge. IsBeginResize means a button went
        /// down there and a drag is in progress.
        /// </summary>
        private bool IsResizing = false;
        private bool IsBeginResize = false;
        private ResizeType resizeType;
        private string currentFilename;

        public frmViewer()
        {
            InitializeComponent();
            // With Opaque set, the form does not paint its own background.
            this.SetStyle(ControlStyles.Opaque, true);
        }

        /// <summary>
        /// Length of pcmData in seconds. It is 0 when nothing is loaded or sampleRate is 0, which
        /// avoids a division by zero. Example: 441000 values at 44100 Hz give 10.0.
        /// </summary>
        private double TotalTime
        {
            get
            {
                if (sampleRate == 0 || (pcmData == null)) return 0;
                return (double)pcmData.Length / sampleRate;
            }
        }

        private void frmViewer_Load(object sender, EventArgs e)
        {
            // Any unhandled exception on the UI thread is shown as a message box with the full
            // exception text, instead of ending the program.
            Application.ThreadException += Application_ThreadException;

            zedGraphControl1.GraphPane.XAxis.ScaleFormatEvent += XAxis_ScaleFormatEvent;
            this.zedGraphControl1.MouseWheel += zedGraphControl1_MouseWheel;
            zedGraphControl1.PointValueEvent += zedGraphControl1_PointValueEvent;

            // The selection and the time line are created here. Shown, which runs after Load,
            // already redraws through cursorLine.
            graphSelection = new GraphSelection(zedGraphControl1);
            graphSelection.OnSelectionChange += graphSelection_OnSelectionChange;

            cursorLine = new TimeLine(zedGraphControl1);
        }

        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.ToString());
        }

        /// <summary>
        /// Builds the text of ZedGraph's point-value tooltip as the point's time as mm:ss.fff,
        /// followed by its raw Y value.
        /// </summary>
        string zedGraphControl1_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            string time = GetFormattedTimeString(curve.Points[iPt].X);
            return string.Format("{0}, {1}", time, curve.Points[iPt].Y);
        }

        /// <summary>
        /// May be called from another thread. Invoke runs the load on the UI thread and blocks
        /// until it finishes. Meanwhile breakProcess is true, so a redraw already running on the UI
        /// thread stops early. The finally block clears the flag even when the load throws.
        /// </summary>
        public void ShowAudioData(string filename)
        {
            breakProcess = true;
            try
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    LoadAndSetup(filename);
                }));
            }
            finally
            {
                breakProcess = false;
            }

        }

        /// <summary>
        /// With a file name, this reads and converts the file and replaces pcmData. With null or an
        /// empty name, it only redraws the current data, which the OutOfMemory handler relies on.
        /// Either way it clears the selection, puts the cursor at 0, shows the whole length and
        /// clears isChanged.
        /// </summary>
        private void LoadAndSetup(string filename)
        {
            tsStatusbar.Text = "Loading...";
            tsStatusbar.BackColor = Color.Orange;

            // Update paints the status strip at once, so "Loading..." is visible during the
            // blocking read that follows.
            statusStrip1.Update();

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (!string.IsNullOrEmpty(filename))
                {
                    // A missing file is reported before anything is released, so the current
                    // data stays.
                    if (!File.Exists(filename))
                    {
                        throw new FileNotFoundException();
                    }

                    // Dropping the reference and collecting before the next read frees the old
                    // array's memory before a new one is allocated.
                    if (pcmData != null)
                    {
                        pcmData = null;

                        if (player != null)
                        {
                            player.Stop();
                        }
                        GC.Collect();
                    }

                    var pcmShort = AudioHelper.GetPcmDataFromSoundFile(filename,
                                                                out sampleRate,
                                                                out channels,
                                                                out bitrate);

                    // From here on, editing and drawing use the double values. The short array is
                    // only needed for the conversion.
                    pcmData = Util.ConvertToDouble(pcmShort);

                    if (channels == 2) tsChannel.Text = "Stereo"; else tsChannel.Text = "Mono";

                    // Cleared here as well as in ShowAudioData, so the redraw below is not cut
                    // short when the load was started from ShowAudioData.
                    breakProcess = false;
                    this.Text = "Sound Editor - " + filename;
                    openFileDialog1.InitialDirectory = Path.GetDirectoryName(filename);
                }

                graphSelection.RemoveSelection();
                cursorLine.DrawTimeLine(0, false);
                currentFilename = filename;
                // Starts with the full length, 0 to pcmData.Length / sampleRate seconds, using the
                // decimated view.
                DisplayWaveGraph(0, (double)pcmData.Length / sampleRate, DataPointsToShowNormal, false);

                zedGraphControl1.Update();

                BringToFront();
                zedGraphControl1.Focus();
                isChanged = false;
            }
            catch (FileNotFoundException)
            {
                MessageBox.Show(String.Format("File does not exist \"{0}\"", filename), "Sound editor error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (OutOfMemoryException)
            {
                // An oversized file only shows a message and leaves the form open, as a missing
                // file does. The old data is already released, so the form goes back to the one
                // second of silence it shows before any file is loaded.
                pcmData = new double[sampleRate];
                MessageBox.Show("File too big to open.", "Sound editor error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LoadAndSetup(null);
            }
            catch (Exception exp)
            {
                // Any other failure during load closes the form after the message.
                MessageBox.Show(exp.Message, "Sound editor error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
            finally
            {
                // Runs on every path, including the recursive call from the OutOfMemory handler,
                // so the status strip and cursor always return to their idle state.
                tsStatusbar.Text = "Ready";
                tsStatusbar.BackColor = SystemColors.Control;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Draws the samples between min and max seconds, replacing all curves. With sampleView it
        /// plots one point per sample. Otherwise it decimates the range into about dataPointsToShow
        /// min/max pairs and draws RMS, peak or both, as chosen in the Graph menu. Errors are shown
        /// in a message box and are not rethrown.
        /// </summary>
        private void DisplayWaveGraph(double min, double max, int dataPointsToShow, bool sampleView)
        {
            try
            {
                if (pcmData == null)
                {
                    return;
                }

                tsSampleRate.Text = string.Format(CultureInfo.InvariantCulture, "{0:0.00} kHz", sampleRate / 1000.0);

                var pane = zedGraphControl1.GraphPane;
                pane.CurveList.Clear();
                // CurveList.Clear removes only the curves, so the time line is redrawn over the
                // empty pane here.
                cursorLine.ReDraw(false);

                double sampleSeconds = TotalTime;
                double timePerSample = (sampleSeconds / pcmData.Length);

                pane.XAxis.Scale.Min = min;
                pane.XAxis.Scale.Max = max;

                var fillRmsPeak = Color.FromArgb(200, 70, 70, 70); // #464646
                var fillRms = Color.FromArgb(200, 140, 140, 140);  // #8C8C8C
                var fillSample = Color.FromArgb(200, 120, 120, 120); // #787878

                zedGraphControl1.ScrollMaxX = sampleSeconds;
                zedGraphControl1.ScrollMinX = 0.0;

                // Seconds are turned into indices by dividing by the time of one sample. Example:
                // at 44100 Hz, min 1.0 s gives index 44100 and max 2.5 s gives 110250.
                var startIndex = (int)Math.Round(pane.XAxis.Scale.Min / timePerSample);
                var stopIndex = (int)Math.Round(pane.XAxis.Scale.Max / timePerSample);

                // A range whose stop comes before its start draws nothing. The pane then stays
                // empty after the Clear above.
                if (stopIndex - startIndex + 1 <= 0)
                {
                    return;
                }

                SetAllTimeInfo();

                if (sampleView)
                {
                    // draw sample spots
                    // if zoomed into 50 ms enable view samples
                    if (breakProcess) return;

                    // time for each sample
                    double[] timeSampleData = Enumerable.Range(startIndex, stopIndex - startIndex)
                        .Select(i => i * timePerSample).ToArray();

                    double[] samplePlot = pcmData.GetRange(startIndex, stopIndex);

                    // create curve and show symbols
                    if ((max - min) < 0.05)
                    {
                        var resultCurve = pane.AddCurve(null, timeSampleData, samplePlot, fillSample, SymbolType.Circle);
                        resultCurve.Symbol.Size = 1;
                    }
                    else
                    {
                        pane.AddCurve(null, timeSampleData, samplePlot, fillSample, SymbolType.None);
                    }

                    tsGraphView.Text = "Sample";
                }
                else
                {
                    // decimate peak RMS, avg
                    if (breakProcess) return;
                    // The label shows the last checked mode in this order. The menu handlers keep
                    // only one checked.
                    if (mnuRmsPeak.Checked) tsGraphView.Text = "RMS + Peak";
                    if (mnuRms.Checked) tsGraphView.Text = "RMS";
                    if (mnuPeak.Checked) tsGraphView.Text = "Peak";

                    var timeScale = (stopIndex - startIndex) * timePerSample;
                    // Integer division gives the number of samples per decimated point. Example:
                    // 10 s at 44100 Hz is 441000 samples, /2000 gives 220. Ranges shorter than
                    // dataPointsToShow give 0, which Math.Max raises to 1 below.
                    var stepping = (stopIndex - startIndex) / dataPointsToShow; // 2000 data points is accurate it seems

                    var peakDataPoints = Util.DecimatePeak(Math.Max(stepping, 1), startIndex, stopIndex, pcmData);
                    var rmsDataPoints = Util.DecimateRms(Math.Max(stepping, 1), startIndex, stopIndex, pcmData);
                    // timePerSample is reused here as the time spacing between decimated points,
                    // so the points spread evenly over the visible width starting at the axis
                    // minimum.
                    timePerSample = timeScale / peakDataPoints.Count;

                    double[] timeData = Enumerable.Range(0, peakDataPoints.Count).Select(i => pane.XAxis.Scale.Min + (i * timePerSample)).ToArray();
                    if (breakProcess) return;

                    if (mnuRms.Checked || mnuRmsPeak.Checked)
                    {
                        AddCurve(pane, fillRms, rmsDataPoints, timeData);
                    }

                    if (mnuPeak.Checked || mnuRmsPeak.Checked)
                    {
                        AddCurve(pane, fillRmsPeak, peakDataPoints, timeData);
                    }
                }

                if (breakProcess) return;

                // AxisChange recomputes the axes for the new curves, and Invalidate schedules the
                // repaint. This is skipped when a new load has set breakProcess.
                zedGraphControl1.AxisChange();
                zedGraphControl1.Invalidate();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Sound editor error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With a selection, the labels show its start, length and end. Without one, end and length
        /// show zero, the position label shows the cursor and the total-length label is refreshed.
        /// The total-length label is written only in this branch.
        /// </summary>
        private void SetAllTimeInfo()
        {
            MinMxPoint selection = graphSelection.GetSelection();
            if (graphSelection.IsSelection())
            {
                tsPosition.Text = GetFormattedTimeString(selection.Min);
                tvLength.Text = GetFormattedTimeString(selection.Max - selection.Min);
                tsStopTime.Text = GetFormattedTimeString(selection.Max);
            }
            else
            {
                tsStopTime.Text = GetFormattedTimeString(0);
                tvLength.Text = GetFormattedTimeString(0);
                tsPosition.Text = GetFormattedTimeString(cursorLine.Position);
                tsTotalLength.Text = GetFormattedTimeString(TotalTime);
            }
        }

        void graphSelection_OnSelectionChange()
        {
            SetAllTimeInfo();
        }

        /// <summary>
        /// Builds a single line that, for each time, goes from that point's Min to its Max.
        /// Consecutive pairs are joined, so the result looks like a filled band of vertical
        /// strokes. The first pair goes into the constructor, so samplesRms must not be empty and
        /// timeData must be at least as long as it.
        /// </summary>
        private static void AddCurve(GraphPane pane, Color colorRms, List<MinMxPoint> samplesRms, double[] timeData)
        {
            var rmsCurve = new LineItem(string.Empty,
                                new[] { timeData[0], timeData[0] },
                                new[] { samplesRms[0].Min, samplesRms[0].Max },
                                colorRms,
                                SymbolType.None);

            rmsCurve.Line.Style = DashStyle.Solid;
            rmsCurve.Line.Width = 1;
            rmsCurve.Line.IsVisible = true;

            for (int i = 1; i < samplesRms.Count; i++)
            {
                rmsCurve.AddPoint(timeData[i], samplesRms[i].Min);
                rmsCurve.AddPoint(timeData[i], samplesRms[i].Max);
            }

            pane.CurveList.Add(rmsCurve);
        }

        /// <summary>
        /// Resets the pane to the editor's look. It clears all curves and graph objects, sets a
        /// green vertical gradient behind the chart, fixes Y at -1..1 and X at 0..10 s, and sets
        /// ZedGraph's zoom step to half.
        /// </summary>
        private void GraphSetup(GraphPane pane)
        {
            pane.CurveList.Clear();
            pane.GraphObjList.Clear();

            pane.Chart.Border.IsVisible = false;
            pane.Chart.Fill.IsVisible = false;

            pane.Fill.Color = Color.FromArgb(100, Color.LightGray);
            Color[] colors = new Color[3];
            var pos = new float[3] { 0, 0.5f, 1 };
            colors[0] = Color.FromArgb(255, 207, 228, 216); // #CFE4D8
            colors[1] = Color.FromArgb(255, 175, 211, 189); // #AFD3BD
            colors[2] = Color.FromArgb(255, 175, 211, 189); // #AFD3BD
            pane.Chart.Fill = new Fill(colors, pos, 90);
            zedGraphControl1.ZoomStepFraction = 0.5;

            pane.Margin.All = 0;
            pane.Title.IsVisible = true;
            pane.Title.Text = " ";
            pane.Title.FontSpec.Size = 8;
            pane.XAxis.IsVisible = false;
            pane.YAxis.Scale.Min = -1.0;
            pane.YAxis.Scale.Max = 1.0;
            pane.XAxis.Scale.Min = 0.0;
            pane.XAxis.Scale.Max = 10.0;

            // y axis
            pane.YAxis.IsVisible = true;
            pane.YAxis.Title.IsVisible = true;
            pane.YAxis.Title.Text = " ";
            pane.YAxis.Title.FontSpec.Size = 2;
            pane.YAxis.MajorGrid.Color = Color.FromArgb(200, Color.Gray);
            pane.YAxis.MajorGrid.IsVisible = true;
            pane.YAxis.MajorGrid.DashOff = 1f;
            pane.YAxis.MajorGrid.DashOn = 1f;
            pane.YAxis.MinorGrid.IsVisible = false;
            pane.YAxis.MinorTic.IsAllTics = false;
            pane.YAxis.MajorTic.IsAllTics = false;

            pane.XAxis.Type = AxisType.Linear;
            pane.XAxis.IsVisible = true;
            pane.XAxis.Title.IsVisible = true;
            pane.XAxis.Title.Text = " ";
            pane.XAxis.Title.FontSpec.Size = 2;
            pane.XAxis.MajorGrid.IsVisible = true;
            pane.XAxis.MajorTic.IsOutside = true;
            pane.XAxis.MajorTic.IsOpposite = false;
            pane.XAxis.MajorTic.IsInside = false;
            pane.XAxis.MajorGrid.DashOff = 1f;
            pane.XAxis.MajorGrid.DashOn = 1f;
            pane.XAxis.MajorGrid.Color = Color.FromArgb(200, Color.Gray);
            pane.XAxis.MinorTic.IsOpposite = false;
            pane.XAxis.MinorTic.IsOutside = true;
            pane.XAxis.MinorTic.IsInside = false;
            pane.XAxis.Scale.FontSpec.Size = 12;
            pane.YAxis.Scale.FontSpec.Size = 12;
            pane.XAxis.Scale.IsSkipLastLabel = true;

            // Y2 axis
            pane.Y2Axis.IsVisible = true;
            pane.Y2Axis.MajorTic.IsAllTics = false;
            pane.Y2Axis.Title.IsVisible = true;
            pane.Y2Axis.Scale.IsVisible = false;
            pane.Y2Axis.Scale.FontSpec.Size = 4;
            pane.Y2Axis.MinorTic.IsAllTics = false;
            pane.Y2Axis.MajorGrid.IsZeroLine = false;
            pane.Y2Axis.Title.Text = " ";
        }

        /// <summary>
        /// Scales the selection so its largest absolute value becomes 0.8. Example: a peak of 0.4
        /// gives a ratio of 2.0, so every sample in the range doubles. A silent range has a maximum
        /// of 0 and is left unchanged.
        /// </summary>
        private void btnNormalize_Click(object sender, EventArgs e)
        {
            if (!graphSelection.IsSelection())
            {
                return;
            }

            if (pcmData.Length == 0)
            {
                return;
            }

            const double NewPeakValue = 0.8; // max 1.0
            int start, stop;
            GetSelectionOrView(out start, out stop);
            
            // DefaultIfEmpty makes Max return 0 for an empty range instead of throwing, and the
            // zero check below then skips the division.
            var maxValue = pcmData.Where((val, index) => index >= start && index < stop)
                             .DefaultIfEmpty()
                             .Max(element => Math.Abs(element));

            if (maxValue != 0)
            {
                double ratio = NewPeakValue / maxValue;

                for (var i = start; i < stop; i++)
                {
                    pcmData[i] = pcmData[i] * ratio;
                }
                UpdateGraph(DataPointsToShowNormal);
                isChanged = true;
            }
        }

        /// <summary>
        /// Before any file is loaded, the pane is styled and shows 100 zero samples at a rate of
        /// 100, which is one second of silence. AudioViewerFormThread.IsShown is set only after
        /// this first draw.
        /// </summary>
        private void frmViewer_Shown(object sender, EventArgs e)
        {
            zedGraphControl1.Visible = true;
            BringToFront();

            GraphSetup(zedGraphControl1.GraphPane);
            // draw 100 samples of quiet sound
            sampleRate = 100; 
            pcmData = new double[sampleRate]; // silence
            UpdateGraph(DataPointsToShowFast);
            zedGraphControl1.Refresh();
            AudioViewerFormThread.IsShown = true;
        }

        private void btnRemoveDcOffset_Click(object sender, EventArgs e)
        {
            // The whole array is changed, whether or not there is a selection.
            AudioHelper.RemoveDcOffset(pcmData);
            UpdateGraph(DataPointsToShowNormal);
            isChanged = true;
        }

        /// <summary>
        /// Acts only while Ctrl is held. KeyDown then also turns off ZedGraph's own wheel zoom. One
        /// wheel notch is 120 units: each notch up halves the Y range, and two notches down give a
        /// factor of 4.
        /// </summary>
        void zedGraphControl1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.controlKey)
            {
                int delta = e.Delta / 120;

                if (delta > 0) ZoomYGraph(0.5 * delta);
                if (delta < 0) ZoomYGraph(2 * Math.Abs(delta));
            }
        }

        /// <summary>
        /// Labels the X axis as mm:ss.fff and leaves the label at 0 and any NaN value blank.
        /// </summary>
        private string XAxis_ScaleFormatEvent(GraphPane pane, Axis axis, double val, int index)
        {
            if (double.IsNaN(val))
            {
                return "";
            }

            string text = GetFormattedTimeString(val);

            if (val == 0)
            {
                text = "";
            }

            return text;
        }

        private void zoomIn_Click(object sender, EventArgs e)
        {
            if (controlKey)
            {
                ZoomYGraph(0.5);
            }
            else
            {
                ZoomXGraph(0.5);
            }
        }

        private void zoomOut_Click(object sender, EventArgs e)
        {
            if (controlKey)
            {
                ZoomYGraph(2.0);
            }
            else
            {
                ZoomXGraph(2.0);
            }
        }

        /// <summary>
        /// Scales both Y bounds by factor around zero, so 0.5 zooms in and 2.0 zooms out. If the
        /// top would go past 1 the range snaps back to -1..1. Example: 0.5..-0.5 ×2 stays at ±1.0,
        /// and a further ×2 gives 2.0, which resets.
        /// </summary>
        private void ZoomYGraph(double factor)
        {
            var pane = zedGraphControl1.GraphPane;
            pane.YAxis.Scale.Max = pane.YAxis.Scale.Max * factor;
            pane.YAxis.Scale.Min = pane.YAxis.Scale.Min * factor;
            if (pane.YAxis.Scale.Max > 1)
            {
                pane.YAxis.Scale.Max = 1.0;
                pane.YAxis.Scale.Min = -1.0;
            }
            UpdateGraph();
        }

        /// <summary>
        /// Scales both X bounds by factor, so zooming works toward or away from time zero, not the
        /// view's centre. Example: a view of 2..4 s with 0.5 becomes 1..2 s. If the result goes
        /// past the end of the data or below zero, the whole length is shown.
        /// </summary>
        private void ZoomXGraph(double factor)
        {
            var pane = zedGraphControl1.GraphPane;

            pane.XAxis.Scale.Max = pane.XAxis.Scale.Max * factor;
            pane.XAxis.Scale.Min = pane.XAxis.Scale.Min * factor;

            var maxWidthTime = TotalTime;

            if (pane.XAxis.Scale.Max > maxWidthTime)
            {
                pane.XAxis.Scale.Max = maxWidthTime;
                pane.XAxis.Scale.Min = 0;
            }

            if (pane.XAxis.Scale.Min < 0)
            {
                pane.XAxis.Scale.Max = maxWidthTime;
                pane.XAxis.Scale.Min = 0;
            }

            UpdateGraph();
        }

        /// <summary>
        /// For a box zoom without Auto zoom in, the first event (oldState null) stores the dragged
        /// range and undoes the zoom with ZoomOut. A later event turns that range into the
        /// selection. With Auto zoom in checked, the view stays zoomed and the selection is set to
        /// it. Both cases put the cursor at the selection start.
        /// </summary>
        private void zedGraphControl1_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            if (newState.Type == ZoomState.StateType.Zoom)
            {
                var pane = zedGraphControl1.GraphPane;
                if (!mnuZoomInOnSelection.Checked)
                {
                    if (oldState == null)
                    {
                        zoomMax = pane.XAxis.Scale.Max;
                        zoomMin = pane.XAxis.Scale.Min;
                        zedGraphControl1.ZoomOut(pane);
                    }
                    else
                    {
                        graphSelection.SetSelection(zoomMin, zoomMax);
                    }
                }
                else
                {
                    graphSelection.SetSelection(pane.XAxis.Scale.Min, pane.XAxis.Scale.Max);
                }

                cursorLine.DrawTimeLine(graphSelection.GetSelection().Min, true);
            }

            if (newState.Type == ZoomState.StateType.WheelZoom)
            {
                var pane = zedGraphControl1.GraphPane;
                double xmin = pane.XAxis.Scale.Min;
                double xmax = pane.XAxis.Scale.Max;

                // A wheel zoom is handled in two events. The first saves the zoomed range, undoes
                // it and returns. The second compares widths to decide the direction and then
                // zooms around the mouse itself.
                if (!zoomRestart)
                {
                    zoomMax = pane.XAxis.Scale.Max;
                    zoomMin = pane.XAxis.Scale.Min;
                    zoomRestart = true;
                    zedGraphControl1.ZoomOut(pane);
                    return;
                }
                else
                {
                    zoomRestart = false;
                }

                bool zoomIn = false;
                // A current view wider than the saved one means ZedGraph had narrowed the view, so
                // the wheel asked to zoom in.
                if ((xmax - xmin) > zoomMax - zoomMin)
                {
                    zoomIn = true;
                }

                if (zoomIn)
                {
                    // Each bound moves toward the mouse by half its distance to it, so the time
                    // under the mouse stays put. Example: view 0..10 s with the mouse at 4 s
                    // becomes 2..7 s.
                    pane.XAxis.Scale.Max -= (xmax - this.currentMouseXPos) * 0.5;
                    pane.XAxis.Scale.Min -= (xmin - this.currentMouseXPos) * 0.5;
                }
                else
                {
                    // Each bound moves away from the mouse by twice its distance. Example: 0..10 s
                    // with the mouse at 4 s gives -8..22 s, which UpdateGraph then clamps to the
                    // data length.
                    pane.XAxis.Scale.Max += (xmax - this.currentMouseXPos) * 2.0;
                    pane.XAxis.Scale.Min += (xmin - this.currentMouseXPos) * 2.0;
                }
            }

            zedGraphControl1.AxisChange();
            UpdateGraph();

            if (newState.Type == ZoomState.StateType.Pan)
            {
                sender.Invalidate();
            }
        }

        /// <summary>
        /// Clamps the X range to 0..TotalTime and then redraws. Views wider than 750 ms use the
        /// decimated RMS/peak drawing with dataPoints points. Views of 750 ms or less plot single
        /// samples.
        /// </summary>
        private void UpdateGraph(int dataPoints = DataPointsToShowNormal)
        {
            var pane = zedGraphControl1.GraphPane;
            // width in seconds
            double totalTime = TotalTime;
            if (pane.XAxis.Scale.Min < 0)
            {
                pane.XAxis.Scale.Min = 0;
            }
            if (pane.XAxis.Scale.Max > totalTime)
            {
                pane.XAxis.Scale.Max = totalTime;
            }

            if ((pane.XAxis.Scale.Max - pane.XAxis.Scale.Min) > 750 / 1000.0) // 750 ms
            {
                double max = pane.XAxis.Scale.Max;
                double min = pane.XAxis.Scale.Min;

                // draw RMS / peak
                DisplayWaveGraph(min, max, dataPoints, false);
            }
            else if ((pane.XAxis.Scale.Max - pane.XAxis.Scale.Min) <= 750/1000.0)
            {
                // draw samples
                double max = pane.XAxis.Scale.Max;
                double min = pane.XAxis.Scale.Min;

                DisplayWaveGraph(min, max, dataPoints, true);
            }
        }

        /// <summary>
        /// Removes the first context-menu item whose Tag equals text. Matching is on Tag, not on
        /// the displayed caption.
        /// </summary>
        private static void RemoveMenu(ContextMenuStrip menuStrip, string text)
        {
            for (int i = 0; i < menuStrip.Items.Count; i++)
            {
                if ((string)menuStrip.Items[i].Tag == text) {
                    menuStrip.Items.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Takes the copy, print, set-default and page-setup entries out of ZedGraph's built-in
        /// context menu each time it is built.
        /// </summary>
        private void zedGraphControl1_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            RemoveMenu(menuStrip, "copy");
            RemoveMenu(menuStrip, "print");
            RemoveMenu(menuStrip, "set_default");
            RemoveMenu(menuStrip, "page_setup");
        }

        /// <summary>
        /// Shows the full length at full amplitude. The R key also reaches this through KeyPress.
        /// </summary>
        private void btnDefaultScale_Click(object sender, EventArgs e)
        {
            var pane = zedGraphControl1.GraphPane;

            pane.YAxis.Scale.Max = 1.0;
            pane.YAxis.Scale.Min = -1.0;
            pane.XAxis.Scale.Max = TotalTime;
            pane.XAxis.Scale.Min = 0;

            UpdateGraph();
        }

        /// <summary>
        /// Converts the selection's start and end seconds into sample indices. When stop - start +
        /// 1 is odd, stop is moved back by one. Example: 10..20 gives 11, which is odd, so stop
        /// becomes 19, and loops over i &lt; stop then touch 9 samples.
        /// </summary>
        private void GetSelectionOrView(out int start, out int stop)
        {
            var selection = graphSelection.GetSelection();
            start = GetSamplePosFromTime(selection.Min);
            stop = GetSamplePosFromTime(selection.Max);

            if ((stop - start + 1) % 2 != 0)
            {
                stop = stop - 1;
            }
        }

        /// <summary>
        /// One sample lasts TotalTime / Length seconds, so this rounds time × sampleRate. Example:
        /// 0.5 s at 44100 Hz gives 22050.
        /// </summary>
        private int GetSamplePosFromTime(double time)
        {
            double timePerSample = TotalTime / pcmData.Length;
            return (int)Math.Round(time / timePerSample);
        }

        private void btnInsertSilence_Click(object sender, EventArgs e)
        {
            if (!graphSelection.IsSelection())
            {
                return;
            }

            int start;
            int stop;
            GetSelectionOrView(out start, out stop);

            // The loops in the edit handlers stop before index stop, so the sample at stop is not
            // changed.
            for (int i = start; i < stop; i++)
            {
                pcmData[i] = 0;
            }

            UpdateGraph(DataPointsToShowNormal);
            isChanged = true;
        }

        private void btnIncreaseVolume_Click(object sender, EventArgs e)
        {
            if (!graphSelection.IsSelection())
            {
                return;
            }

            int start;
            int stop;
            GetSelectionOrView(out start, out stop);

            for (int i = start; i < stop; i++)
            {
                // One increase followed by one decrease restores the level up to rounding, since
                // 1.25 × 0.8 = 1. Repeated increases can push values past ±1.
                pcmData[i] = pcmData[i] * 1.25;
            }

            UpdateGraph(DataPointsToShowNormal);
            isChanged = true; 
        }

        private void btnDecreaseVolume_Click(object sender, EventArgs e)
        {
            if (!graphSelection.IsSelection())
            {
                return;
            }

            int start;
            int stop;

            GetSelectionOrView(out start, out stop);

            for (int i = start; i < stop; i++)
            {
                pcmData[i] = pcmData[i] * 0.8;
            }

            UpdateGraph(DataPointsToShowNormal);
            isChanged = true;
        }

        private void btnRemoveSegment_Click(object sender, EventArgs e)
        {
            if (!graphSelection.IsSelection())
            {
                return;
            }

            int start, stop;
            GetSelectionOrView(out start, out stop);

            // pcmData is replaced by the array RemoveRange returns. The selection is then cleared
            // because its times refer to the old positions.
            pcmData = pcmData.RemoveRange(start, stop);
            graphSelection.RemoveSelection();
            UpdateGraph(DataPointsToShowNormal);
            isChanged = true;
        }
        
        private void btnTrim_Click(object sender, EventArgs e)
        {
            if (!graphSelection.IsSelection())
            {
                return;
            }

            var pane = zedGraphControl1.GraphPane;

            int start, stop;
            GetSelectionOrView(out start, out stop);
            
            // Keeps indices start through stop inclusive, so stop - start + 1 samples remain. The
            // view is then reset to the new, shorter length before the redraw.
            pcmData = pcmData.Where((val, index) => index >= start && index <= stop)
                             .ToArray();

            pane.XAxis.Scale.Min = 0;
            pane.XAxis.Scale.Max = TotalTime;
            graphSelection.RemoveSelection();
            UpdateGraph(DataPointsToShowNormal);

            isChanged = true; 
        }

        private void frmViewer_KeyDown(object sender, KeyEventArgs e)
        {
            // Turning off ZedGraph's wheel zoom hands the wheel to zedGraphControl1_MouseWheel,
            // which zooms Y while Ctrl is down.
            if (e.KeyCode == Keys.ControlKey)
            {
                this.controlKey = true;
                zedGraphControl1.IsEnableWheelZoom = false;
            }
        }

        private void frmViewer_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing any key, not only Ctrl, ends Ctrl mode and turns wheel zoom back on.
            this.controlKey = false;
            zedGraphControl1.IsEnableWheelZoom = true;
        }

        private void saveAsMp3_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "Mp3 files|*.mp3|Wav file|*.wav";
            saveFileDialog1.DefaultExt = ".mp3";

            if (!string.IsNullOrEmpty(currentFilename))
            {
                saveFileDialog1.InitialDirectory = Path.GetDirectoryName(currentFilename);
            }

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Only an ".mp3" extension, compared in lower case, writes MP3 at bitrate 128. Any
                // other name is written as WAV with the same channels and sample rate.
                if (Path.GetExtension(saveFileDialog1.FileName).ToLower() ==".mp3")
                {
                    // Samples on the ±1 scale become 16-bit values by multiplying by 32768,
                    // rounding and clamping: 0.5 gives 16384, -1.0 gives -32768 and 1.25 gives
                    // 32767. isChanged is cleared only after the save call returns.
                    var pcmShorts = Util.ConvertToShort(pcmData, 0, pcmData.Length);
                    AudioHelper.SaveToMp3(saveFileDialog1.FileName, new Mp3AudioInfo
                    {
                        Channels = this.channels,
                        MP3BitRate = 128,
                        Samplerate = this.sampleRate
                    }, pcmShorts);
                    isChanged = false;
                }
                else
                {
                    var pcmShorts = Util.ConvertToShort(pcmData, 0, pcmData.Length);
                    AudioHelper.SaveToWav(saveFileDialog1.FileName, new WavAudioInfo()
                    {
                        Channels = this.channels,
                        Samplerate = this.sampleRate
                    }, pcmShorts);
                    isChanged = false;
                }
            }
        }
        
        void UpdatePlayStatusText()
        {
            if (player!=null)
                tsStatusbar.Text = player.Status.ToString();
        }

        /// <summary>
        /// If a player exists and is not playing, Play resumes it. Otherwise any old player is
        /// stopped and disposed, and a new one is built for the selection, or from the cursor to
        /// the end when there is no selection.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (player != null && player.Status != PlaybackStatus.Playing)
            {
                player.Play();
                UpdatePlayStatusText();
                return;
            }

            if (player != null)
            {
                player.Stop();
                player.Dispose();
            }

            int start;
            int stop;

            if (graphSelection.IsSelection())
            {
                GetSelectionOrView(out start, out stop);
                startPlayPosition = graphSelection.GetSelection().Min;
            }
            else
            {
                startPlayPosition = cursorLine.Position; 
                start = GetSamplePosFromTime(startPlayPosition);
                stop = GetSamplePosFromTime(TotalTime);

                // A cursor at or past the end leaves nothing to play, so no player is created.
                if (stop - start <= 0)
                {
                    return;
                }
            }

            // A 16-bit copy of only the chosen range is made, so edits made during playback do not
            // change what is heard.
            var pcmShort = Util.ConvertToShort(pcmData, start, stop);
            player = new PcmPlayer(pcmShort, sampleRate, channels);
            player.OnPlaybackStopped += player_OnPlaybackStopped;
            player.OnCurrentPosition += player_OnCurrentPosition;
            player.Play();
            UpdatePlayStatusText();
        }

        /// <summary>
        /// The player reports its position through this event, and Invoke moves the update onto the
        /// UI thread. The sample argument is not used: UpdatePlayTimeInfo reads the position from
        /// the player again.
        /// </summary>
        void player_OnCurrentPosition(long sample)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                UpdatePlayTimeInfo();
            }));
        }

        void player_OnPlaybackStopped()
        {
            PlayerStopped();
        }

        /// <summary>
        /// Runs when playback ends. It puts the cursor at the selection start, or at 0 with no
        /// selection, and resets the labels. The player is then disposed and set to null, so the
        /// next Play builds a new one.
        /// </summary>
        private void PlayerStopped()
        {
            if (graphSelection.IsSelection())
            {
                UpdatePlayTimeInfo();
                cursorLine.DrawTimeLine(graphSelection.GetSelection().Min, true);
            }
            else
            {
                cursorLine.DrawTimeLine(0, true);
                tsPosition.Text = "00:00:00";
            }

            tsStatusbar.Text = "Ready";
            // Runs after the line above it, so the position label ends up showing the cursor time
            // in mm:ss.fff form.
            SetAllTimeInfo();

            player.Dispose();
            player = null;

            zedGraphControl1.Invalidate();
        }

        private void btnStopPlaying_Click(object sender, EventArgs e)
        {
            if (player != null)
            {
                player.Stop();
            }
        }

        /// <summary>
        /// Moves the cursor to the playback time, never past the selection end. When the time
        /// passes the right edge of the view but is still inside the data, the view scrolls on by
        /// one width.
        /// </summary>
        private void UpdatePlayTimeInfo()
        {
            if (player != null)
            {
                
                double position = GetPlayerPosition();

                if (graphSelection.IsSelection())
                {
                    var selectionMax = graphSelection.GetSelection().Max;
                    if (position > selectionMax)
                    {
                        position = selectionMax;
                    }
                }

                tsPosition.Text = GetFormattedTimeString(position);
                cursorLine.DrawTimeLine(position, true);

                if (position > zedGraphControl1.GraphPane.XAxis.Scale.Max && position < TotalTime)
                {
                    ScrollLeft();
                }
            }
        }

        /// <summary>
        /// The player's position is halved, divided by sampleRate to get seconds and offset by the
        /// range start. The result is capped at TotalTime. Example: 88200 at 44100 Hz with a start
        /// of 2.5 s gives 3.5 s.
        /// </summary>
        private double GetPlayerPosition()
        {
            double position = (double)(player.GetPosition() / 2) / sampleRate + startPlayPosition;
            if (position > TotalTime)
            {
                position = TotalTime;
            }
            return position;
        }

        /// <summary>
        /// Formats seconds as mm:ss.fff from the TimeSpan parts. The minutes part leaves out hours,
        /// so 75.5 s gives "01:15.500" and 3725 s gives "02:05.000".
        /// </summary>
        private static string GetFormattedTimeString(double time)
        {
            var ts = TimeSpan.FromMilliseconds(time * 1000.0);
            return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}.{2:000}", ts.Minutes, ts.Seconds, ts.Milliseconds);
        }

        /// <summary>
        /// Reached only through the Save as Wav menu item, which the designer hides. It writes the
        /// whole array as WAV.
        /// </summary>
        private void btnSaveAsWav_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "Wave files|*.wav";
            saveFileDialog1.DefaultExt = ".wav";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                var pcmShorts = Util.ConvertToShort(pcmData, 0, pcmData.Length);
                AudioHelper.SaveToWav(saveFileDialog1.FileName, new WavAudioInfo()
                {
                    Channels = this.channels,
                    Samplerate = this.sampleRate
                }, pcmShorts);
            }
        }

        private void frmViewer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Plus and minus zoom X through ZedGraph's own ZoomPane by half or double, then redraw
            // so the detail matches the new width. R resets the scale.
            if (e.KeyChar == '+') { zedGraphControl1.ZoomPane(zedGraphControl1.GraphPane, 0.5, new PointF(), false); UpdateGraph(); }
            if (e.KeyChar == '-') { zedGraphControl1.ZoomPane(zedGraphControl1.GraphPane, 2.0, new PointF(), false); UpdateGraph(); }
            if (e.KeyChar == 'r' || e.KeyChar == 'R') btnDefaultScale_Click(this, null);
        }

        /// <summary>
        /// Ctrl with the numpad plus or minus zooms Y here. Returning true consumes the key, so
        /// KeyPress does not also zoom X.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Add | Keys.Control))
            {
                ZoomYGraph(0.5);
                return true;
            }

            if (keyData == (Keys.Subtract | Keys.Control))
            {
                ZoomYGraph(2.0);
                return true;
            }

            // Call the base class
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            if (player != null)
            {
                player.Pause();
                UpdatePlayStatusText();
            }
        }
        
        /// <summary>
        /// Redraws at full detail once a scroll ends.
        /// </summary>
        private void zedGraphControl1_ScrollDoneEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState)
        {
            UpdateGraph();
        }

        /// <summary>
        /// A mouse press always stops playback. Away from a selection edge it clears the selection
        /// and moves the cursor to the clicked time. On an edge it starts a resize. Returning false
        /// lets ZedGraph go on with its own handling of the press.
        /// </summary>
        private bool zedGraphControl1_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            IsBeginResize = false;

            // stop playing
            btnStopPlaying_Click(null, null);

            if (!IsResizing)
            {
                graphSelection.RemoveSelection();
                SetCursorFromMouseCoords(e);
            }
            else
            {
                this.IsBeginResize = true;
                this.SetResizeCursor();
            }

            return false;
        }

        private void SetCursorFromMouseCoords(MouseEventArgs e)
        {
            double xValue;
            double yValue;
            GetPosFromScreenCoords(e.X, e.Y, out xValue, out yValue);
            cursorLine.DrawTimeLine(xValue, true);
            SetAllTimeInfo();
            zedGraphControl1.Refresh();
        }

        /// <summary>
        /// Turns pixel coordinates into graph values. Times left of zero are clamped to 0. y is
        /// returned unclamped.
        /// </summary>
        private void GetPosFromScreenCoords(int xpos, int ypos, out double x, out double y)
        {
            var p = new PointF(xpos, ypos);
            var gp = zedGraphControl1.GraphPane;
            gp.ReverseTransform(p, out x, out y);
            if (x < 0) x = 0;
        }

        private void zedGraphControl1_DoubleClick(object sender, EventArgs e)
        {
            graphSelection.SelectView();
            cursorLine.DrawTimeLine(0, true);
        }

        /// <summary>
        /// While the scroll thumb is dragged, redraws use the faster 500-point decimation. Update
        /// paints at once instead of waiting for the message queue.
        /// </summary>
        private void zedGraphControl1_ScrollEvent(object sender, ScrollEventArgs e)
        {
            if (e.Type == ScrollEventType.ThumbTrack)
            {
                UpdateGraph(DataPointsToShowFast);
                zedGraphControl1.Update();
            }
        }

        /// <summary>
        /// A release with no selection was a plain click, so the cursor follows it. After an edge
        /// drag the cursor goes to the selection start. Both resize flags are then cleared.
        /// </summary>
        private bool zedGraphControl1_MouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (!graphSelection.IsSelection())
            {
                SetCursorFromMouseCoords(e);
            }

            if (IsBeginResize)
            {
                cursorLine.DrawTimeLine(graphSelection.GetSelection().Min, true);
            }
             
            IsResizing = false;
            IsBeginResize = false;
            this.SetDefaultCursor();

            return false;
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
           
        }
 
        /// <summary>
        /// Advances the view by one full width, but never past the end. Example: a view of 2..5 s
        /// with a total of 7 s moves by min(3, 2) = 2, giving 4..7 s.
        /// </summary>
        private void ScrollLeft()
        {
            var pane = zedGraphControl1.GraphPane;
            double timeSpan = (pane.XAxis.Scale.Max - pane.XAxis.Scale.Min) / 1.0; // percentage to scroll
            double maxScroll = (TotalTime - pane.XAxis.Scale.Max);
            pane.XAxis.Scale.Max += Math.Min(timeSpan, maxScroll);
            pane.XAxis.Scale.Min += Math.Min(timeSpan, maxScroll);
            UpdateGraph();
        }

        /// <summary>
        /// Always records the mouse time for the wheel zoom around the mouse. During an edge drag
        /// it moves that edge and keeps the cursor inside the selection. Otherwise it checks
        /// whether the pointer is over a selection edge.
        /// </summary>
        private void zedGraphControl1_MouseMove(object sender, MouseEventArgs e)
        {
            double currentXpos;
            double currentYpos;
            GetPosFromScreenCoords(e.X, e.Y, out currentXpos, out currentYpos);
            currentMouseXPos = currentXpos;
            currentMousePos = e.Location;

            if (IsBeginResize)
            {
                Cursor.Current = Cursors.VSplit;
                if (resizeType == ResizeType.Left)
                {
                    graphSelection.ChangeStartPos(currentXpos);
                    zedGraphControl1.Refresh();
                }

                if (resizeType == ResizeType.Right)
                {
                    graphSelection.SetEndPos(currentXpos);
                    zedGraphControl1.Refresh();
                }

                if (resizeType == ResizeType.Move)
                {
                    graphSelection.MoveStartPos(currentXpos);
                    zedGraphControl1.Refresh();
                }

                if (currentXpos <= graphSelection.GetSelection().Max && currentXpos >= graphSelection.GetSelection().Min)
                {
                    cursorLine.DrawTimeLine(currentXpos, true);
                }
            }
            else
            {
                FindSelectionEdges(e.X, e.Y);
            }
        }

        /// <summary>
        /// Edges are compared in pixels: the selection's start and end are transformed to screen X.
        /// A pointer within 5 pixels of an edge starts resize mode. The start edge is tested first,
        /// so it wins when both edges lie within 5 pixels.
        /// </summary>
        private void FindSelectionEdges(double x, double y)
        {
            var pane = zedGraphControl1.GraphPane;
            IsResizing = false;
            if (graphSelection.IsSelection())
            {
                MinMxPoint selection = graphSelection.GetSelection();

                selection.Min = pane.XAxis.Scale.Transform(selection.Min);
                selection.Max = pane.XAxis.Scale.Transform(selection.Max);

                if (x > selection.Min - 5 && x < selection.Min + 5)
                {
                    IsResizing = true;
                    resizeType = ResizeType.Left;
                    this.SetResizeCursor();
                    return;
                }
                else if (x > selection.Max - 5 && x < selection.Max + 5)
                {
                    IsResizing = true;
                    resizeType = ResizeType.Right;
                    this.SetResizeCursor(); 
                    return;
                }
                else
                {
                    this.SetDefaultCursor();
                }
            }
            else
            {
                Cursor.Current = Cursors.Cross;
                this.SetDefaultCursor();
            }
        }

        /// <summary>
        /// Gives the mouse back to ZedGraph's horizontal zoom and pan and shows the cross cursor.
        /// </summary>
        private void SetDefaultCursor()
        {
            zedGraphControl1.IsEnableHZoom = true;
            zedGraphControl1.IsEnableHPan = true;
            Cursor.Current = Cursors.Cross;
        }

        /// <summary>
        /// Turns off ZedGraph's horizontal zoom and pan, so a drag on an edge resizes the selection
        /// instead.
        /// </summary>
        private void SetResizeCursor()
        {
            zedGraphControl1.IsEnableHZoom = false;
            zedGraphControl1.IsEnableHPan = false;
            Cursor.Current = Cursors.VSplit;
        }

        /// <summary>
        /// The three Graph menu handlers work like radio buttons. Each checks its own mode, clears
        /// the other two and redraws.
        /// </summary>
        private void mnuRmsPeak_Click(object sender, EventArgs e)
        {
            mnuRmsPeak.CheckState = CheckState.Checked;
            mnuRms.CheckState = CheckState.Unchecked;
            mnuPeak.CheckState = CheckState.Unchecked;
            tsGraphView.Text = "RMS + Peak";
            UpdateGraph();
        }

        private void mnuRms_Click(object sender, EventArgs e)
        {
            mnuRmsPeak.CheckState = CheckState.Unchecked;
            mnuRms.CheckState = CheckState.Checked;
            mnuPeak.CheckState = CheckState.Unchecked;
            tsGraphView.Text = "RMS";
            UpdateGraph();
        }

        private void mnuPeak_Click(object sender, EventArgs e)
        {
            mnuRmsPeak.CheckState = CheckState.Unchecked;
            mnuRms.CheckState = CheckState.Unchecked;
            mnuPeak.CheckState = CheckState.Checked;
            tsGraphView.Text = "Peak";
            UpdateGraph();
        }

        private void toolStripButton2_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When there are unsaved edits, the open dialog appears only after the user agrees to
        /// discard them.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (isChanged)
            {
                if (MessageBox.Show("Discard changes?", "Sound file changed", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        LoadAndSetup(openFileDialog1.FileName);
                    }
                }
            }
            else
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    LoadAndSetup(openFileDialog1.FileName);
                }
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isChanged)
            {
                // Answering No cancels the close and keeps the unsaved data.
                if (MessageBox.Show("Quit without saving?", "Sound file changed", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }
    
    }
}
