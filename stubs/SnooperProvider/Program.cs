using System;

namespace SnooperProvider
{
    static class Program
    {
        /// <summary>
        /// SnooperProvider.exe URL [--windows]: hosts the stand-in Provider service at URL and
        /// runs the lines typed on the console until end of input.
        /// </summary>
        static void Main(string[] args)
        {
            var service = new ProviderService();
            var host = ProviderService.Open(service, args[0], args.Length > 1 && args[1] == "--windows");
            Console.WriteLine("Provider service at " + args[0]);

            string line;
            while ((line = Console.ReadLine()) != null)
                service.Run(line);
            host.Close();
        }
    }
}
