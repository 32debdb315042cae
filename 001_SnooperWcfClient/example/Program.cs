using System;
using SnooperWcfClient;

namespace SnooperWcfClientExample
{
    static class Program
    {
        /// <summary>
        /// SnooperWcfClientExample.exe [URL [USERNAME PASSWORD]]: connects, prints what arrives,
        /// and sends the lines typed: "sub NAME", "unsub NAME", or any other text as a Command.
        /// </summary>
        static void Main(string[] args)
        {
            SnooperChannel channel;
            if (args.Length >= 3)
                channel = new SnooperChannel(args[0], args[1], args[2]);
            else if (args.Length == 1)
                channel = new SnooperChannel(args[0]);
            else
                channel = new SnooperChannel();

            channel.SnooperEvent += (sender, eventType, eventInfo) =>
            {
                Console.WriteLine("event {0}: {1} field(s)", eventType, eventInfo.Count);
                foreach (var field in eventInfo)
                    Console.WriteLine("  [{0}]", field);
            };
            channel.SnooperPcmDataEvent += (sender, data, rms) => Console.WriteLine("pcm {0} samples, rms {1}", data.Length, rms);
            channel.Error += (sender, message) => Console.WriteLine("error: " + message);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.StartsWith("sub "))
                    channel.Client.Subscribe(line.Substring(4));
                else if (line.StartsWith("unsub "))
                    channel.Client.UnSubscribe(line.Substring(6));
                else
                    Console.WriteLine("reply: " + channel.Client.Command(line));
            }

            // Under Mono the duplex client closes the connection, then waits out the binding's
            // close timeout and throws TimeoutException.
            try
            {
                channel.Dispose();
            }
            catch (TimeoutException)
            {
                Console.WriteLine("(close timed out, as it does under Mono)");
            }
            Console.WriteLine("closed");
        }
    }
}
