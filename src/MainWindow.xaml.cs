/*
 * Hosts the installer's page navigation and asks for confirmation before closing while setup is
 * unfinished.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Installer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : NavigationWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!Globals.isSetupFinished)
            {
                MessageBoxResult buttonClicked = MessageBox.Show(this, Installer.Properties.Resources.str_are_you_sure, string.Empty,
                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.No);
                // No is the default button; choosing it cancels the close. Once isSetupFinished is
                // set, the window closes without asking.
                if (buttonClicked == MessageBoxResult.No)
                    e.Cancel = true;
            }
        }
    }
}
