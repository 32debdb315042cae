/*
 * Wraps a duplex ProviderClient with its own SnooperCallback and turns the raw service callbacks
 * into events that carry a sender. Each constructor creates the callback first, then the client
 * bound to it through an InstanceContext. The client comes from configuration, from unsecured TCP,
 * or from TCP with Windows transport security and explicit credentials. Event info strings are
 * split as comma-separated values before SnooperEvent is raised, and PCM buffers pass straight
 * through. Any exception thrown while handling either one is reported through Error. Dispose
 * closes the client, or aborts it if it has faulted.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.ServiceModel;


namespace SnooperWcfClient
{
    public class SnooperChannel : IDisposable
    {
        public object Tag { get; set; }

        public delegate void SnooperEventDelegate(object sender, string eventType, List<string> eventInfo);
        public delegate void SnooperPcmDataEventDelegate(object sender, short[] data, int rms);
        public delegate void ErrorDelegate(object sender, string message);
        public event SnooperEventDelegate SnooperEvent;
        public event SnooperPcmDataEventDelegate SnooperPcmDataEvent;
        public event ErrorDelegate Error;

        /// <summary>
        /// Receives the service callbacks, so it must exist before Client is built, because
        /// Client's InstanceContext wraps this object.
        /// </summary>
        SnooperCallback callback = null;

        public ProviderClient Client;

        public void Dispose()
        {
            if (Client != null)
            {
                // Close throws on a faulted channel, which can only be aborted.
                if (Client.State == CommunicationState.Faulted)
                    Client.Abort();
                else
                    Client.Close();
                // Clearing the reference makes a second Dispose call do nothing.
                Client = null;
            }
        }

        /// <summary>
        /// Takes the binding and address from the client endpoint configured for the IProvider
        /// contract.
        /// </summary>
        public SnooperChannel()
        {
            SetupCallbacks();

            Client = new ProviderClient(new InstanceContext(callback));
        }

        public SnooperChannel(string url)
        {
            EndpointAddress endPointAddress =
                new EndpointAddress(url);

            SetupCallbacks();

            var netTcpBinding = new NetTcpBinding();
            netTcpBinding.Security.Mode = SecurityMode.None;
            // Opening the channel and each send give up after 10 seconds.
            netTcpBinding.OpenTimeout = new TimeSpan(0, 0, 10);
            netTcpBinding.SendTimeout = new TimeSpan(0, 0, 10);

            Client = new ProviderClient(new InstanceContext(callback),
                netTcpBinding, endPointAddress);
        }

        public SnooperChannel(string url, string username, string password)
        {
            var endPointAddress = new EndpointAddress(url);

            SetupCallbacks();

            var netTcpBinding = new NetTcpBinding();
            netTcpBinding.Security.Mode = SecurityMode.Transport;
            netTcpBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;
            netTcpBinding.OpenTimeout = new TimeSpan(0, 0, 10);
            netTcpBinding.SendTimeout = new TimeSpan(0, 0, 10);

            Client = new ProviderClient(new InstanceContext(callback),
                netTcpBinding, endPointAddress);

            // Credentials are set on the client after construction, before any call has opened the
            // channel.
            Client.ClientCredentials.Windows.ClientCredential.UserName = username;
            Client.ClientCredentials.Windows.ClientCredential.Password = password;
        }

        public virtual void OnSnooperEvent(string eventType, List<string> eventInfo)
        {
            if (SnooperEvent != null)
                SnooperEvent(this, eventType, eventInfo);
        }

        public virtual void OnSnooperPcmDataEvent(short[] data, int rms)
        {
            if (SnooperPcmDataEvent != null)
                SnooperPcmDataEvent(this, data, rms);
        }

        public virtual void OnError(string message)
        {
            if (Error != null)
                Error(this, message);
        }

        void SetupCallbacks()
        {
            callback = new SnooperCallback();
            callback.OnSnooperEvent += callback_OnSnooperEvent;
            callback.OnSnooperPcmDataEvent += callback_OnSnooperPcmDataEvent;
        }

        private void callback_OnSnooperPcmDataEvent(short[] data, int rms)
        {
            try
            {
                // Skips the virtual raiser when nobody is subscribed, so an override of
                // OnSnooperPcmDataEvent runs only if a handler is attached.
                if (SnooperPcmDataEvent == null)
                    return;
                OnSnooperPcmDataEvent(data, rms);
            }
            catch (Exception exp)
            {
                OnError(exp.ToString());
            }
        }

        private void callback_OnSnooperEvent(string eventType, string eventInfo)
        {
            try
            {
                var list = SplitCSV(eventInfo);
                OnSnooperEvent(eventType, list);
            }
            catch (Exception exp)
            {
                OnError(exp.ToString());
            }
        }

        List<string> SplitCSV(string input)
        {
            // Each match is an optional leading comma followed by either a double-quoted field,
            // which may contain doubled quotes, or a run of non-commas. Quoted fields keep their
            // quotes, and doubled quotes are not collapsed. For example, a,"b,c", gives a, "b,c"
            // and an empty string. An empty input gives one empty item, and a null input makes
            // Matches throw, which the caller reports through Error.
            var re = new Regex(@"(?:^|,)(""(?:[^""]+|"""")*""|[^,]*)", RegexOptions.Compiled);
            var list = new List<string>();


            foreach (Match match in re.Matches(input))
            {
                list.Add(match.Value.TrimStart(','));
            }

            return list;
        }


    }
}
