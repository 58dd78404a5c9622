/*
 * Offers the maintenance choices for an existing install: modify or repair by returning to address
 * entry with a Back button, or uninstall. Uninstall runs on a worker thread, removing the
 * extracted files, the JSON config and the autostart value. It then reports on the UI thread and
 * closes the application.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Installer.Properties;

namespace Installer
{
    public partial class SelectPage : Page
    {
        public SelectPage()
        {
            InitializeComponent();
        }

        private void btUninstall_Click(object sender, RoutedEventArgs e)
        {
            // The dialog defaults to No, so pressing Enter does not uninstall.
            if (MessageBox.Show(Properties.Resources.str_are_you_sure_uninstall, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                var th = new Thread(Uninstall);
                th.Start();
                // Every control that could start another action is disabled; none are re-enabled,
                // because Uninstall always closes the main window when it ends.
                Mouse.OverrideCursor = Cursors.Wait;
                bottomButtons.IsEnabled = false;
                btUninstall.IsEnabled = false;
                btModRep.IsEnabled = false;
            }
        }

        private void btModRep_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new SetIPsPage(true));
        }

        /// <summary>
        /// Unlike the install steps, each removal is attempted even after an earlier one fails.
        /// Each failure adds one line to the list shown to the user.
        /// </summary>
        private void Uninstall()
        {
            Globals.KillLANDALIAProcess();

            var gotError = false;
            var errorlist = string.Empty;

            // File Delete
            foreach (var item in Globals.FileResources)
            {
                string file = Path.Combine(item.DestinationDirectory, item.Filename);
                if (!Globals.DeleteFile(file))
                {
                    gotError = true;
                    errorlist += file + Environment.NewLine;
                }
            }

            // Config File
            var jsonFile = Common.Constants.ConfigPath;
            if (!Globals.DeleteFile(jsonFile))
            {
                gotError = true;
                errorlist += jsonFile + Environment.NewLine;
            }

            // Autostart Registry
            if (Globals.RegAutoStartValue != null)
            {
                try
                {
                    using (var rega = Globals.RegAutoStart)
                        rega.DeleteValue(Globals.ServiceFileName);
                }
                catch (Exception ex)
                {
                    gotError = true;
                    errorlist += Properties.Resources.str_registry + Environment.NewLine;
                }
            }
            
            var str = gotError ? Properties.Resources.str_cant_uninstall + Environment.NewLine + errorlist : Properties.Resources.str_uninstall_successful;
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                MessageBox.Show(str, string.Empty, MessageBoxButton.OK, gotError ? MessageBoxImage.Warning : MessageBoxImage.None);
                // Set before closing, the same as the Finish button.
                Globals.isSetupFinished = true;
                Application.Current.MainWindow.Close();
            }));
        }
    }
}
