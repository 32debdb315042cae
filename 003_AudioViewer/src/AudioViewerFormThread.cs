using System.Threading;
using System.Windows.Forms;

namespace AudioViewer
{
    /// <summary>
    /// Runs the viewer window on an STA thread of its own and hands it a file once it is shown.
    /// </summary>
    public static class AudioViewerFormThread
    {
        /// <summary>
        /// Set by frmViewer_Shown when the window is ready for ShowAudioData.
        /// </summary>
        public static volatile bool IsShown;

        public static frmViewer Viewer { get; private set; }

        /// <summary>
        /// Opens the window and, when filename is given, shows that file in it. Returns the
        /// window's thread, which ends when the window closes.
        /// </summary>
        public static Thread Show(string filename)
        {
            IsShown = false;
            var thread = new Thread(() =>
            {
                Viewer = new frmViewer();
                Application.Run(Viewer);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            while (!IsShown && thread.IsAlive)
                Thread.Sleep(50);

            if (IsShown && !string.IsNullOrEmpty(filename))
                Viewer.ShowAudioData(filename);
            return thread;
        }
    }
}
