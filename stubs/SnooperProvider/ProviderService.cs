// Stand-in for the recorder program's Provider service (IProvider over WCF net.tcp), which these
// machines lack. It records nothing: Subscribe and UnSubscribe keep or drop the caller's callback
// under a name, Command prints the text and answers from it, and the lines typed on its console
// send events (EVENT name,info...) and a WAV file's samples (PCM name file.wav) to the
// subscribers of that name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using NAudio.Wave;

namespace SnooperProvider
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ProviderService : IProvider
    {
        // subscription name -> the callbacks of its subscribers, by the caller's session id
        private readonly Dictionary<string, Dictionary<string, IProviderCallback>> subscribers = new Dictionary<string, Dictionary<string, IProviderCallback>>();

        /// <summary>
        /// Hosts the service at url (net.tcp), with no security, or with Transport security and
        /// Windows credentials when windowsSecurity is set.
        /// </summary>
        public static ServiceHost Open(ProviderService service, string url, bool windowsSecurity)
        {
            var binding = new NetTcpBinding(windowsSecurity ? SecurityMode.Transport : SecurityMode.None);
            if (windowsSecurity)
                binding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(typeof(IProvider), binding, url);
            host.Open();
            return host;
        }

        public void Subscribe(string subscription)
        {
            var callback = OperationContext.Current.GetCallbackChannel<IProviderCallback>();
            lock (subscribers)
            {
                if (!subscribers.ContainsKey(subscription))
                    subscribers[subscription] = new Dictionary<string, IProviderCallback>();
                subscribers[subscription][OperationContext.Current.SessionId] = callback;
            }
            Console.WriteLine("subscribed: " + subscription);
        }

        public void UnSubscribe(string subscription)
        {
            lock (subscribers)
            {
                if (subscribers.ContainsKey(subscription))
                    subscribers[subscription].Remove(OperationContext.Current.SessionId);
            }
            Console.WriteLine("unsubscribed: " + subscription);
        }

        public string Command(string command1)
        {
            Console.WriteLine("command: " + command1);
            return "done: " + command1;
        }

        /// <summary>
        /// Runs one console line: "EVENT name,info..." or "PCM name file.wav".
        /// </summary>
        public void Run(string line)
        {
            if (line.StartsWith("EVENT ") && line.Contains(","))
            {
                var text = line.Substring(6);
                var name = text.Substring(0, text.IndexOf(','));
                var info = text.Substring(name.Length + 1);
                Console.WriteLine("event sent to {0} subscriber(s)", Send(name, c => c.SnooperEvent(name, info)));
            }
            else if (line.StartsWith("PCM "))
            {
                var parts = line.Split(new[] { ' ' }, 3);
                var blocks = ReadBlocks(parts[2]).ToList();
                foreach (var block in blocks)
                    Send(parts[1], c => c.PcmData(block, Rms(block)));
                Console.WriteLine("{0} PCM block(s) sent", blocks.Count);
            }
            else
            {
                Console.WriteLine("type EVENT name,info... or PCM name file.wav");
            }
        }

        /// <summary>
        /// Sends to each subscriber of name and returns how many there are. One that fails is
        /// dropped.
        /// </summary>
        private int Send(string name, Action<IProviderCallback> send)
        {
            List<KeyValuePair<string, IProviderCallback>> callbacks;
            lock (subscribers)
            {
                callbacks = subscribers.ContainsKey(name) ? subscribers[name].ToList() : new List<KeyValuePair<string, IProviderCallback>>();
            }
            foreach (var callback in callbacks)
            {
                try
                {
                    send(callback.Value);
                }
                catch (Exception exp)
                {
                    Console.WriteLine("subscriber dropped: " + exp.Message);
                    lock (subscribers)
                        subscribers[name].Remove(callback.Key);
                }
            }
            return callbacks.Count;
        }

        /// <summary>
        /// The file's 16-bit samples in blocks of 4096.
        /// </summary>
        private static IEnumerable<short[]> ReadBlocks(string filename)
        {
            using (var reader = new WaveFileReader(filename))
            {
                var bytes = new byte[8192];
                int read;
                while ((read = reader.Read(bytes, 0, bytes.Length)) > 0)
                {
                    var block = new short[read / 2];
                    Buffer.BlockCopy(bytes, 0, block, 0, block.Length * 2);
                    yield return block;
                }
            }
        }

        private static int Rms(short[] block)
        {
            return block.Length == 0 ? 0 : (int)Math.Sqrt(block.Average(s => (double)s * s));
        }
    }
}
