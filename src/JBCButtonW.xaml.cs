/*
 * Code-behind for a WPF window; its constructor only loads the content defined in markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Interactivity;
using Xceed.Wpf.Toolkit;

namespace PrivaTra
{
    public partial class JBCButtonW : Window
    {
        public JBCButtonW()
        {
            InitializeComponent();
        }
    }
}
