/*
 * Shows one of three status images, or none, and lets code on any thread switch which one is
 * visible.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Installer {
    /// <summary>
    /// Interaction logic for CustomSign.xaml
    /// </summary>
    public partial class CustomSign : UserControl {
        public enum SignType { OK, Error, Warning, None };
        public SignType Sign {
            set {
                ThreadStart invoke = () => {
                    imgOk.Visibility = ((value == SignType.OK) ? Visibility.Visible : Visibility.Collapsed);
                    imgFailed.Visibility = ((value == SignType.Error) ? Visibility.Visible : Visibility.Collapsed);
                    imgWarning.Visibility = ((value == SignType.Warning) ? Visibility.Visible : Visibility.Collapsed);
                    // For None all three images are hidden, but imgOk becomes Hidden rather than
                    // Collapsed, so it still keeps its layout space.
                    if (value == SignType.None) {
                        imgOk.Visibility = Visibility.Hidden;
                    }
                };

                // Off the UI thread the update is only queued, so the setter returns before the
                // images change.
                if (this.CheckAccess()) {
                    invoke();
                } else {
                    Dispatcher.BeginInvoke(invoke);
                }
            }
        }
        public CustomSign() {
            InitializeComponent();
        }
    }
}
