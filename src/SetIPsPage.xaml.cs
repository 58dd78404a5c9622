/*
 * Collects the box address and the RSI address and mask, then starts the install with them. Fields
 * are filled from the JSON config that InstallPage writes, or from built-in defaults when it
 * cannot be read. The Check button probes the box and shows its firmware version; editing the box
 * address clears that result. Install navigates to a new InstallPage, which starts installing at
 * once.
 */
using Installer.Common;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Installer.Properties;

namespace Installer
{
    public partial class SetIPsPage : Page
    {
        public SetIPsPage(bool showBack = false)
        {
            InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                tbSensorID.Text = string.Empty;

                // Attached before the boxes are filled, so filling the box address also runs this
                // handler and starts the check state cleared.
                ipCbIp.TextChanged += IpBox_TextChanged;

                if (showBack == true)
                {
                    bottomButtons.isShowBack = true;
                    bottomButtons.clickBack = (a, b) => { NavigationService.GoBack(); };
                }

                string cbIp = string.Empty;
                string rsiIp = string.Empty;
                string rsiSubnet = string.Empty;

                try
                {
                    string jsonContent = File.ReadAllText(Common.Constants.ConfigPath);
                    int cbStart = jsonContent.IndexOf("\"cb\"", 0);
                    int cbipStart = jsonContent.IndexOf("\"ip\":", cbStart);
                    int cbipEnd = jsonContent.IndexOf("\"", cbipStart + 6);
                    cbIp = jsonContent.Substring(cbipStart + 6, cbipEnd - (cbipStart + 6));
                    int rsiStart = jsonContent.IndexOf("\"rsi\":", 0);
                    int rsiipStart = jsonContent.IndexOf("\"ip\":", rsiStart);
                    int rsiipEnd = jsonContent.IndexOf("\"", rsiipStart + 6);
                    rsiIp = jsonContent.Substring(rsiipStart + 6, rsiipEnd - (rsiipStart + 6));
                    int maskStart = jsonContent.IndexOf("\"mask\":", rsiStart);
                    int maskEnd = jsonContent.IndexOf("\"", maskStart + 8);
                    rsiSubnet = jsonContent.Substring(maskStart + 8, maskEnd - (maskStart + 8));
                }
                catch (Exception)
                {
                }

                // If reading throws partway, earlier fields may be set and later ones stay empty.
                // Any empty field makes all three fall back to the defaults together.
                if (String.IsNullOrWhiteSpace(cbIp) || String.IsNullOrWhiteSpace(rsiIp) || String.IsNullOrWhiteSpace(rsiSubnet))
                {
                    ipCbIp.IPAddressText = "192.168.1.1";
                    ipRsiIp.IPAddressText = "192.168.2.1";
                    ipRsiSubnet.IPAddressText = "255.255.255.0";
                }
                else
                {
                    ipCbIp.IPAddressText = cbIp;
                    ipRsiIp.IPAddressText = rsiIp;
                    ipRsiSubnet.IPAddressText = rsiSubnet;
                }

                // The RSI handlers are attached only after filling, so the initial values do not
                // trigger them.
                ipRsiIp.TextChanged += IpRsiIp_TextChanged;
                ipRsiSubnet.TextChanged += IpRsiSubnet_TextChanged;
                bottomButtons.clickInstall = (a, b) =>
                {
                    // The current text of each box is passed as-is; InstallPage parses and
                    // validates it.
                    InstallPage page = new InstallPage(ipCbIp.IPAddressText, ipRsiIp.IPAddressText, ipRsiSubnet.IPAddressText);
                    NavigationService.Navigate(page);
                };
            }
        }

        private void IpRsiSubnet_TextChanged(object sender, EventArgs e)
        {
        }

        private void IpRsiIp_TextChanged(object sender, EventArgs e)
        {
        }

        private void IpBox_TextChanged(object sender, EventArgs e)
        {
            tbSensorID.Text = string.Empty;
            csCheckSign.Sign = CustomSign.SignType.None;
        }

        /// <summary>
        /// Probes the box synchronously on the UI thread. A blank version means no reply (Error);
        /// an accepted version gives OK; any other version gives Warning along with the version.
        /// </summary>
        private void btCheck_Click(object sender, RoutedEventArgs e)
        {
            tbSensorID.Text = string.Empty;
            CBStatus cb = new CBStatus();
            var rslt = cb.Infos(ipCbIp.IPAddress);
            if (String.IsNullOrWhiteSpace(rslt.Item1))
            {
                tbSensorID.Text = Properties.Resources.str_cb_not_found;
                csCheckSign.Sign = CustomSign.SignType.Error;
                return;
            }

            if (Constants.isValidComputeBoxVersion(rslt.Item1))
            {
                csCheckSign.Sign = CustomSign.SignType.OK;
                tbSensorID.Text = Properties.Resources.str_computebox + ": " + rslt.Item1;
            }
            else
            {
                csCheckSign.Sign = CustomSign.SignType.Warning;
                tbSensorID.Text = Properties.Resources.str_cb_version_mismatch + Environment.NewLine + Properties.Resources.str_computebox + ": " + rslt.Item1;
            }
        }
    }
}
