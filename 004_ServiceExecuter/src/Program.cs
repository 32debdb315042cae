/*
 * Entry point that works as a command-line installer when run interactively and as the service
 * host otherwise. In interactive mode the first argument picks the action, and the rest, such as
 * /id=N, pass to the framework installer along with this assembly's path.
 */
using System;
using System.Reflection;
using ServiceExecuter;
using System.ServiceProcess;
using System.Linq;
using System.Configuration.Install;

namespace ServiceExecuter
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            if (Environment.UserInteractive)
            {
                if (args.Length == 0)
                {
                    Console.WriteLine("Usage: ServiceExecuter.exe --install|--uninstall /id=N /username=U /password=P");
                    Environment.Exit(1);
                }
                string parameter = args[0];
                var largs = args.ToList();
                largs.RemoveAt(0);
           
                // The assembly path goes after the /name=value options so the installer helper
                // treats it as the assembly to install.
                largs.Add(Assembly.GetExecutingAssembly().Location);




                try
                {
                    switch (parameter)
                    {
                        case "--install":
                            ManagedInstallerClass.InstallHelper(largs.ToArray());
                            break;
                        case "--uninstall":
                            try
                            {
                      
                                // "/u" switches the installer helper to uninstall mode; failures
                                // here exit with code 2 instead of 1.
                                largs.Insert(0, "/u");
                                ManagedInstallerClass.InstallHelper(largs.ToArray());
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                                Environment.Exit(2);
                            }


                            break;
                    }
                    // A first argument other than the two handled switches also reaches this line
                    // and exits with 0 having done nothing.
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Environment.Exit(1);
                }


                return;
            }

            ServiceBase[] ServicesToRun;
            // The raw args, including the "-id=N" that installation added to ImagePath, go to the
            // service.
            ServicesToRun = new ServiceBase[] 
			{ 
				new SnooperProService(args) 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
