using System.Windows;

namespace PrivaTra
{
    /// <summary>
    /// The demo notice shown in place of export and printing.
    /// </summary>
    public partial class SplashDlg : Window
    {
        public SplashDlg()
        {
            InitializeComponent();
        }

        // Enter and Esc press the button too.
        private void OK_Btn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
