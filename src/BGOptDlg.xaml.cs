/*
 * Edits the main window's card background through bindings on the shared DataContext, so changes
 * show live. The constructor backs up the background first, OK records an undo entry with both the
 * current and the B-prefixed values, and a false dialog result restores the backup when the window
 * closes.
 */
using System;
using System.Windows;

namespace PrivaTra {
  /// <summary>
  /// Interaction logic for BGOptDlg.xaml
  /// </summary>
  public partial class BGOptDlg : Window {
    /// <summary>
    /// Initialized before the constructor body runs; if the main window is not a MainWindow this is
    /// null and the constructor throws.
    /// </summary>
    MainWindow wnd = Application.Current.MainWindow as MainWindow;

    public BGOptDlg()
    {
      InitializeComponent();

      DataContext = wnd.DataContext;

      wnd.bizCard.Bg.BackupData();
    }

    private void OK_Btn_Click(object sender, RoutedEventArgs e)
    {
      wnd.bizCard.UnDo.InsertInUnDoRedoForChangeBgOptionsDlg(wnd.bizCard.Bg.Angle,
                                                             wnd.bizCard.Bg.Shift,
                                                             wnd.bizCard.Bg.Scale,
                                                             wnd.bizCard.Bg.Clr,
                                                             wnd.bizCard.Bg.CurImgIndex,
                                                             wnd.bizCard.Bg.BAngle,
                                                             wnd.bizCard.Bg.BShift,
                                                             wnd.bizCard.Bg.BScale,
                                                             wnd.bizCard.Bg.BClr,
                                                             wnd.bizCard.Bg.BCurImgIndex,
                                                             wnd.bizCard);

      DialogResult = true;
    }

    private void Cancel_Btn_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = false;
    }

    private void Window_Closed(object sender, EventArgs e)
    {
      // Only false triggers the restore; after OK, DialogResult is true and the edits stay.
      if (DialogResult == false)
        wnd.bizCard.Bg.RestoreData();
    }
  }
}
