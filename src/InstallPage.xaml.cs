/*
 * Performs the installation on a worker thread as three steps, each of which must succeed before
 * the next runs: validating the entered addresses and probing the box, copying files and writing
 * both config files, then registering and launching the service. The addresses parsed in the first
 * step are stored in fields that the later steps write out. All progress text and bar values go
 * through Dispatcher-backed setters so the worker can report to the UI. The bottom buttons stay
 * disabled until the thread finishes, then show Finish on success.
 */
using Installer.Common;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

using Installer.Properties;

namespace Installer
{
    public partial class InstallPage : Page
    {
        /// <summary>
        /// Set by Checking when the box firmware version is not accepted; the install still
        /// succeeds, but it ends with a Warning sign instead of OK.
        /// </summary>
        private bool _warningHappened = false;

        System.Net.IPAddress _cbIPAddressIP;
        System.Net.IPAddress _rsiIPAddressIP;
        System.Net.IPAddress _rsiSubnetMaskIP;
        
        /// <summary>
        /// These setters queue the update with `BeginInvoke` and return at once; the queued updates
        /// run on the UI thread in order. Log appends a line, while Status and Progress overwrite.
        /// </summary>
        private string Log { set { this.Dispatcher.BeginInvoke(new Action(() => { tbLog.Text += value + Environment.NewLine; })); } }
        private string Status { set { this.Dispatcher.BeginInvoke(new Action(() => { tbStatus.Text = value; })); } }
        private double Progress { set { this.Dispatcher.BeginInvoke(new Action(() => { pbProgress.Value = value; })); } }

        string _cbIPAddress = String.Empty;
        string _rsiIPAddress = String.Empty;
        string _rsiSubnetMask = String.Empty;

        public InstallPage(string cbIPAddress, string rsiIPAddress, string rsiSubnetMask)
        {
            InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                _cbIPAddress = cbIPAddress;
                _rsiIPAddress = rsiIPAddress;
                _rsiSubnetMask = rsiSubnetMask;

                bottomButtons.clickBack = (a, b) => { NavigationService.GoBack(); };
                bottomButtons.IsEnabled = false;

                // A foreground thread, so the process stays alive until Install returns even if
                // the window closes. Buttons are re-enabled whether the install succeeded or
                // failed.
                var installThread = new Thread(() =>
                {
                    Install();
                    
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        bottomButtons.IsEnabled = true;
                    }));
                });
                
                installThread.Start();
            }
        }

        private void Install()
        {
            // The `&&` short-circuits, so the first step returning false skips the rest; each step
            // has already logged its own reason.
            bool success = Checking() && Copying() && Service();
            if (success)
            {
                Log = Properties.Resources.str_install_completed;
                Status = Properties.Resources.str_install_completed;
                cbSign.Sign = _warningHappened ? CustomSign.SignType.Warning : CustomSign.SignType.OK;
                Globals.isSetupFinished = true;
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    bottomButtons.isShowCancel = false;
                    bottomButtons.isShowBack = false;
                    bottomButtons.isShowFinish = true;
                }));
            }
            else
            {
                Log = Properties.Resources.str_install_failed;
                Status = Properties.Resources.str_install_failed;
                cbSign.Sign = CustomSign.SignType.Error;
            }

            // Progress runs 1 to 3 through the steps and ends at 4 on both success and failure.
            Progress = 4;
        }

        private bool Checking()
        {
            Status = Properties.Resources.str_check_req;
            Progress = 1;

            // A parse failure stops the install before any file is touched; `%s` in the message is
            // replaced with which device's address was bad.
            if (!System.Net.IPAddress.TryParse(_cbIPAddress, out _cbIPAddressIP))
            {
                Log = Properties.Resources.str_ip_invalid.Replace("%s", Properties.Resources.str_computebox);
                return false;
            }
            if (!System.Net.IPAddress.TryParse(_rsiIPAddress, out _rsiIPAddressIP))
            {
                Log = Properties.Resources.str_ip_invalid.Replace("%s", Properties.Resources.str_rsi);
                return false;
            }
            if (!System.Net.IPAddress.TryParse(_rsiSubnetMask, out _rsiSubnetMaskIP))
            {
                Log = Properties.Resources.str_subnet_invalid.Replace("%s", Properties.Resources.str_rsi);
                return false;
            }
            
            // Check Network
            CBStatus cb = new CBStatus();
            // Infos returns a pair: Item1 is the firmware version string, empty when the box did
            // not answer, and Item2 lists the units found, logged by name and serial.
            var rslt = cb.Infos(_cbIPAddressIP);
            if (String.IsNullOrEmpty(rslt.Item1))
            {
                Log = Properties.Resources.str_cb_not_found;
                return false;
            }
            Log = Properties.Resources.str_computebox_fwver.Replace("%s", rslt.Item1);
            foreach (var info in rslt.Item2)
            {
                Log = $"{info.Name} ({info.Serial})";
            }
            // A version mismatch is only logged as a warning and does not fail the check.
            if (!Constants.isValidComputeBoxVersion(rslt.Item1))
            {
                Log = Properties.Resources.str_version_mismatch_update.Replace("%0", rslt.Item1).Replace("%1", Globals.Version);
                _warningHappened = true;
            }

            return true;
        }

        private bool Copying()
        {
            Status = Properties.Resources.str_copy_files;
            Progress = 2;

            // The running process is ended before any folder or file is written, so files it may
            // hold can be replaced.
            Globals.KillLANDALIAProcess();

            // New Directories
            foreach (var newDir in new[] {
                Globals.MainFolder,
                "D:\\EvnoNia"
                })
            {
                // Folders are created in order; the first failure aborts with that folder's name
                // in the log.
                if (!Globals.CreateFolder(newDir))
                {
                    Log = Properties.Resources.str_cannot_create_folder.Replace("%s", newDir);
                    return false;
                }
            }

            // Copy Uninstaller
            string exec = Assembly.GetEntryAssembly().Location;
            string uninstName = Path.GetFileName(exec);
            // Compares full paths so that running the copy already in D:\EvnoNia, as repair or
            // uninstall does, never copies the executable onto itself.
            if (!Path.GetFullPath(Path.Combine("D:\\EvnoNia", uninstName)).Equals(Path.GetFullPath(exec)))
            {
                if (!Globals.CopyFile(exec, Path.Combine("D:\\EvnoNia", uninstName)))
                {
                    Log = Properties.Resources.str_cannot_copy_file.Replace("%s", uninstName);
                    return false;
                }
            }

            // Extract
            foreach (var fileRes in Globals.FileResources)
            {
                // Every entry in `FileResources` is extracted from the "Installer" resources into
                // its destination. Uninstall in SelectPage deletes the same list, so entries added
                // here are removed there too.
                if (!Globals.Extract("Installer", fileRes.DestinationDirectory, fileRes.SourceDirectory, fileRes.Filename))
                {
                    Log = Properties.Resources.str_cannot_copy_file.Replace("%s", fileRes.Filename);
                    return false;
                }
            }

            // Set IP
            string ethConfigName = Path.Combine(Globals.MainFolder, "OF_EthernetConfig.xml");
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(ethConfigName);
                // Writes the parsed RSI address, as config.json does, into the first IP_NUMBER
                // element; if the element is missing, the indexer throws and the catch below
                // reports the save failure.
                doc.GetElementsByTagName("IP_NUMBER")[0].InnerText = _rsiIPAddressIP.ToString();
                doc.Save(ethConfigName);
            }
            catch (Exception ex)
            {
                Log = Properties.Resources.str_cannot_save_xml.Replace("%s", Path.GetFileName(ethConfigName));
                return false;
            }

            // Set config
            string jsonName = Constants.ConfigPath;
            // Doubled braces are literal braces in `string.Format`. For parsed addresses a, b and
            // m, the result is `{"cb":{"ip":"a"},"rsi":{"ip":"b","mask":"m"}}` with no spaces.
            // SetIPsPage reads it back by fixed character offsets, so this exact spacing must be
            // kept.
            string jsonContent = string.Format("{{\"cb\":{{\"ip\":\"{0}\"}},\"rsi\":{{\"ip\":\"{1}\",\"mask\":\"{2}\"}}}}",
                _cbIPAddressIP.ToString(),
                _rsiIPAddressIP.ToString(),
                _rsiSubnetMaskIP.ToString());
            try
            {
                File.WriteAllText(jsonName, jsonContent);
            }
            catch (Exception ex)
            {
                // The JSON write failure reuses the XML-save message, naming the JSON file.
                Log = Properties.Resources.str_cannot_save_xml.Replace("%s", Path.GetFileName(jsonName));
                return false;
            }

            return true;
        }

        private bool Service()
        {
            Status = Properties.Resources.str_install_service;
            Progress = 3;

            // Autostart
            try
            {
                // The autostart value is named after the service file and points at its copy under
                // the ProgramData folder; Uninstall deletes the value by that same name.
                using (var rega = Globals.RegAutoStart)
                    rega.SetValue(Globals.ServiceFileName, Path.Combine(Constants.ProgramDataFolderPath, Globals.ServiceFileName));
            }
            catch (Exception ex)
            {
                Log = Properties.Resources.str_cannot_install_service;
                return false;
            }

            // Start
            try
            {
                // Shell execute launches the service and returns without waiting for it; only a
                // failure to start is reported.
                Process process = new Process();
                process.StartInfo.FileName = Path.Combine(Constants.ProgramDataFolderPath, Globals.ServiceFileName);
                process.StartInfo.UseShellExecute = true;
                process.Start();
            }
            catch (Exception ex)
            {
                Log = Properties.Resources.str_cannot_start_service;
                return false;
            }
            
            return true;
        }
    }
}
