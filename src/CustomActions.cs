/*
 * Windows Installer custom action that visits each subkey under a per-user registry key and sets
 * its notification value to 1, but only where that value already exists.
 */
using System;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;



namespace AdvancedInstallerCustomActions
{
    public class CustomActions
    {
        [CustomAction]
        public static ActionResult SetFirstRunNotificationFlag(Session session)
        {
            session.Log("SetFirstRunNotificationFlag");

            try
            {
                // Read-write access is requested here so that the child keys opened from it can be
                // written; a missing key yields null, which leaves nothing to do.
                using (RegistryKey users = Registry.CurrentUser.OpenSubKey("SOFTWARE\\GARDALIA\\Users", RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (users != null)
                    {
                        // Get all sub keys underneath this key.
                        foreach (var userKey in users.GetSubKeyNames())
                        {                            
                            if (userKey != null)
                            {
                                using (RegistryKey user = users.OpenSubKey(userKey, RegistryKeyPermissionCheck.ReadWriteSubTree))
                                {
                                    // Users who lack the value are skipped, so no new value is
                                    // ever created.
                                    if (user != null && user.GetValue("ShowFirstRunNotification") != null)
                                    {
                                        user.SetValue("ShowFirstRunNotification", 1, RegistryValueKind.DWord);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Reached even after a caught exception, so registry errors never fail the
            // installation.
            return ActionResult.Success;
        }

    }
}
