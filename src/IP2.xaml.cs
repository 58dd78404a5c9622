/*
 * Provides a four-box IPv4 address entry control for touch screens: each box holds one octet,
 * opens the on-screen keyboard on press and accepts only digits. Focus moves between boxes as the
 * caret reaches an edge. IPAddressText joins the boxes into text and splits text back into them,
 * and IPAddress parses that text. Changes are detected on key release by comparing with the last
 * seen text, which raises TextChanged.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Installer
{
    /// <summary>
    /// Interaction logic for IP2.xaml
    /// </summary>
    public partial class IP2 : UserControl
    {
        public IP2()
        {
            InitializeComponent();

            // In the designer the boxes are not wired, so IPAddressText returns an empty string
            // there.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                _tbs = new TextBox[] { tb0, tb1, tb2, tb3 };
                // Seeds the comparison in tb_KeyUp, so a key release without an edit raises
                // nothing.
                _lastAddress = IPAddressText;

                for (int i = 0; i < 4; i++)
                {
                    _tbs[i].PreviewMouseDown += (a, b) =>
                    {
                        Globals.ShowOnScreenKeyboard();
                    };
                }
            }
        }

        /// <summary>
        /// Gets or sets the IP address text.
        /// </summary>
        public string IPAddressText
        {
            get
            {
                if (_tbs == null || _tbs.Length != 4)
                    return string.Empty;

                // Empty boxes still give dots, e.g. "192..1.5", which IPAddress then rejects with
                // null.
                return string.Format("{0}.{1}.{2}.{3}", _tbs[0].Text ?? string.Empty,
                    _tbs[1].Text ?? string.Empty, _tbs[2].Text ?? string.Empty, _tbs[3].Text ?? string.Empty);
            }

            set
            {
                IPAddress ip;
                if (System.Net.IPAddress.TryParse(value, out ip))
                {
                    // Only a dotted four-part form is copied; an IPv6 address or unparsable text
                    // leaves the boxes unchanged.
                    string[] parts = ip.ToString().Split('.');
                    if (parts != null && parts.Length == 4)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            _tbs[i].Text = parts[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a valid IPAddress value or null if the IPAddressText is not a valid address.
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                IPAddress ip;
                if (System.Net.IPAddress.TryParse(IPAddressText, out ip))
                {
                    return ip;
                }

                return null;
            }
            set
            {
                if (value != null)
                {
                    IPAddressText = value.ToString();
                }
            }
        }

        // Events

        /// <summary>The IPAddressText property changed event.</summary>
        public event EventHandler TextChanged;

        // Private members

        private TextBox[] _tbs;
        private string _lastAddress;

        // Event handlers

        private void tb_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Skips events raised while the XAML is still being loaded.
            if (!this.IsInitialized)
                return;

            TextBox tb = sender as TextBox;
            // After a third digit the caret sits at 3, so focus jumps to the next box with its
            // text selected and the next digit replaces it; the last box has nowhere to go.
            if (tb.SelectionStart == 3 && tb != tb3)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_tbs[i] == tb)
                    {
                        _tbs[i + 1].SelectAll();
                        _tbs[i + 1].Focus();
                    }
                }
            }
        }

        private void tb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int i;
            // Rejects any typed text that is not an integer, including dots and letters.
            e.Handled = !int.TryParse(e.Text, out i);
        }

        private void tb_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is suppressed here, on the key itself, rather than in the text filter.
            e.Handled = e.Key == Key.Space;
        }

        private void tb_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.IsInitialized)
                return;

            TextBox tb = sender as TextBox;

            if (e.Key == Key.Right)
            {
                if (tb.Text.Length == tb.SelectionStart && tb != tb3)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (_tbs[i] == tb)
                        {
                            _tbs[i + 1].SelectionStart = 0;
                            _tbs[i + 1].Focus();
                        }
                    }
                }
            }
            else if (e.Key == Key.Left)
            {
                if (tb.SelectionStart == 0 && tb != tb0)
                {
                    for (int i = 1; i < 4; i++)
                    {
                        if (_tbs[i] == tb)
                        {
                            _tbs[i - 1].SelectionStart = _tbs[i - 1].Text.Length;
                            _tbs[i - 1].Focus();
                        }
                    }
                }
            }

            // Changes made through the IPAddressText setter do not update _lastAddress, so they
            // are reported at the next key release in any box. The event carries null arguments.
            if (!_lastAddress.Equals(IPAddressText))
            {
                _lastAddress = IPAddressText;
                TextChanged?.Invoke(this, null);
            }
        }
    }
}
