/*
 * Registers the executable as a Windows service through the framework installer pipeline: the
 * constructor builds the process and service installers, the before-install and before-uninstall
 * hooks choose the service name from the "id" parameter and the channel mode, and Install then
 * edits the service's registry entry. Both hooks must derive the same name, or uninstall targets a
 * different service. With id=3 in multi-channel mode the service is "SnooperPro.3" and its
 * ImagePath gains "-id=3".
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Xml.XPath;

namespace ServiceExecuter
{
    [RunInstaller(true)]
    public class MyServiceInstaller : Installer
    {
        private ServiceInstaller serviceInstaller;
        private ServiceProcessInstaller processInstaller;
        public MyServiceInstaller()
            : base()
        {

            processInstaller = new ServiceProcessInstaller();
            serviceInstaller = new ServiceInstaller();
            // The service runs under a user account whose credentials OnBeforeInstall fills in
            // from the install parameters.
            processInstaller.Account = ServiceAccount.User;
            serviceInstaller.Description = "Snooper Pro service instance";
            serviceInstaller.StartType = ServiceStartMode.Automatic;

            Installers.Add(processInstaller);
            Installers.Add(serviceInstaller);
        }

        /// <summary>
        /// Names and credentials are set here because they come from Context.Parameters, which the
        /// constructor does not read.
        /// </summary>
        protected override void OnBeforeInstall(IDictionary savedState)
        {
            var id = Context.Parameters["id"];
            if (SnooperProService.IsMultiChannel)
            {
                this.serviceInstaller.ServiceName = "SnooperPro." + id;
                serviceInstaller.DisplayName = "SnooperPro." + id;
            }
            else
            {
                this.serviceInstaller.ServiceName = "SnooperProService";
                serviceInstaller.DisplayName = "SnooperProService";
            }

            processInstaller.Username = Context.Parameters["username"];
            processInstaller.Password = Context.Parameters["password"];
            base.OnBeforeInstall(savedState);
        }

        /// <summary>
        /// Uses the same naming rule as OnBeforeInstall so the uninstaller removes the matching
        /// service.
        /// </summary>
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            var id = Context.Parameters["id"];
            if (SnooperProService.IsMultiChannel)
            {
                this.serviceInstaller.ServiceName = "SnooperPro." + id;
            }
            else
            {
                this.serviceInstaller.ServiceName = "SnooperProService";
            }
            base.OnBeforeUninstall(savedState);
        }


        public override void Install(IDictionary stateSaver)
        {
            var id = Context.Parameters["id"];

         
            try
            {
                base.Install(stateSaver);
                // Runs after base.Install has created the service, so its key under Services
                // exists; it is opened writable to replace the constructor's Description and
                // extend ImagePath.
                using (RegistryKey system = Registry.LocalMachine.OpenSubKey("System"))
                using (RegistryKey currentControlSet = system.OpenSubKey("CurrentControlSet"))
                using (RegistryKey services = currentControlSet.OpenSubKey("Services"))
                using (RegistryKey service = services.OpenSubKey(this.serviceInstaller.ServiceName, true))
                {
                    service.SetValue("Description", "Snooper Pro service channel " + id);
                    // Appending the id to the stored command line makes the service start with
                    // "-id=N" among Main's arguments, which the SnooperProService constructor
                    // parses.
                    string imagePath = service.GetValue("ImagePath") + " " + string.Format(" -id={0}", id);
                    service.SetValue("ImagePath", imagePath);
                }

            }

            catch (Exception e)
            {
                // Errors are printed and rethrown, so the install fails and is rolled back.
                Console.WriteLine("An exception was thrown during service installation:\n" + e.ToString());
                throw;
            }


        }

        public override void Uninstall(IDictionary savedState)
        {
           
        
            base.Uninstall(savedState);


        }


    }
}
