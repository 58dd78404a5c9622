using System;
using System.Windows;

namespace Installer
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Lets XAML bind to the version through the application class.
        /// </summary>
        public static string Version { get { return Globals.Version; } }
    }
}
