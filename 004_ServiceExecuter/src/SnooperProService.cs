/*
 * Windows service that starts snpr.exe from its own assembly's directory and shuts it down again.
 * The channel id comes from the command line and defaults to "1"; OnStart launches the child with
 * "--service -id=N" and keeps it in a static field, and OnStop asks it to close over a named pipe,
 * waits, then kills it. Channel mode, read from a configdir.txt marker file, decides the pipe name
 * here and the service name used by the installer.
 */
using System;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.ServiceProcess;
using System.Text;

namespace ServiceExecuter
{
    public class SnooperProService : ServiceBase
    {
        /// <summary>
        /// Set only by ExecuteProgram; CloseProgram relies on OnStart having assigned it.
        /// </summary>
        static Process p;
        private System.ComponentModel.IContainer components;
        private string instanceId = "1";
        public SnooperProService(string[] args)
            : base()
        {
            InitializeComponent();
            foreach(var arg in args)
            {
                // Any argument containing "-id" is split on '='; "-id=7" yields "7", and a later
                // match overwrites an earlier one.
                if(arg.ToLower().Contains("-id"))
                {
                    var iargs = arg.Split('=');
                    instanceId = iargs[1];
                }
            }
            
        }

        /// <summary>
        /// the directory of the current assembly
        /// </summary>
        private static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI, so the path is unescaped (%20 becomes a space) before
                // its directory is taken.
                var uriBuilder = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                string path = Uri.UnescapeDataString(uriBuilder.Path);
                return Path.GetDirectoryName(path);
            }
        }

        public static bool IsMultiChannel
        {
            get
            {
                var configIndicatorPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configdir.txt");
                // Multi-channel only when the file exists and its text contains "multi channel" in
                // any case; a missing file means single channel.
                return File.Exists(configIndicatorPath) && File.ReadAllText(configIndicatorPath).ToLower().Contains("multi channel");
            }
        }

        protected override void OnStart(string[] args)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentCulture;
            var finalPath = Path.Combine(AssemblyDirectory, "snpr.exe");
            ExecuteProgram(finalPath, string.Format("{0} -id={1}","--service", instanceId));
        }

        protected override void OnStop()
        {


            // Shutdown exceptions are swallowed so stopping the service does not fail.
            try
            {
                CloseProgram();
               
            }
            catch
            {
            }
        }

        private void CloseProgram()
        {
            try
            {
                CloseSnooper();
                // Gives the child three seconds to exit itself; Kill in finally still runs if the
                // pipe connect throws.
                System.Threading.Thread.Sleep(3000);
                
            }
            finally
            {
                p.Kill();
            }
           


        }

        

        private void CloseSnooper()
        {
            SendMessageToPipe("close");
        }

        private void SendMessageToPipe(string msg)
        {
            var pipeName = "SnooperProPipe-" + instanceId;
            // Single-channel mode uses a fixed name whatever the id; multi-channel with id 3 gives
            // "SnooperProPipe-3".
            if (!IsMultiChannel)
            {
                pipeName = "SnooperProPipe";
            }
            using (var pipeClient = new NamedPipeClientStream(".", pipeName, PipeDirection.Out))
            {
                // Throws if no server accepts within 5000 ms; the pipe is closed either way.
                pipeClient.Connect(5000);
                // Sent as ASCII bytes with no terminator or length prefix.
                byte[] _buffer = Encoding.ASCII.GetBytes(msg);
                pipeClient.Write(_buffer, 0, _buffer.Length);
                pipeClient.Close();
            }
        }




        void ExecuteProgram(string filename, string args)
        {
            ProcessStartInfo pinfo = new ProcessStartInfo();
            pinfo.FileName = filename;
            pinfo.Arguments = args;
            pinfo.CreateNoWindow = false;
            pinfo.UseShellExecute = false;
            pinfo.RedirectStandardError = false;
            pinfo.RedirectStandardOutput = false;
            p = new Process();
            p.StartInfo = pinfo;
            p.Start();





        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "Snooper service";
        }
        #endregion
    }
}
