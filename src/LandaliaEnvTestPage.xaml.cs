/*
 * Checks at startup whether the robot controller's COM service answers, then picks the first real
 * page. When the service is reachable, an existing install leads to the maintenance page and
 * otherwise to address entry. When it is not, the page shows an error and lets the user close.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Installer
{
    public static class CrossFuncs
    {
        /// <summary>
        /// Works by building the COM service factory, requesting the SyncVar service and reading
        /// one system variable. Any exception along the way yields false.
        /// </summary>
        private static bool checkCross()
        {
            try
            {
                PrimaryInterOp.Cross3Krc.KrcServiceFactory krcServiceFactory = new PrimaryInterOp.Cross3Krc.KrcServiceFactoryClass();

                PrimaryInterOp.Cross3Krc.ICKSyncVar syncVar = (PrimaryInterOp.Cross3Krc.ICKSyncVar)krcServiceFactory.GetService(
                    "WBC_KrcLib.SyncVar",
                    "Consistency Scheduler Action");

                syncVar.ShowVar("$PRO_STATE1");
            }
            catch (System.Exception ex)
            {
                return false;
            }

            return true;
        }

        public static bool IsWorking()
        {
            try
            {
                // The outer catch repeats the inner one, so IsWorking returns false instead of
                // throwing.
                return checkCross();
            }
            catch (System.Exception)
            {
                return false;
            }
        }


    }
    public partial class LandaliaEnvTestPage : Page
    {
        public LandaliaEnvTestPage()
        {
            InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                bottomButtons.IsEnabled = false;
                // A background thread, so a stuck COM call cannot keep the process alive after the
                // window closes.
                var th = new Thread(checkCross3) { IsBackground = true };
                th.Start();
            }
        }

        void checkCross3()
        {
            var isWorking = CrossFuncs.IsWorking();

            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                if (isWorking)
                {
                    System.Diagnostics.Process[] pname = System.Diagnostics.Process.GetProcessesByName(Globals.ServiceFileNameWOExt);
                    // An install counts as present when exactly one service process is running or
                    // the autostart registry value exists; either alone is enough.
                    if ((pname != null && pname.Length == 1) || Globals.RegAutoStartValue != null)
                    {
                        NavigationService.Navigate(new SelectPage());
                    }
                    else
                    {
                        NavigationService.Navigate(new SetIPsPage());
                    }
                }
                else
                {
                    gridProgress.Visibility = Visibility.Hidden;
                    gridError.Visibility = Visibility.Visible;
                    bottomButtons.IsEnabled = true;
                    // Marked finished on this path, so closing here is treated as a completed run.
                    Globals.isSetupFinished = true;
                }
            }));

        }
    }
}
