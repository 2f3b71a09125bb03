/*
 * Checks the custom action against the current user's registry in two runs: with no Users key it
 * must succeed without creating one, and with two profiles it must set ShowFirstRunNotification to
 * 1 only in the profile that already holds it.
 */
using System;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Xunit;

namespace AdvancedInstallerCustomActions
{
    /// <summary>
    /// Runs the custom action as Windows Installer does, against the registry.
    /// </summary>
    public class CustomActionsTests
    {
        private const string UsersPath = "SOFTWARE\\GARDALIA\\Users";
        private const string Users = "HKEY_CURRENT_USER\\" + UsersPath;

        [Fact]
        public void SetsTheFlagOnlyWhereAProfileHoldsIt()
        {
            Session session = Session.FromHandle((IntPtr)1, false);
            // Passing false means a missing key does not throw, so the first run always starts
            // with no Users key.
            Registry.CurrentUser.DeleteSubKeyTree(UsersPath, false);
            Assert.Equal(ActionResult.Success, CustomActions.SetFirstRunNotificationFlag(session));
            Assert.Null(Registry.CurrentUser.OpenSubKey(UsersPath));

            Registry.SetValue(Users + "\\Held", "ShowFirstRunNotification", 0);
            // This profile has a value but not the flag, so the action must leave it without one.
            Registry.SetValue(Users + "\\Lacking", "Theme", 0);
            Assert.Equal(ActionResult.Success, CustomActions.SetFirstRunNotificationFlag(session));
            Assert.Equal(1, Registry.GetValue(Users + "\\Held", "ShowFirstRunNotification", null));
            Assert.Null(Registry.GetValue(Users + "\\Lacking", "ShowFirstRunNotification", null));
        }
    }
}
