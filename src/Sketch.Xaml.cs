/*
 * Code-behind for the Sketch window; it only loads the window's XAML-defined content.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace PrivaTra
{
    /// <summary>
    /// Interaktionslogik für Sketch.xaml
    /// </summary>
    public partial class Sketch : System.Windows.Window {

        /// <summary>
        /// Konstruktor für Sketch
        /// </summary>
        public Sketch() {
            // Builds the elements declared in Sketch.xaml, which exist only after this call.
            this.InitializeComponent();
        }
    }
}
