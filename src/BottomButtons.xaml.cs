/*
 * Supplies the shared bottom button bar that each installer page embeds and configures. The
 * `isShow*` setters only toggle visibility, and the `click*` setters only attach handlers, so
 * pages drive it by assignment. Cancel and Finish close the main window directly.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Installer
{
    public partial class BottomButtons : UserControl
    {
        /// <summary>
        /// Write-only: a page can show or hide the button but never read its state back; false
        /// collapses it, so it takes no layout space.
        /// </summary>
        public bool isShowCancel
        {
            set { btCancel.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
        public bool isShowNext
        {
            set { btNext.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
        public bool isShowInstall
        {
            set { btInstall.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
        public bool isShowFinish
        {
            set { btFinish.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
        public bool isShowBack
        {
            set { btBack.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
        /// <summary>
        /// Each assignment adds another handler with `+=` rather than replacing one, so assigning
        /// twice makes a click run both handlers.
        /// </summary>
        public RoutedEventHandler clickNext
        {
            set { btNext.Click += value; }
        }
        public RoutedEventHandler clickBack
        {
            set { btBack.Click += value; }
        }
        public RoutedEventHandler clickInstall
        {
            set { btInstall.Click += value; }
        }
        public bool InstallIsEnabled { get { return btInstall.IsEnabled; } set { btInstall.IsEnabled = value; } }

        public BottomButtons()
        {
            InitializeComponent();
            // At run time every button starts hidden, so each page must switch on the buttons it
            // needs; the designer keeps the XAML visibility.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                isShowInstall = false;
                isShowCancel = false;
                isShowNext = false;
                isShowFinish = false;
                isShowBack = false;
            }
        }

        private void btCancel_Click(object sender, RoutedEventArgs e)
        {
            // Unlike Finish, this closes the window without setting `Globals.isSetupFinished`.
            Application.Current.MainWindow.Close();
        }

        private void btFinish_Click(object sender, RoutedEventArgs e)
        {
            Globals.isSetupFinished = true;
            Application.Current.MainWindow.Close();
        }

        /// <summary>
        /// Back does nothing by itself; pages add navigation through `clickBack`.
        /// </summary>
        private void btBack_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
