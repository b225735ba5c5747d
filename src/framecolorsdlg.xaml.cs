using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PrivaTra
{
	/// <summary>
	/// Interaction logic for FrameColorsDlg.xaml
	/// </summary>
	public partial class FrameColorsDlg : System.Windows.Window
	{
		PrivaTra.JBCCore.JBCFrame cur;
		MainWindow wnd = Application.Current.MainWindow as MainWindow;
		Color[] prevColors = new Color[JBCCore.JBCCard.N_FIELDS];
		/// <summary>
		/// Suppresses the preview handler while the constructor sets the canvas colour, so frames
		/// aren't recoloured before their previous state is saved.
		/// </summary>
		bool load = true;

        /// <summary>
        /// Constructor
        /// </summary>
		public FrameColorsDlg()
		{
			InitializeComponent();
			this.DataContext = wnd.DataContext;
			cur = wnd.bizCard.CurFrame;
			_colorCanvasFrame.SelectedColor = cur.Clr;
			for (int i = 0; i != JBCCore.JBCCard.N_FIELDS; i++)
			{
				wnd.bizCard.SelectTextFrame(i);
				prevColors[i] = wnd.bizCard.CurFrame.Clr;
				wnd.bizCard.CurFrame.BackupData();
				wnd.bizCard.CurFrame.SaveState();
			}
			// SelectTextFrame moves CurFrame, so the frame current on entry is put back after each
			// pass over the five frames.
			wnd.bizCard.CurFrame = cur;
			load = false;
		}

        /// <summary>
        /// Handles the SelectedColorChanged event for the ColorCanvasFrame
        /// control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void _colorCanvasFrame_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
		{
			if (load) return;
			for (int i = 0; i != JBCCore.JBCCard.N_FIELDS; i++)
			{
				wnd.bizCard.SelectTextFrame(i);
				wnd.bizCard.CurFrame.Clr = _colorCanvasFrame.SelectedColor;
			}
			wnd.bizCard.CurFrame = cur;
		}

        /// <summary>
        /// Handles the Click event for the OK_Btn control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OK_Btn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Per-frame previous colours let undo return each frame to its own colour, not one
			// shared colour.
			wnd.bizCard.UnDo.InsertInUnDoRedoForChangeFrameColorDlg(_colorCanvasFrame.SelectedColor, prevColors, wnd.bizCard);
			this.DialogResult = true;
		}

        /// <summary>
        /// Handles the Click event for the Cancel_Btn control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Cancel_Btn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.DialogResult = false;
		}
        /// <summary>
        /// Handles the Closed event for the Window control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void Window_Closed(object sender, EventArgs e)
		{
			// Cancel sets DialogResult to false; each frame's saved state is then restored,
			// undoing the live preview.
			if (this.DialogResult == false)
				for (int i = 0; i != JBCCore.JBCCard.N_FIELDS; i++)
				{
					wnd.bizCard.SelectTextFrame(i);
					wnd.bizCard.CurFrame.RestoreState();
				}
			wnd.bizCard.CurFrame = cur;
		}
	}
}
