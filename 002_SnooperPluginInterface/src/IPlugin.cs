using System.Linq;

namespace SnooperPlugin.Interface
{
    /// <summary>
    /// Whether the sampling is done with one or two microphones.
    /// Mono uses the source specified in Setup. If there is no stereo input available, gain is applied.
    /// </summary>
    public enum ChannelMode
    {
        /// <summary>
        /// one channel (left)
        /// </summary>
        Mono,
        /// <summary>
        /// two channels (right and left)
        /// </summary>
        Stereo
    }

    /// <summary>
    /// The plugin "state machine" enum. Specifies whether the recording process is in standard mode or in other modes
    /// </summary>
    public enum RecordingMode
    {
        /// <summary>
        /// sound activated recording mode
        /// </summary>
        SoundActivated,
        /// <summary>
        /// test mode. Used when a plugin is enabled and asked to test it self for function.
        /// </summary>
        Test,
        /// <summary>
        /// standard recording stage in which everything shall be operational.
        /// </summary>
        Normal,
        /// <summary>
        /// voice mail mode (answering machine)
        /// </summary>
        VoiceMail,
        /// <summary>
        /// dictation mode
        /// </summary>
        Dictation
    }

    /// <summary>
    /// The IPlugin interface specifies the modes in which the plugin can be in.
    /// It is the mandatory part of the internal API.
    /// </summary>
    public interface IPlugin : IPluginBase
    {
        /// <summary>
        /// called whenever the plugin gears up for recording. Enables the plugin to start up (consider enabling the ping)
        /// </summary>
        /// <param name="rmode">The Recording mode, enables plugins to operate more flexiably with the server modes</param>
        /// <param name="mode">Either Mono or Stereo</param>
        /// <param name="rate">sample rate of recordings</param>
        /// <param name="recordingPath">The folder in which all recordings supposedly are placed.</param>
        void Enable(RecordingMode rmode, ChannelMode mode, int rate, string recordingPath);

        /// <summary>
        ///  called whenever the plugin is disabled. Override for own code
        /// </summary>
        void Disable();

        /// <summary>
        /// called on any threashold change (when using a plugin for trigging)
        /// </summary>
        /// <param name="level">the new triggering level</param>
        void TriggLevelChanged(int level);

        /// <summary>
        /// Called when recording is triggered.
        /// </summary>
        /// <param name="level">The level at which the trigger occured</param>
        void Triggered(int level);

        /// <summary>
        /// Called when a proper recording starts (not triggered).
        /// </summary>
        void RecordingStart();

        /// <summary>
        /// Called when a recording early in a the recording thread has created the file (to check for file creation and early aborting)
        /// </summary>
        void ReccordingFileCreated();

        /// <summary>
        /// Called when a recording has been completed, 
        /// but not yet convertet from temporary WAV to final MP3 or any encryption has happened.
        /// Thus the encryption can be used, pre-shutdown. If final compression cannot fit within 5 seconds,
        /// any external software will be helpless. Note: thus encryption can be done here if done correctly.
        /// Be aware of the server restriction of 5 seconds though.
        /// </summary>
        /// <param name="finalFilename">The filename given to the WAV file</param>
        /// <param name="discarded">whether a recording has been discarded, this can then to free up resources at an early stage</param>
        void RecordingDone(ref string finalFilename, bool discarded);

        /// <summary>
        /// Called when encryption and storage of the recording is completed. Please do not keep the server waiting. post-shutdown events must wrap
        /// up here, or in the destructor. You Must clean up after the a used RecordingMode.VoiceMail in this stage
        /// </summary>
        void RecordingStop();


        /// <summary>
        /// Called whenever the plugin should update its lifesign. Each 15 seconds by default, but can be manipulated by the user. 
        /// </summary>
        void Ping();


        /// <summary>
        /// Called after you have issued a "SEND" command from your plugin
        /// </summary>
        /// <param name="command">controlling command as agreed between the recorder and the plugin</param>
        /// <param name="args">controlling arguments as agreed between the recorder and the plugin</param>
        void Command(string command, string args);

    }
}
