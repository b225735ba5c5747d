/*
 * Lays out copies of the main window's card canvas on a sheet of paper and collects the sheet
 * settings for printing. The card canvas is captured as a bitmap and shown once as a single card
 * and many times across a scaled page preview. Card size, pitch and margins live in pageprop in
 * card units, and the paper size lives in paperW/paperH in 1/96 inch. The up/down boxes show those
 * values in the chosen unit, and each edit converts back and redraws the preview. Templates are
 * saved to and loaded from a per-user folder.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Media.Imaging ;
using System.Printing;

namespace PrivaTra
{
	/// <summary>
	/// Interaction logic for PrintPreviewDlg.xaml
	/// </summary>
	public partial class PrintPreviewDlg : Window
	{
		#region PrintPreviewDlg constructor and print
		/// <summary>
		/// Fills the boxes in inches from the default page properties, captures the card and builds
		/// the preview, then lists the printer's paper sizes and selects the first.
		/// </summary>
		public PrintPreviewDlg()
		{
			this.InitializeComponent();
			
			// Insert code required on object creation below this point.
			ChangeUnits (1.0f);
			PreparePageAndCardCanvas();
			GetPaperSizes();
		}

		/// <summary>
		/// Clears the page canvas and redraws the white sheet, then lays the card images out in a
		/// grid. scw and sch map card units to preview pixels. The paper width in 1/96 inch is
		/// divided by 96 to get inches, then multiplied by CARD_DPI. Each card is placed at the
		/// margin plus a whole number of pitches.
		/// </summary>
		private void PopulatePagePreview ()
		{
			double cw, ch,left ,top, scw, sch;
			int c = 0;

			Page_Prv_Canvas.Children.Clear(); 
			DrawBlankPageRect();
			cw = Page_Prv_Canvas.ActualWidth;
			ch = Page_Prv_Canvas.ActualHeight;
			scw = cw / ((paperW / 96.0) * util.CARD_DPI);
			sch = ch / ((paperH / 96.0) * util.CARD_DPI);
			left = pageprop.lmarg * scw;
			top = pageprop.tmarg * sch;
			CountRowsAndColumnsNumber();

			for ( int i=0; i!=nRow; i++)
			{
				for ( int j=0; j!=nColumn; j++)
				{
					// Stops at 99 copies. Once c reaches it, every later row breaks at once.
					if ( c == 99) break;
					page[c].Width  = pageprop.cardw * scw;
					page[c].Height = pageprop.cardh * sch;
					page[c].Stretch = Stretch.Fill;
					Canvas.SetLeft (page[c],left);
					Canvas.SetTop (page[c], top);
					Page_Prv_Canvas.Children.Add(page[c]);
					left = left + (pageprop.hpitch * scw);
					c = c + 1;
				}
				  // Each new row starts again at the left margin, one vertical pitch lower.
				  left = (pageprop.lmarg * scw);
				  top = top + (pageprop.vpitch * sch);
			}
		} // end PopulatePagePreview

		/// <summary>
		/// Renders the main window's card canvas into a bitmap at 96 dpi, so one pixel matches one
		/// layout unit. It then shares that bitmap with the single card preview and with all 100
		/// page images.
		/// </summary>
		private void PreparePageAndCardCanvas()
		{
			Canvas cc = wnd.BCCanvas;
			RenderTargetBitmap bmpCopied = new RenderTargetBitmap ((int) cc.ActualWidth, (int) cc.ActualHeight, dpi, dpi,System.Windows.Media.PixelFormats.Pbgra32);

			bmpCopied.Render (cc);
			card.Source = bmpCopied;
			// MAKE Visible actual canvas
			Card_Prv_Canvas.Measure (new Size(Double.PositiveInfinity,Double.PositiveInfinity));
			Card_Prv_Canvas.Arrange ( new Rect(0,0,Card_Prv_Canvas.DesiredSize.Width,Card_Prv_Canvas.DesiredSize.Height));
			
			Page_Prv_Canvas.Measure (new Size(Double.PositiveInfinity,Double.PositiveInfinity));
			Page_Prv_Canvas.Arrange ( new Rect(0,0,Page_Prv_Canvas.DesiredSize.Width,Page_Prv_Canvas.DesiredSize.Height));
			
			card.Width = Card_Prv_Canvas.ActualWidth;
			card.Height = Card_Prv_Canvas.ActualHeight;
			card.Stretch = Stretch.Fill;
			Card_Prv_Canvas.Children.Add(card);
			// END OF Make Visible
			for ( int i=0; i!= page.Length; i++)
			{
				// setup page preview
				page[i] = new Image ();
				page[i].Source = bmpCopied;
				page[i].Width = Page_Prv_Canvas.ActualWidth;
				page[i].Height = Page_Prv_Canvas.ActualHeight;
			}
			PopulatePagePreview();
		} // end PreparePageAndCardCanvas
		
		/// <summary>
		/// Loads every file in the template folder as page properties. pList and pNamesList are
		/// filled in step, so a combo box index picks the matching entry in pList.
		/// </summary>
		private void FillPredefinedList ()
		{
			string Application_Path;
            Application_Path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			Application_Path = Application_Path + "\\Juicy Business Cards 2.0\\";
			string dirpath = Application_Path + "abctmp\\";
			System.IO.DirectoryInfo dirinfo;
			dirinfo = new System.IO.DirectoryInfo (dirpath);
			pList.Clear();
			pNamesList.Clear();
			util.PAGEPROP p;
			
			foreach ( System.IO.FileInfo fi in dirinfo.GetFiles())
			{
				p = new util.PAGEPROP();
				p.LoadFromFile ( fi.FullName );
				pList.Add (p);
				// find file name
				string s = fi.Name.Replace (fi.Extension,string.Empty );
				pNamesList.Add (s);
			}
			Predefined_ComboBox.ItemsSource = pNamesList;
			// The list is the same object on every fill, so the box must be told to read it again.
			Predefined_ComboBox.Items.Refresh();
		} // end FillPredefinedList
		
		/// <summary>
		/// Reuses one rectangle as the sheet background. It is removed before it is added because a
		/// panel will not take the same element twice. Callers add it before the cards, so the
		/// cards draw on top.
		/// </summary>
		private void DrawBlankPageRect ()
		{
			SolidColorBrush ww = new SolidColorBrush (Colors.White );
			SolidColorBrush blk = new SolidColorBrush (Colors.Black );
			
			Page_Prv_Canvas.Children.Remove (rct);
			rct.Width = Page_Prv_Canvas.ActualWidth ;
			rct.Height = Page_Prv_Canvas.ActualHeight;
			rct.Fill = ww;
			rct.Stroke = blk;
			
			Page_Prv_Canvas.Children.Add ( rct);
		} // end DrawBlankPageRect

		/// <summary>
		/// Queries the default print queue for its media sizes. sizes (labels) and paperFormats
		/// (names) stay in the capability order, which the paper selection handler relies on by
		/// index.
		/// </summary>
		private void GetPaperSizes() 
		{
			PrintDialog p = new PrintDialog();

			PrintCapabilities pc = p.PrintQueue.GetPrintCapabilities(p.PrintTicket);

			foreach (PageMediaSize pms in pc.PageMediaSizeCapability)
			{
				// The label shows height before width, each rounded, in 1/96 inch; a size the
				// printer gives no dimensions for shows 0 x 0.
				sizes.Add (pms.PageMediaSizeName.ToString() + " " +  Math.Round (pms.Height.GetValueOrDefault())  + " x " + Math.Round (pms.Width.GetValueOrDefault())  );
				paperFormats.Add ( pms.PageMediaSizeName.ToString () );
			}
			// finally populate sizes in and selection of size format
			PaperSize_ComboBox.ItemsSource = sizes;
			PaperSize_ComboBox.SelectedIndex = 0;
		}// end GetPaperSizes

		/// <summary>
		/// Shows each stored length in the chosen unit. The stored value divided by CARD_DPI gives
		/// inches, and unitval scales that to the unit, rounded to 2 decimals. For example, a
		/// 3.5-inch card with unitval 2.54 shows 8.89.
		/// </summary>
		private void ChangeUnits ( float unitval )
		{
			CardHeight_UpDown.Value = Math.Round (pageprop.cardh / util.CARD_DPI * unitval, 2);
			CardWidth_UpDown.Value  = Math.Round (pageprop.cardw / util.CARD_DPI * unitval, 2);
			VerticalPitch_UpDown.Value = Math.Round (pageprop.vpitch / util.CARD_DPI * unitval, 2);
			HorizontalPitch_UpDown.Value = Math.Round (pageprop.hpitch / util.CARD_DPI * unitval, 2);
			LeftMargin_UpDown.Value  = Math.Round (pageprop.lmarg / util.CARD_DPI * unitval, 2);
			TopMargin_UpDown.Value  = Math.Round (pageprop.tmarg / util.CARD_DPI * unitval, 2);
		} // end ChangeUnits

		
		#region Event Handlers

		private void Inches_Radio_Checked (object sender, RoutedEventArgs e)
		{
			// The unit is stored before the boxes are refreshed so that later edits are converted
			// back with the same factor.
			pageprop.units = util.Units.Inches;
			ChangeUnits (1.0f);
		}
		private void Cm_Radio_Checked (object sender, RoutedEventArgs e)
		{
			pageprop.units = util.Units.Cms;
			ChangeUnits (2.54f );
		}

		private void Mm_Radio_Checked(object sender, RoutedEventArgs e)
		{
			pageprop.units = util.Units.Milims;
			ChangeUnits (util.MM_IN_INCH );
		}

		// SELECTIONS
		private void PaperSize_ComboBox_SelectionChanged (object sender,SelectionChangedEventArgs e)
		{
			int i;
			// Queries the capabilities again and indexes them by the selected position. This
			// matches only because GetPaperSizes listed them in the same order.
			PrintDialog p = new PrintDialog();
			PrintCapabilities pc = p.PrintQueue.GetPrintCapabilities(p.PrintTicket);
			i = PaperSize_ComboBox.SelectedIndex;
			pageprop.paperNm = paperFormats[i];
			paperH = pc.PageMediaSizeCapability[i].Height.GetValueOrDefault() ;
			paperW = pc.PageMediaSizeCapability[i].Width.GetValueOrDefault();
			// A new paper size re-centres the grid before the preview is redrawn.
			FillUpDownBoxes ();
			PopulatePagePreview();
		}

		/// <summary>
		/// Counts how many whole pitches fit on the paper. For example, 8.5 inches of width with a
		/// 2-inch pitch gives (int)4.25 = 4 columns.
		/// </summary>
		private void CountRowsAndColumnsNumber()
		{
			double ph, pw;
			ph = (paperH / 96.0 ) * util.CARD_DPI;
			pw = (paperW / 96.0 ) * util.CARD_DPI;
			nColumn = (int)(pw / pageprop.hpitch);
			nRow = (int)(ph / pageprop.vpitch);
		}
		
		/// <summary>
		/// Centres the card grid on the paper. It fits whole pitches, then splits the leftover
		/// evenly into the two margins, and redisplays all boxes in the current unit. For example,
		/// 8.5 inches with a 2-inch pitch leaves 0.5 inch, so the left margin is 0.25 inch.
		/// </summary>
		private void FillUpDownBoxes ()
		{
			double lmarg = 20;
			double tmarg = 20 ;
			double pw , hp, ph,vp ;
			pw = (paperW / 96.0 ) * util.CARD_DPI;
			hp = pageprop.hpitch;
			ph = (paperH / 96.0) * util.CARD_DPI;
			vp = pageprop.vpitch;
			nColumn = (int) (pw / hp);
			nRow = (int) (ph / vp);
			lmarg = (pw- (hp * nColumn))/ 2.0;
			tmarg = (ph- (vp * nRow))/ 2.0;
			pageprop.lmarg = (float) lmarg;
			pageprop.tmarg = (float) tmarg;
			switch (pageprop.units)
			{
				case util.Units.Inches:
					ChangeUnits(1.0f);
					break;
				case util.Units.Cms:
					ChangeUnits(2.54f);
					break;
				case util.Units.Milims:
					ChangeUnits(util.MM_IN_INCH);
					break;
			}
		} // end FillUpDownBoxes
		/// <summary>
		/// Inverse of ChangeUnits. It turns a box value in the current unit into card units. For
		/// example, 8.89 cm becomes 3.5 inches, then 3.5 × CARD_DPI. Any other unit value returns
		/// 0.
		/// </summary>
		private float ToPageUnits ( float data )
		{
			float tt = 0f;
			switch (pageprop.units)
			{
				case util.Units.Inches:
					tt = data * util.CARD_DPI;
					break;
				case util.Units.Cms:
					tt = data / 2.54f * util.CARD_DPI;
					break;
				case util.Units.Milims:
					tt = data / util.MM_IN_INCH * util.CARD_DPI;
					break;
			}
			
			return tt;
		} // ToPageUnits

		private void LeftMargin_UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// An empty box leaves the stored value as it was, but the preview is still redrawn.
			if ( LeftMargin_UpDown.Value != null )
				pageprop.lmarg =  ToPageUnits( (float) LeftMargin_UpDown.Value.Value );
			PopulatePagePreview();
		} // end LeftMargin_UpDown_ValueChanged

		private void TopMargin_UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if ( TopMargin_UpDown.Value != null )
				pageprop.tmarg = ToPageUnits ( (float) TopMargin_UpDown.Value.Value );
			PopulatePagePreview();
		}

		private void CardWidth_UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if ( CardWidth_UpDown.Value != null )
				pageprop.cardw =  ToPageUnits ((float) CardWidth_UpDown.Value.Value );
			PopulatePagePreview();
		}

		private void CardHeight_UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if ( CardHeight_UpDown.Value != null )
				pageprop.cardh =  ToPageUnits((float) CardHeight_UpDown.Value.Value );
			PopulatePagePreview();
		}

		private void HorizontalPitch_UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if ( HorizontalPitch_UpDown.Value != null )
				pageprop.hpitch =  ToPageUnits( (float) HorizontalPitch_UpDown.Value.Value );
			PopulatePagePreview();
		}

		private void VerticalPitch_UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if ( VerticalPitch_UpDown.Value != null )
				pageprop.vpitch =  ToPageUnits((float)  VerticalPitch_UpDown.Value.Value );
			PopulatePagePreview();
		}


		private void Cancel_Btn_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}
		/// <summary>
		/// Captures the card canvas again and builds nRow × nColumn images sized to the card in
		/// 1/96 inch. For example, a 2-inch card width gives 192. It then shows the splash dialog
		/// modally.
		/// </summary>
		private void Print_Btn_Click(object sender, RoutedEventArgs e)
		{
			double w = 0.0 ,h = 0.0 ;
			int N = nRow * nColumn;
			Image[] pg = new Image[N];
			RenderTargetBitmap bmpCopied = new RenderTargetBitmap ((int) wnd.BCCanvas.ActualWidth, (int) wnd.BCCanvas.ActualHeight, dpi, dpi,System.Windows.Media.PixelFormats.Pbgra32);

			bmpCopied.Render (wnd.BCCanvas);

			// A cleared box has no value and counts as 0.
			switch (pageprop.units )
			{
				case util.Units.Inches:
					double lmarg = LeftMargin_UpDown.Value.GetValueOrDefault() ;
					double tmarg =TopMargin_UpDown.Value.GetValueOrDefault() ;
					w = CardWidth_UpDown.Value.GetValueOrDefault() * 96.0;
					h = CardHeight_UpDown.Value.GetValueOrDefault() * 96.0;
					double hp = HorizontalPitch_UpDown.Value.GetValueOrDefault() ;
					double vp = VerticalPitch_UpDown.Value.GetValueOrDefault();
					break;
				case util.Units.Cms:
					double lmarg1 = LeftMargin_UpDown.Value.GetValueOrDefault() * 96.0 / 2.54f;
					double tmarg1 = TopMargin_UpDown.Value.GetValueOrDefault()  * 96.0 / 2.54f;
					w = CardWidth_UpDown.Value.GetValueOrDefault() * 96.0 / 2.54f;
					h = CardHeight_UpDown.Value.GetValueOrDefault() * 96.0 / 2.54f ;
					double hp1 = HorizontalPitch_UpDown.Value.GetValueOrDefault()  * 96.0 / 2.54f;
					double vp1 = VerticalPitch_UpDown.Value.GetValueOrDefault() *96.0 /2.54f;
					break;
				case util.Units.Milims:
					double lmarg2 =LeftMargin_UpDown.Value.GetValueOrDefault() * 96.0 / util.MM_IN_INCH ;
					double tmarg2 =TopMargin_UpDown.Value.GetValueOrDefault() * 96.0 / util.MM_IN_INCH;
					w = CardWidth_UpDown.Value.GetValueOrDefault() * 96.0 / util.MM_IN_INCH;
					h = CardHeight_UpDown.Value.GetValueOrDefault()  * 96.0 / util.MM_IN_INCH;
					double hp2 = HorizontalPitch_UpDown.Value.GetValueOrDefault() * 96.0 /util.MM_IN_INCH ;
					double vp2 = VerticalPitch_UpDown.Value.GetValueOrDefault() * 96.0/util.MM_IN_INCH;
					break;
			}
			
			for ( int i=0; i!=N; i++)
			{
				pg[i] = new Image();
				pg[i].Source = bmpCopied;
				pg[i].Width = w;
				pg[i].Height = h;
				pg[i].Stretch = Stretch.Fill;
			}
			SplashDlg sd = new SplashDlg();
			sd.ShowDialog();

		}
		/// <summary>
		/// Makes the chosen template current and selects the paper size whose name matches the
		/// template's. If several names match, the last one wins. If none match, the paper
		/// selection stays as it is.
		/// </summary>
		private void Predefined_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			int i = 0;
			pageprop = pList[Predefined_ComboBox.SelectedIndex];
			foreach ( string s in paperFormats )
			{
				if ( s == pageprop.paperNm )
					PaperSize_ComboBox.SelectedIndex = i;
				i++;
			}

			// Clearing every radio first means the matching one always changes to checked, so its
			// Checked handler runs even if it was already selected.
			Inches_Radio.IsChecked = false ;
			Cm_Radio.IsChecked = false;
			Mm_Radio.IsChecked = false;

			switch (pageprop.units)
			{
				case util.Units.Inches :
					Inches_Radio.IsChecked = true;
					break;
				case util.Units.Cms :
					Cm_Radio.IsChecked = true;
					break;
				case util.Units.Milims:
					Mm_Radio.IsChecked = true;
					break;
			}
		} // end Predefinded_ComboBox_Selectionchanged 
		private void Predefined_CheckBox_Checked(object sender, RoutedEventArgs e)
		{
			FillPredefinedList ();
		}

		/// <summary>
		/// Only the chosen file name is kept and joined to the template folder. The file lands
		/// where FillPredefinedList reads from, even if the user browsed elsewhere.
		/// </summary>
		private void SaveTempl_Click(object sender, RoutedEventArgs e)
		{
			// get directory
			string Application_Path;
			string fn;
            Application_Path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			Application_Path = Application_Path + "\\Juicy Business Cards 2.0\\";
			string dirpath = Application_Path + "abctmp\\";
			Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog ();
			sfd.InitialDirectory = dirpath;
			sfd.FileName = "";
			sfd.DefaultExt = ".ptm";
			sfd.Filter = "Print Template (.ptm)|*.ptm";
			if ( sfd.ShowDialog() == true )
			{
				// get paths and Save Properties
				fn = dirpath + sfd.SafeFileName ;
				pageprop.SaveToFile (fn);
			}
		}

		#endregion Event Handlers
		#endregion PrintPreviewDlg constructor and print
		/// <summary>
		/// Size of the selected paper in 1/96 inch, as reported by the print capabilities.
		/// </summary>
		double paperW, paperH ;
		/// <summary>
		/// Grid dimensions from the latest fit of pitches to the paper.
		/// </summary>
		int nRow, nColumn; 
		/// <summary>
		/// Bitmap resolution used for canvas captures. At 96, one pixel equals one layout unit.
		/// </summary>
		int dpi = 96;
		System.Windows.Shapes.Rectangle rct = new System.Windows.Shapes.Rectangle ();
		Image card = new Image();
		/// <summary>
		/// Pool of preview images. It caps how many copies PopulatePagePreview can place.
		/// </summary>
		Image[] page = new Image[100];
		List <string> sizes = new List<string> ();
		/// <summary>
		/// Current sheet settings in card units, plus the unit and paper name. It is replaced when
		/// a template is chosen.
		/// </summary>
		util.PAGEPROP pageprop = new util.PAGEPROP ();
		/// <summary>
		/// Main window whose BCCanvas is captured for the preview and for printing.
		/// </summary>
		MainWindow wnd = System.Windows.Application.Current.MainWindow as MainWindow;
		List <util.PAGEPROP> pList = new List<util.PAGEPROP>();
		List <string> pNamesList = new List <string>();
		List <string> paperFormats = new List <string>();
		
	}


}
