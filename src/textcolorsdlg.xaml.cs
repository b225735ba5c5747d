using System;
using System.Windows;
using System.Windows.Media;

namespace PrivaTra
{
	/// <summary>
	/// Interaction logic for TextColorsDlg.xaml: one colour for all five texts.
	/// </summary>
	public partial class TextColorsDlg : System.Windows.Window
	{
		PrivaTra.JBCCore.JBCTextBlock cur;
		MainWindow wnd = Application.Current.MainWindow as MainWindow;
		Color[] prevColors = new Color[JBCCore.JBCCard.N_FIELDS];
		/// <summary>
		/// Suppresses the preview handler while the constructor sets the canvas colour.
		/// </summary>
		bool load = true;

		public TextColorsDlg()
		{
			InitializeComponent();
			this.DataContext = wnd.DataContext;
			cur = wnd.bizCard.CurTextBlock;
			_colorCanvasText.SelectedColor = cur.Clr;
			for (int i = 0; i != JBCCore.JBCCard.N_FIELDS; i++)
			{
				wnd.bizCard.SelectTextBlock(i);
				prevColors[i] = wnd.bizCard.CurTextBlock.Clr;
				wnd.bizCard.CurTextBlock.BackupData();
				wnd.bizCard.CurTextBlock.SaveState();
			}
			wnd.bizCard.CurTextBlock = cur;
			load = false;
		}

		/// <summary>
		/// Shows every change on all five texts at once.
		/// </summary>
		private void _colorCanvasText_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
		{
			if (load) return;
			for (int i = 0; i != JBCCore.JBCCard.N_FIELDS; i++)
			{
				wnd.bizCard.SelectTextBlock(i);
				wnd.bizCard.CurTextBlock.Clr = _colorCanvasText.SelectedColor;
			}
			wnd.bizCard.CurTextBlock = cur;
		}

		void OK_Btn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Each text's previous colour lets undo give it back its own colour.
			wnd.bizCard.UnDo.InsertInUnDoRedoForChangeTextColorDlg(_colorCanvasText.SelectedColor, prevColors, wnd.bizCard);
			this.DialogResult = true;
		}

		void Cancel_Btn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.DialogResult = false;
		}

		private void Window_Closed(object sender, EventArgs e)
		{
			// Cancel puts every text back as it was on opening.
			if (this.DialogResult == false)
				for (int i = 0; i != JBCCore.JBCCard.N_FIELDS; i++)
				{
					wnd.bizCard.SelectTextBlock(i);
					wnd.bizCard.CurTextBlock.RestoreState();
				}
			wnd.bizCard.CurTextBlock = cur;
		}
	}
}
