/*
 * A dialog that sets the font name, style, size, colour and angle of all the card's text fields at
 * once, and previews each change live on the main window's card. The constructor snapshots each
 * text block with BackupData and SaveState and copies its bParam into par and prevPar, then fills
 * the controls from the block that was current when the dialog opened. Each control handler walks
 * every field and writes the new value both to the block and to par. OK records par against
 * prevPar as one undo step, while a false result restores each block's saved state when the window
 * closes.
 */
using System;
using PrivaTra.JBCCore;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PrivaTra
{
    /// <summary>
    /// Interaction logic for TextOptionsDlg.xaml
    /// </summary>
    public partial class TextOptionsDlg : Window
    {
        private MainWindow wnd = Application.Current.MainWindow as MainWindow;
        /// <summary>
        /// Per-field parameters as edited here, where index i matches SelectTextBlock(i).
        /// </summary>
        private JBCTextBlock.Params[] par = new JBCTextBlock.Params[JBCCard.N_FIELDS];
        /// <summary>
        /// The block that was current on opening; SelectTextBlock moves the card's current block,
        /// so this one is put back after the constructor's loop and again on close.
        /// </summary>
        private JBCTextBlock cur;
        private JBCTextBlock.Params[] prevPar = new JBCTextBlock.Params[JBCCard.N_FIELDS];

        /// <summary>
        /// True while the constructor fills the controls, whose change events would otherwise write
        /// those initial values back to every field.
        /// </summary>
        private bool load = true;

        public TextOptionsDlg()
        {
            cur = wnd.bizCard.CurTextBlock;
            // save the current state of the text
            for (int i = 0; i != JBCCard.N_FIELDS; i++)
            {
                wnd.bizCard.SelectTextBlock(i);
                wnd.bizCard.CurTextBlock.BackupData();
                wnd.bizCard.CurTextBlock.SaveState();                
                prevPar[i] = par[i] =  wnd.bizCard.CurTextBlock.bParam;
            }
            //Create combo box lists
            InitializeComponent();
            PopulateFontSzList();
            FillStyleComboBox(Style_ComboBox);

            // Puts back the original block so the controls below show its values, not those of the
            // last field the loop selected.
            wnd.bizCard.CurTextBlock = cur;

            // Get config settings and initialize parameters

            listFonts.Text = wnd.bizCard.CurTextBlock.FntName;
            Style_ComboBox.Text = wnd.bizCard.CurTextBlock.FntStyle.ToString();
            Sz_ComboBox.Text = wnd.bizCard.CurTextBlock.FntSz.ToString();
            Color_ColorPicker.SelectedColor = wnd.bizCard.CurTextBlock.Clr;
            Angle_Slider.Value = wnd.bizCard.CurTextBlock.Angle;
            load = false;
        }

        // fill font size lists
        private void PopulateFontSzList()
        {
            List<int> sizes = new List<int>();
            // Sizes 4 to 191 inclusive, because the loop stops before 192.
            for (int i = 4; i != 192; i++)
                sizes.Add(i);
            Sz_ComboBox.ItemsSource = sizes;
        }

        // fill the style list box
        private void FillStyleComboBox(ComboBox slList)
        {
            slList.ItemsSource = Enum.GetValues(typeof(JBCCard.TextStyle)).Cast<JBCCard.TextStyle>();  
        }

        private void Style_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (load)
                return;
            for (int i = 0; i != JBCCard.N_FIELDS; i++)
            {
                wnd.bizCard.SelectTextBlock(i);
                par[i].FntStyle = wnd.bizCard.CurTextBlock.FntStyle = (JBCCard.TextStyle)Style_ComboBox.SelectedItem;
            }
        }

        private void Sz_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            if (load)
                return;

            // Null when the typed text matches no listed size, and then no field changes.
            if (Sz_ComboBox.SelectedItem == null)
                return;
            for (int i = 0; i != JBCCard.N_FIELDS; i++)
            {
                wnd.bizCard.SelectTextBlock(i);
                par[i].FntSz = wnd.bizCard.CurTextBlock.FntSz = (int)(Sz_ComboBox.SelectedItem);
            }
        }

        private void listFonts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (load)
                return;
            if (listFonts.SelectedValue == null)
                return;
            for (int i = 0; i != JBCCard.N_FIELDS; i++)
            {
                wnd.bizCard.SelectTextBlock(i);
                par[i].FntName = wnd.bizCard.CurTextBlock.FntName =  listFonts.SelectedValue.ToString();
            }
        }

        private void Color_ColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color> e)
        {

            if (load)
                return;
            for (int i = 0; i != JBCCard.N_FIELDS; i++)
            {
                wnd.bizCard.SelectTextBlock(i);
                par[i].Clr = wnd.bizCard.CurTextBlock.Clr = Color_ColorPicker.SelectedColor;
            }
        }

        private void Angle_Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (load)
                return;
            for (int i = 0; i != JBCCard.N_FIELDS; i++)
            {
                wnd.bizCard.SelectTextBlock(i);
                // The cast truncates, so a slider value of 12.7 is stored as 12 on every field.
                par[i].Angle = wnd.bizCard.CurTextBlock.Angle = (int)Angle_Slider.Value;
            }
        }

        private void OK_Btn_Click(object sender, RoutedEventArgs e)
        {
            // save the values of new state (for undo/redo)
            wnd.bizCard.UnDo.InsertInUnDoRedoForChangeTextOptionsDlg(par, prevPar, wnd.bizCard);
            
            DialogResult = true;
        }

        private void Cancel_Btn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Only a false result undoes the live preview; after OK the fields keep the new values
            // that the undo step has already recorded.
            if (DialogResult == false )
            {
                // restore the values saved before load.
                for (int i = 0; i != JBCCard.N_FIELDS; i++)
                {
                    wnd.bizCard.SelectTextBlock(i);
                    wnd.bizCard.CurTextBlock.RestoreState();
                }
            }
            // Runs for either result, leaving the card with the same current block it had before
            // the dialog opened.
            wnd.bizCard.CurTextBlock = cur;

        }
    }
}
