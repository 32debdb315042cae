using System.Linq;

namespace SnooperPlugin.Interface
{
    /// <summary>
    /// Minimized interface for the plugin Interface. Used mostly in the visul design inside the server.
    /// </summary>
    public interface IPluginBase
    {
        /// <summary>
        /// return Plugin license ID
        /// </summary>
        string PluginLicenseGuid { get;}
        
        /// <summary>
        /// Called whenever the plugin has been activated by the user.
        /// </summary>
        void Activate();

        /// <summary>
        /// Called whenever the plugin has been deactivated by the user
        /// </summary>
        void Deactivate();

        /// <summary>
        /// return info about the plugin. Sets name, description and version
        /// </summary>
        ProgInfo Info();

        /// <summary>
        /// Called when the plugin needs configuring, from the UI.
        /// </summary>
        void Configure();
    }


    /// <summary>
    /// Common interface for all encryption plugins
    /// </summary>
    public interface IRequiredCrypto
    {
        /// <summary>
        /// decryption - 
        /// Make sure the final state of the recording is decrypted
        /// </summary>
        bool Decrypt(string filename, string key);

        /// <summary>
        /// Encrypts - 
        /// Make sure the final state of the recording is encrypted, even if the recording process has been killed
        /// after cleanup, at program close, the encryption must be made. The recorder at startup must
        /// ensure files are subject to decryption and deletion.
        /// </summary>
        bool Encrypt(string filename, string key);
    }

}
