using System.Linq;
using SnooperPlugin.Interface;

namespace SnooperPlugin.Interface
{
    /// <summary>
    /// Abstract class, implementing the basic text book function and state machine for a plugin
    /// </summary>
    public abstract class StandardPlugin : IPlugin
    {
        #region IPlugin Members

        /// <summary>
        /// return info about the plugin. Sets name, description and version
        /// </summary>
        public abstract ProgInfo Info();

        /// <summary>
        /// called whenever the plugin is disabled. Override for own code
        /// </summary>
        public virtual void Disable()
        {
        }

        /// <summary>
        /// called on any threashold change (when using a plugin for trigging)
        /// </summary>
        public virtual void TriggLevelChanged(int level)
        {
        }

        /// <summary>
        /// Called when recording is triggered.
        /// </summary>
        public virtual void Triggered(int level)
        {
        }

        /// <summary>
        /// Called when a proper recording starts (not triggered).
        /// </summary>
        public virtual void RecordingStart()
        {
        }
        
        /// <summary>
        /// Called when a recording early in a recording thread has created the file (to check for file creation and early aborting)
        /// </summary>
        public virtual void ReccordingFileCreated()
        {
        }

        /// <summary>
        /// Called when a recording has been completed, 
        /// but not yet convertet from temporary WAV to final MP3 or any encryption has happened.
        /// Thus the encryption can be used, pre-shutdown. If final compression cannot fit within 5 seconds,
        /// any external software will be helpless.
        /// </summary>
        public virtual void RecordingDone(ref string finalFilename, bool discarded)
        {
        }

        /// <summary>
        /// Called when encryption and storage of the recording is completed.
        /// </summary>
        public virtual void RecordingStop()
        {
        }

        /// <summary>
        /// Called whenever the plugin should update its lifesign. Each 15 seconds by default, but can be manipulated by the user. 
        /// </summary>
        public virtual void Ping()
        {
        }


        /// <summary>
        /// Called after you have issued a "SEND" command from your plugin
        /// </summary>
        public virtual void Command(string command, string args)
        {
        }

        /// <summary>
        /// Called whenever the plugin has been activated by the user.
        /// </summary>
        public virtual void Activate()
        {
        }

        /// <summary>
        /// Called whenever the plugin has been deactivated by the user
        /// </summary>
        public virtual void Deactivate()
        {
        }
        
        /// <summary>
        /// Called whenever the plugin gears up for recording. Enables the plugin to start (consider enabling the ping)
        /// </summary>
        public virtual void Enable(RecordingMode rmode, ChannelMode mode, int rate, string recordingPath)
        {
        } 
        #endregion


        /// <summary>
        /// Called when the plugin needs configuring, from the UI.
        /// </summary>
        public virtual void Configure()
        {
        }

        /// <summary>
        /// Marks whether the plugin can be uninstalled by the user. Standard is true. Override if not wanted.
        /// </summary>
        public virtual bool UnInstallable
        {
            // The getter takes no input and has no side effects, so the host can read it as often
            // as it needs.
            get
            {
                // The default is true, so an add-on can be uninstalled unless it overrides this
                // property and returns false.
                return true;
            }
        }

        /// <summary>
        /// Return the UUID for the license for this plugin
        /// </summary>
        public virtual string PluginLicenseGuid
        {
            // Every plugin that does not override this property reports this same fixed license
            // id, so a plugin that needs a license of its own must override it. The braces are
            // part of the string and are returned as written.
            get { return "{1B452CEE-8C48-4C80-8F38-0121D6251645}"; }
        }
    }
}
