using System;
using Microsoft.Deployment.WindowsInstaller;

namespace AdvancedInstallerCustomActions
{
    /// <summary>
    /// Stands in for Windows Installer: runs the custom action and prints its result.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            Console.WriteLine(CustomActions.SetFirstRunNotificationFlag(Session.FromHandle((IntPtr)1, false)));
        }
    }
}
