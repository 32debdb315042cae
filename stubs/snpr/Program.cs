// Stand-in for snpr.exe, the recorder program that ServiceExecuter starts, which these machines
// lack. It records nothing: it prints its arguments, serves the named pipe the service closes it
// through ("SnooperProPipe", or "SnooperProPipe-<id>" when configdir.txt beside it says
// "multi channel") and exits when it reads "close".
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;

namespace Snpr
{
    static class Program
    {
        static int Main(string[] args)
        {
            Console.WriteLine("snpr started: " + string.Join(" ", args));

            var id = args.Where(a => a.StartsWith("-id=")).Select(a => a.Substring(4)).FirstOrDefault() ?? "1";
            var config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configdir.txt");
            var multiChannel = File.Exists(config) && File.ReadAllText(config).ToLower().Contains("multi channel");
            var pipeName = multiChannel ? "SnooperProPipe-" + id : "SnooperProPipe";

            while (true)
            {
                Console.WriteLine("snpr listening on pipe " + pipeName);
                using (var pipe = new NamedPipeServerStream(pipeName, PipeDirection.In))
                {
                    pipe.WaitForConnection();
                    var message = new StreamReader(pipe).ReadToEnd();
                    Console.WriteLine("snpr read: " + message);
                    if (message == "close")
                    {
                        Console.WriteLine("snpr closing");
                        return 0;
                    }
                }
            }
        }
    }
}
