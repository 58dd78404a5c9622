/*
 * A WPF user control that displays a line of text; its Text property passes straight through to
 * the tbInfo element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Security.Permissions;
                
namespace Installer
{
  public partial class Topbar : UserControl
  {
    public String Text
    {
      get { return tbInfo.Text;  }
      set { tbInfo.Text = value; }
    }

    public Topbar()
    {
      // Loads the markup and assigns tbInfo, which the Text property reads and writes.
      InitializeComponent();
    }
  }
}
