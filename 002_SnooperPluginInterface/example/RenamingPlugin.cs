using System;
using System.IO;
using SnooperPlugin.Interface;

namespace SnooperPluginExample
{
    /// <summary>
    /// An example plug-in: it files each recording that was kept under a name with its start time.
    /// </summary>
    public class RenamingPlugin : StandardPlugin
    {
        private DateTime started;
        private string prefix = "call";

        public override ProgInfo Info()
        {
            return new ProgInfo { Name = "Renaming plug-in", Description = "Names recordings by their start time", Version = "1.0.0.0" };
        }

        public override void RecordingStart()
        {
            started = DateTime.Now;
        }

        public override void RecordingDone(ref string finalFilename, bool discarded)
        {
            if (!discarded)
                finalFilename = Path.Combine(Path.GetDirectoryName(finalFilename), string.Format("{0}-{1:yyyyMMdd-HHmmss}{2}", prefix, started, Path.GetExtension(finalFilename)));
        }

        /// <summary>
        /// "prefix" sets the start of the names.
        /// </summary>
        public override void Command(string command, string args)
        {
            if (command == "prefix")
                prefix = args;
        }
    }
}
