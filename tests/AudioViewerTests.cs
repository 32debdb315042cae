/*
 * Exercises the sound editor window end to end through ViewerDriver, which opens it the way
 * Program does and reaches its controls, private handlers and fields by name. Each test opens a
 * generated or saved file and performs a user action such as a click, key, mouse gesture or dialog
 * answer. It then checks status-bar texts, the graph pane's scales and curves, the selection or
 * the edited samples. A click that opens a dialog goes through ClickLater so Answer can reply from
 * the test thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AudioViewer;
using Xunit;
using ZedGraph;

/// <summary>
/// The sound editor's jobs, through the window as Program opens it.
/// </summary>
public class AudioViewerTests
{
    [Fact]
    public void OpensTheFileNamedOnTheCommandLine()
    {
        using (var viewer = new ViewerDriver(ViewerDriver.MakeWav(2, 1)))
        {
            // The driver's rate of 22050 shows in kHz with two decimals.
            Assert.Equal("22.05 kHz", viewer.Text("tsSampleRate"));
            Assert.Equal("Mono", viewer.Text("tsChannel"));
            Assert.Equal("RMS + Peak", viewer.Text("tsGraphView"));
            // Length shows as mm:ss.fff.
            Assert.Equal("00:02.000", viewer.Text("tsTotalLength"));
            // Pcm holds one value per sample, so 2 s of mono is 2 × Rate values.
            Assert.Equal(2 * ViewerDriver.Rate, viewer.Pcm.Length);
            // RMS + Peak is the default view and draws at least two curves.
            Assert.True(viewer.OnUi(() => viewer.Pane.CurveList.Count) >= 2);
        }
        using (var viewer = new ViewerDriver(ViewerDriver.MakeWav(1, 2)))
        {
            Assert.Equal("Stereo", viewer.Text("tsChannel"));
        }
    }

    [Fact]
    public void AMissingFileIsReportedAndTheWindowStays()
    {
        // Opening blocks while the error box is up, so it runs on a task and Answer dismisses the
        // box, returning the box's text.
        var opening = Task.Run(() => new ViewerDriver("/no/such/file.wav"));
        Assert.StartsWith("File does not exist", ViewerDriver.Answer("OK"));
        using (var viewer = opening.Result)
        {
            // The failed open must leave the window open and idle.
            Assert.False(viewer.Form.IsDisposed);
            Assert.Equal("Ready", viewer.Text("tsStatusbar"));
            // the data shown before stays, so the edits and Play still have samples
            Assert.NotNull(viewer.Pcm);
        }
    }

    [Fact]
    public void ZoomsInAndOutAndResets()
    {
        using (var viewer = new ViewerDriver(ViewerDriver.MakeWav(4, 1)))
        {
            // One click on toolStripButton3 halves the visible time: a 4 s file shows 0 to 2 s.
            viewer.Click("toolStripButton3");
            Assert.Equal(2.0, viewer.Pane.XAxis.Scale.Max, 3);

            // the scrollbar moves the view
            viewer.OnUi(() =>
            {
                // The graph's private scrollbar is driven by reflection: a ThumbTrack to a quarter
                // of its range, then EndScroll, as a drag would send.
                var bar = (ScrollBar)typeof(ZedGraphControl).GetField("hScrollBar1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer.Get<ZedGraphControl>("zedGraphControl1"));
                var onScroll = typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance);
                var end = bar.Maximum / 4;
                onScroll.Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbTrack, bar.Value, end) });
                bar.Value = end;
                onScroll.Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.EndScroll, end) });
            });
            // The view moves off zero but keeps its 2 s width.
            Assert.InRange(viewer.Pane.XAxis.Scale.Min, 0.5, 2.0);
            Assert.Equal(2.0, viewer.Pane.XAxis.Scale.Max - viewer.Pane.XAxis.Scale.Min, 2);
            // The '-' key zooms time back out.
            viewer.Raise("frmViewer_KeyPress", viewer.Form, new KeyPressEventArgs('-'));
            Assert.True(viewer.Pane.XAxis.Scale.Max - viewer.Pane.XAxis.Scale.Min > 2.0);

            // With Ctrl held, the same button zooms amplitude instead, so Y max goes from 1.0 to
            // 0.5.
            viewer.Raise("frmViewer_KeyDown", viewer.Form, new KeyEventArgs(Keys.ControlKey));
            viewer.Click("toolStripButton3");
            viewer.Raise("frmViewer_KeyUp", viewer.Form, new KeyEventArgs(Keys.ControlKey));
            Assert.Equal(0.5, viewer.Pane.YAxis.Scale.Max, 3);

            // A wheel step of 120 zooms time in.
            viewer.Graph("OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 300, 100, 120));
            Assert.True(viewer.Pane.XAxis.Scale.Max - viewer.Pane.XAxis.Scale.Min < 4.0);

            // The 'r' key resets to the full 4 s and a Y max of 1.0.
            viewer.Raise("frmViewer_KeyPress", viewer.Form, new KeyPressEventArgs('r'));
            Assert.Equal(1.0, viewer.Pane.YAxis.Scale.Max, 3);
            Assert.Equal(4.0, viewer.Pane.XAxis.Scale.Max - viewer.Pane.XAxis.Scale.Min, 3);

            // Zooming in far enough switches the view to single samples.
            for (int i = 0; i < 3; i++)
                viewer.Click("toolStripButton3");
            Assert.Equal("Sample", viewer.Text("tsGraphView"));
        }
    }

    [Fact]
    public void DraggingSelectsAndDoubleClickSelectsTheView()
    {
        using (var viewer = new ViewerDriver(ViewerDriver.MakeWav(4, 1)))
        {
            // Pixel positions of 1 s and 2 s come from the current X scale, read on the UI thread.
            int x1 = viewer.OnUi(() => (int)viewer.Pane.XAxis.Scale.Transform(1.0));
            int x2 = viewer.OnUi(() => (int)viewer.Pane.XAxis.Scale.Transform(2.0));
            // Press, drag and release between them selects 1 to 2 s without zooming.
            viewer.Graph("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x1, 100, 0));
            viewer.Graph("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x2, 100, 0));
            viewer.Graph("OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x2, 100, 0));

            Assert.Equal(1.0, viewer.Selection.Min, 1);
            Assert.Equal(2.0, viewer.Selection.Max, 1);
            Assert.Equal(4.0, viewer.Pane.XAxis.Scale.Max - viewer.Pane.XAxis.Scale.Min, 3);
            // Selection start and end show in tsPosition and tsStopTime as mm:ss.fff.
            Assert.Equal(TimeSpan.FromSeconds(viewer.Selection.Min).ToString(@"mm\:ss\.fff"), viewer.Text("tsPosition"));
            Assert.Equal(TimeSpan.FromSeconds(viewer.Selection.Max).ToString(@"mm\:ss\.fff"), viewer.Text("tsStopTime"));

            // the right edge is dragged from 2 s to 3 s
            int x3 = viewer.OnUi(() => (int)viewer.Pane.XAxis.Scale.Transform(3.0));
            x2 = viewer.OnUi(() => (int)viewer.Pane.XAxis.Scale.Transform(viewer.Selection.Max));
            // Hovering on the right edge and pressing there grabs that edge, so the drag moves
            // only the end and the start stays at 1 s.
            viewer.Graph("OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x2, 100, 0));
            viewer.Graph("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x2, 100, 0));
            viewer.Graph("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x3, 100, 0));
            viewer.Graph("OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x3, 100, 0));
            Assert.Equal(1.0, viewer.Selection.Min, 1);
            Assert.Equal(3.0, viewer.Selection.Max, 1);

            // A double-click selects the whole visible range, here all 4 s.
            viewer.Graph("OnDoubleClick", EventArgs.Empty);
            Assert.Equal(0.0, viewer.Selection.Min, 3);
            Assert.Equal(4.0, viewer.Selection.Max, 3);
        }
    }

    [Fact]
    public void ShowsRmsPeakOrBoth()
    {
        using (var viewer = new ViewerDriver(ViewerDriver.MakeWav(2, 1)))
        {
            // Each view item sets the label and the last curve's colour: lighter grey for RMS,
            // darker for Peak.
            viewer.Click("mnuRms");
            Assert.Equal("RMS", viewer.Text("tsGraphView"));
            Assert.Equal(Color.FromArgb(200, 140, 140, 140), viewer.OnUi(() => viewer.Pane.CurveList.Last().Color));
            viewer.Click("mnuPeak");
            Assert.Equal("Peak", viewer.Text("tsGraphView"));
            Assert.Equal(Color.FromArgb(200, 70, 70, 70), viewer.OnUi(() => viewer.Pane.CurveList.Last().Color));
            // Peak alone draws two curves; RMS + Peak draws three.
            Assert.Equal(2, viewer.OnUi(() => viewer.Pane.CurveList.Count));
            viewer.Click("mnuRmsPeak");
            Assert.Equal("RMS + Peak", viewer.Text("tsGraphView"));
            Assert.Equal(3, viewer.OnUi(() => viewer.Pane.CurveList.Count));
        }
    }

    [Fact]
    public void EditsTheLevelOfASelection()
    {
        using (var viewer = new ViewerDriver(ViewerDriver.MakeWav(4, 1)))
        {
            // A 1 to 2 s selection covers samples Rate to 2·Rate − 1; the end sample stays
            // unedited.
            const int start = ViewerDriver.Rate, stop = 2 * ViewerDriver.Rate - 1;
            var before = viewer.Pcm.ToArray();
            viewer.Select(1, 2);

            viewer.Click("btnIncreaseVolume");
            // Increase multiplies by 1.25 and decrease by 0.8, so one of each restores the value.
            Assert.Equal(before[start + 10] * 1.25, viewer.Pcm[start + 10], 6);
            viewer.Click("btnDecreaseVolume");
            Assert.Equal(before[start + 10], viewer.Pcm[start + 10], 6);
            Assert.Equal(before[stop], viewer.Pcm[stop]);

            // toolStripButton1 scales the selection to a peak of 0.8 and leaves earlier samples
            // alone.
            viewer.Click("toolStripButton1");
            Assert.Equal(0.8, viewer.Pcm.Skip(start).Take(stop - start).Max(Math.Abs), 6);
            Assert.Equal(before[start - 1], viewer.Pcm[start - 1]);

            // toolStripButton11 silences the selection only.
            viewer.Click("toolStripButton11");
            Assert.True(viewer.Pcm.Skip(start).Take(stop - start).All(x => x == 0));
            Assert.NotEqual(0, viewer.Pcm[stop + 10]);
        }
    }

    [Fact]
    public void CutsAndCropsASelection()
    {
        using (var viewer = new ViewerDriver(ViewerDriver.MakeWav(4, 1)))
        {
            viewer.Select(1, 2);
            // Cutting 1 to 2 s removes Rate − 2 samples, leaving 3·Rate + 2, and clears the
            // selection.
            viewer.Click("toolStripButton10");
            Assert.Equal(3 * ViewerDriver.Rate + 2, viewer.Pcm.Length);
            Assert.Equal("00:03.000", viewer.Text("tsTotalLength"));
            Assert.Null(viewer.Selection);

            viewer.Select(1, 2);
            // Trimming keeps only the selection, Rate samples or 1 s, and the X axis refits to it.
            viewer.Click("btnTrim");
            Assert.Equal(ViewerDriver.Rate, viewer.Pcm.Length);
            Assert.Equal("00:01.000", viewer.Text("tsTotalLength"));
            Assert.Equal(1.0, viewer.Pane.XAxis.Scale.Max, 3);
        }
    }

    [Fact]
    public void OpensFromTheFileMenuAndAsksBeforeClosingAnEdit()
    {
        // Opened with no file, then given one through the Open dialog.
        using (var viewer = new ViewerDriver(null))
        {
            var file = ViewerDriver.MakeWav(1, 2);
            viewer.ClickLater("openToolStripMenuItem");
            ViewerDriver.Answer("Open", file);
            // The title ends with the path once loading is done.
            viewer.WaitFor(() => viewer.Form.Text.EndsWith(file));
            Assert.Equal(2 * ViewerDriver.Rate, viewer.Pcm.Length);
            Assert.Equal("Stereo", viewer.Text("tsChannel"));

            viewer.Select(0.1, 0.2);
            viewer.Click("btnIncreaseVolume");
            // After an edit, closing asks first, and No keeps the window.
            viewer.ClickLater("closeToolStripMenuItem");
            Assert.Equal("Quit without saving?", ViewerDriver.Answer("No"));
            Assert.False(viewer.OnUi(() => viewer.Form.IsDisposed));

            viewer.ClickLater("closeToolStripMenuItem");
            ViewerDriver.Answer("Yes");
            // Allows up to 5 s for the window to close after Yes.
            for (int i = 0; i < 100 && !viewer.Form.IsDisposed; i++)
                Thread.Sleep(50);
            Assert.True(viewer.Form.IsDisposed);
        }
    }

    [Fact]
    public void PlaysPausesAndStopsASelection()
    {
        using (var viewer = new ViewerDriver(ViewerDriver.MakeWav(2, 1)))
        {
            // toolStripButton8 plays the selection, and the cursor line moves past 0.6 s.
            viewer.Select(0.5, 1.0);
            viewer.Click("toolStripButton8");
            Assert.Equal("Playing", viewer.Text("tsStatusbar"));
            viewer.WaitFor(() => viewer.Get<TimeLine>("cursorLine").Position > 0.6);

            viewer.Click("btnPause");
            Assert.Equal("Paused", viewer.Text("tsStatusbar"));
            // The cursor stays put while paused.
            var paused = viewer.Cursor;
            Thread.Sleep(300);
            Assert.Equal(paused, viewer.Cursor);

            // The same button resumes; at the selection's end the status reads Ready and the
            // cursor is back at 0.5 s.
            viewer.Click("toolStripButton8");
            Assert.Equal("Playing", viewer.Text("tsStatusbar"));
            viewer.WaitFor(() => viewer.Text("tsStatusbar") == "Ready");
            Assert.Equal(0.5, viewer.Cursor, 3);

            viewer.Select(0.0, 1.5);
            viewer.Click("toolStripButton8");
            Thread.Sleep(200);
            // toolStripButton9 stops early, and the player field is cleared once stopped.
            viewer.Click("toolStripButton9");
            viewer.WaitFor(() => viewer.Text("tsStatusbar") == "Ready");
            Assert.Null(viewer.OnUi(() => viewer.Get<object>("player")));
        }
    }

    [Fact]
    public void SavesAsMp3AndWavWithTheEditKept()
    {
        foreach (var extension in new[] { ".wav", ".mp3" })
        {
            var saved = ViewerDriver.TempFile(extension);
            using (var viewer = new ViewerDriver(ViewerDriver.MakeWav(3, 1)))
            {
                viewer.Select(1, 2);
                // Scaling 1 to 2 s by 0.8 must survive saving, so the half-second RMS at 1.25 s
                // over that at 2.25 s is 0.8 for both formats.
                viewer.Click("btnDecreaseVolume");
                viewer.ClickLater("saveAsToolStripMenuItem");
                ViewerDriver.Answer("Save", saved);
                // isChanged clears when the save finishes, after which the file is reopened.
                viewer.WaitFor(() => File.Exists(saved) && !viewer.Get<bool>("isChanged"));
            }
            using (var viewer = new ViewerDriver(saved))
            {
                Assert.Equal("22.05 kHz", viewer.Text("tsSampleRate"));
                var pcm = viewer.Pcm;
                Func<double, double> rms = t => Math.Sqrt(pcm.Skip((int)(t * ViewerDriver.Rate)).Take(ViewerDriver.Rate / 2).Average(x => x * x));
                Assert.Equal(0.8, rms(1.25) / rms(2.25), 2);
            }
        }

        // samples raised past full scale are saved clipped, not wrapped to the other sign
        var loud = ViewerDriver.TempFile(".wav");
        double[] edited;
        // Raising by 1.25 pushes some samples past 1.0, as checked below.
        using (var viewer = new ViewerDriver(ViewerDriver.MakeWav(1, 1, 0.9)))
        {
            viewer.Select(0, 1);
            viewer.Click("btnIncreaseVolume");
            edited = viewer.Pcm.ToArray();
            viewer.ClickLater("saveAsToolStripMenuItem");
            ViewerDriver.Answer("Save", loud);
            viewer.WaitFor(() => File.Exists(loud) && !viewer.Get<bool>("isChanged"));
        }
        using (var viewer = new ViewerDriver(loud))
        {
            Assert.True(edited.Max() > 1.0);
            // Every sample keeps its sign after saving, which wrapping would break.
            Assert.Equal(edited.Select(Math.Sign), viewer.Pcm.Select(Math.Sign));
        }
    }

    [Fact]
    public void RemovesTheDcOffset()
    {
        // This file's samples average 0.25, and the menu item brings the mean to zero.
        using (var viewer = new ViewerDriver(ViewerDriver.MakeWav(1, 1, 0.25, 0.25)))
        {
            Assert.Equal(0.25, viewer.Pcm.Average(), 2);
            viewer.Click("removeDCOffsetToolStripMenuItem");
            Assert.Equal(0.0, viewer.Pcm.Average(), 6);
        }
    }
}
