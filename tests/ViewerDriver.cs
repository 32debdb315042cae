using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AudioTools;
using AudioViewer;
using ZedGraph;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens frmViewer as Program does, through AudioViewerFormThread, and works it from the test
/// thread: its controls on its own thread, its modal windows as a person answers them.
/// </summary>
class ViewerDriver : IDisposable
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    public readonly frmViewer Form;
    readonly Thread thread;

    public ViewerDriver(string filename)
    {
        thread = AudioViewerFormThread.Show(filename);
        Form = AudioViewerFormThread.Viewer;

        // Mono's WindowsFormsSynchronizationContext posts through one static control, made on the
        // first window thread of the process; each test's window has a thread of its own.
        var invokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);
        if (invokeControl != null)
        {
            OnUi(() =>
            {
                var control = new Control();
                control.CreateControl();
                invokeControl.SetValue(null, control);
            });
        }
    }

    public T Get<T>(string field)
    {
        return (T)typeof(frmViewer).GetField(field, Private).GetValue(Form);
    }

    public T OnUi<T>(Func<T> func)
    {
        return (T)Form.Invoke(func);
    }

    public void OnUi(Action action)
    {
        Form.Invoke(action);
    }

    public string Text(string item)
    {
        return OnUi(() => Get<ToolStripItem>(item).Text);
    }

    public void Click(string item)
    {
        OnUi(() => Get<ToolStripItem>(item).PerformClick());
    }

    /// <summary>
    /// Clicks an item that opens a modal window, without waiting for it.
    /// </summary>
    public void ClickLater(string item)
    {
        Form.BeginInvoke(new Action(() => Get<ToolStripItem>(item).PerformClick()));
    }

    /// <summary>
    /// Runs a private handler of the window, as its event would.
    /// </summary>
    public void Raise(string handler, params object[] args)
    {
        OnUi(() => typeof(frmViewer).GetMethod(handler, Private).Invoke(Form, args));
    }

    /// <summary>
    /// Runs a protected mouse or key method of the graph, as the windowing system would.
    /// </summary>
    public void Graph(string method, EventArgs args)
    {
        OnUi(() => typeof(Control).GetMethod(method, Private).Invoke(Get<ZedGraphControl>("zedGraphControl1"), new object[] { args }));
    }

    public GraphPane Pane
    {
        get { return Get<ZedGraphControl>("zedGraphControl1").GraphPane; }
    }

    public double[] Pcm
    {
        get { return OnUi(() => Get<double[]>("pcmData")); }
    }

    public void Select(double min, double max)
    {
        OnUi(() => Get<GraphSelection>("graphSelection").SetSelection(min, max));
    }

    public MinMxPoint Selection
    {
        get
        {
            var selection = Get<GraphSelection>("graphSelection");
            return OnUi(() => selection.IsSelection() ? selection.GetSelection() : null);
        }
    }

    /// <summary>
    /// The time of the red cursor line.
    /// </summary>
    public double Cursor
    {
        get { return OnUi(() => Get<TimeLine>("cursorLine").Position); }
    }

    /// <summary>
    /// Waits for the modal window the viewer opened (a message box or a file dialog), types
    /// filename into it when one is given, and clicks button. Returns a message box's text.
    /// </summary>
    public static string Answer(string button, string filename = null)
    {
        for (int i = 0; i < 200; i++)
        {
            Thread.Sleep(50);
            Form dialog;
            try
            {
                dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is frmViewer) && f.Visible);
            }
            catch (InvalidOperationException)
            {
                continue;
            }
            if (dialog == null || !dialog.IsHandleCreated)
                continue;

            var text = dialog.GetType().GetField("msgbox_text", Private);
            var message = text == null ? null : (string)text.GetValue(dialog);
            dialog.Invoke(new Action(() =>
            {
                if (filename != null)
                    dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = filename;
                dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            }));
            return message;
        }
        throw new TimeoutException("no dialog to answer with " + button);
    }

    /// <summary>
    /// Waits until condition holds on the window's thread, or fails after 10 s.
    /// </summary>
    public void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 200 && !OnUi(condition); i++)
            Thread.Sleep(50);
        Xunit.Assert.True(OnUi(condition));
    }

    public void Dispose()
    {
        if (!Form.IsDisposed)
        {
            Form.BeginInvoke(new Action(() =>
            {
                typeof(frmViewer).GetField("isChanged", Private).SetValue(Form, false);
                Form.Close();
            }));
        }
        thread.Join();
    }

    /// <summary>
    /// Writes a WAV file of a 200 Hz sine at amplitude peak (of 1.0) plus offset, at Rate.
    /// </summary>
    public static string MakeWav(double seconds, int channels, double peak = 0.5, double offset = 0)
    {
        var path = TempFile(".wav");
        AudioHelper.SaveToWav(path, new WavAudioInfo { Channels = channels, Samplerate = Rate }, Sine(seconds, channels, peak, offset));
        return path;
    }

    public const int Rate = 22050;

    public static short[] Sine(double seconds, int channels, double peak = 0.5, double offset = 0)
    {
        return Enumerable.Range(0, (int)(seconds * Rate) * channels)
            .Select(i => (short)Math.Round((offset + peak * Math.Sin(2 * Math.PI * 200 * (i / channels) / Rate)) * 32767))
            .ToArray();
    }

    public static string TempFile(string extension)
    {
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
    }
}
