/*
 * Drives the example plug-in through the calls a recorder makes for one recording, printing its
 * details and the file name before and after RecordingDone. The four arguments are parsed as a
 * RecordingMode name, a ChannelMode name, a sample rate and a folder. Enable receives all four,
 * and the folder also builds the name handed to RecordingDone.
 */
using System;
using System.IO;
using SnooperPlugin.Interface;

namespace SnooperPluginExample
{
    static class Program
    {
        /// <summary>
        /// SnooperPluginExample.exe RECORDINGMODE CHANNELMODE RATE FOLDER: does the recorder's part
        /// for one recording with the example plug-in, for example "Normal Stereo 44100 /tmp".
        /// </summary>
        static void Main(string[] args)
        {
            IPlugin plugin = new RenamingPlugin();
            var info = plugin.Info();
            Console.WriteLine("{0} {1}: {2}", info.Name, info.Version, info.Description);
            // UnInstallable is read through StandardPlugin, so this cast holds only for plug-ins
            // derived from it, as RenamingPlugin is.
            Console.WriteLine("UnInstallable: {0}", ((StandardPlugin)plugin).UnInstallable);
            Console.WriteLine("PluginLicenseGuid: {0}", plugin.PluginLicenseGuid);

            plugin.Activate();
            plugin.Enable((RecordingMode)Enum.Parse(typeof(RecordingMode), args[0]), (ChannelMode)Enum.Parse(typeof(ChannelMode), args[1]), int.Parse(args[2]), args[3]);
            // Sets the prefix before the recording, so the new name starts with "example" instead
            // of "call".
            plugin.Command("prefix", "example");
            plugin.TriggLevelChanged(20);
            plugin.Triggered(25);
            // RecordingStart stores the time that RecordingDone later puts into the name.
            plugin.RecordingStart();
            plugin.ReccordingFileCreated();

            var filename = Path.Combine(args[3], "recording.wav");
            Console.WriteLine("before RecordingDone: " + filename);
            // Passed by ref with discarded false, so the plug-in replaces the name, for example
            // with /tmp/example-yyyyMMdd-HHmmss.wav; with true it would stay as given.
            plugin.RecordingDone(ref filename, false);
            Console.WriteLine("after RecordingDone: " + filename);

            plugin.RecordingStop();
            plugin.Ping();
            plugin.Disable();
            plugin.Deactivate();
        }
    }
}
