/*
 * Shows the first installer page, whose Next button navigates to a new LandaliaEnvTestPage.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Installer
{
    /// <summary>
    /// Interaction logic for StartPage.xaml
    /// </summary>
    public partial class StartPage : Page
    {
        public StartPage()
        {
            InitializeComponent();

            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                // Passes this page's handler to the bottom-button control as its Next action;
                // skipped in the designer.
                bottomButtons.clickNext = next_Click;
            }
        }

        private void next_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new LandaliaEnvTestPage());
        }
    }
}
