/*
 * Shows a window that closes on Escape or Return, caught by a preview key handler hooked up after
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;

namespace PrivaTra {
  public partial class AboutDlg : Window {
    public AboutDlg()
    {
      InitializeComponent();

      PreviewKeyDown += HandleEsc;
    }

    void HandleEsc(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Escape || e.Key == Key.Return)
        Close();
    }
  }
}
