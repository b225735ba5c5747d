/*
 * Code-behind for the main editor window. It keeps one JBCCard (bizCard) as the window's
 * DataContext, holds an ImagePool that fills the BGTile background panel, and routes menu, button,
 * command and key events to that card. Most editing handlers come in pairs: the first event calls
 * BackupData on the object being edited, and the second passes the new value and the backed-up
 * B-prefixed value into bizCard.UnDo as one undo step. The new, template and close actions ask to
 * save first when UnDo.CanUndo is true, and go no further if the user cancels. bizCard is only
 * created in the Loaded handler, and the new-project actions replace it and set DataContext again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using PrivaTra.JBCCore;
using Microsoft.Win32;
using WinForms = System.Windows.Forms;

namespace PrivaTra
{
    public partial class MainWindow : Window
    {
        public const bool DEMO = true;

        /// <summary>
        /// Three filter pairs, each a label and its patterns: all images, jpeg only, png only. The
        /// dialogs set FilterIndex to 1, which is 1-based and so picks the first pair.
        /// </summary>
        private const string ImageFilter = "Image files (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png|jpeg files (*.jpg;*.jpeg)|*.jpg;*.jpeg|png files (*.png)|*.png";

        /// <summary>
        /// Created in the constructor and then handed to every JBCCard made later, so all cards
        /// share the background images read at startup.
        /// </summary>
        private ImagePool images;
        /// <summary>
        /// Null until the Loaded handler runs. Handlers that use it without a null check rely on
        /// Loaded having run before the user can act.
        /// </summary>
        internal JBCCard bizCard;
        /// <summary>
        /// Internal, so other code can fill it between construction and Loaded. The Loaded handler
        /// then applies its tmplName and hands the whole object to the card.
        /// </summary>
        internal JBCCard.UserInfo info = new JBCCard.UserInfo();

        public MainWindow()
        {
            // Set before InitializeComponent so that Application.Current.MainWindow already points
            // at this window while the XAML content loads.
            Application.Current.MainWindow = this;
            InitializeComponent();
            // The XAML attaches no event to these two panels. Attached here, after each panel's own
            // handler, they record the layout or background that the click has just chosen.
            Choose_Layout_Ribbon.PreviewMouseLeftButtonDown += Choose_Layout_Ribbon_PreviewMouseLeftButtonDown;
            BGTile.MouseLeftButtonDown += BGTile_MouseLeftButtonDown;
            // Fills the item lists of the text and frame combo boxes before the card exists. Their
            // bindings can then select from a ready list once DataContext is set.
            PopulateControls();
            images = new ImagePool();
            // Fills the background tile panel from the shared pool. The card made later receives
            // the same pool.
            images.ReadBGFile(BGTile);
            // The card is built here and not in the constructor, so BCCanvas has been through load
            // before JBCCard receives it.
            this.Loaded += (sender, e) =>
            {
                bizCard = new JBCCard(BCCanvas, images, false);
                if (!string.IsNullOrEmpty(info.tmplName))
                {
                    // A template is loaded before Info is assigned, so Info set from info replaces
                    // whatever the template held.
                    bizCard.Load(info.tmplName);
                }
                bizCard.Info = info;
                // DataContext is set last. All bindings then see a card that is fully loaded and
                // has its Info.
                this.DataContext = bizCard;
            };
        }

        private void PopulateControls()
        {
            FillAlignComboBox(Align_ComboBox);
            FillStyleComboBox(Style_ComboBox);
            FillFramePosComboBox(Position_ComboBox);
            PopulateFontSzList();
            PopulateFrameSzList();
        }

        /// <summary>
        /// Steps back exactly one entry of the card's undo history. Redo_Click below steps forward
        /// one.
        /// </summary>
        private void Undo_Click(object sender, RoutedEventArgs e)
        {
            bizCard.UnDo.Undo(1);
        }

        private void Redo_Click(object sender, RoutedEventArgs e)
        {
            bizCard.UnDo.Redo(1);
        }

        private void Forward_Btn_Click(object sender, RoutedEventArgs e)
        {
            // Moves BGTile to the next page of background tiles. This handler does no range check
            // on the page number.
            BGTile.CurrentDisplayPage += 1;
        }

        private void Backward_Btn_Click(object sender, RoutedEventArgs e)
        {
            BGTile.CurrentDisplayPage -= 1;
        }

        /// <summary>
        /// The loop stops before 192, so the list holds 4 through 191, which is 188 sizes.
        /// </summary>
        private void PopulateFontSzList()
        {
            List<int> sizes = new List<int>();
            for (int size = 4; size != 192; size++)
            {
                sizes.Add(size);
            }
            Size_ComboBox.ItemsSource = sizes;
        }

        /// <summary>
        /// Frame sizes 0 through 15, which is 16 entries. Zero is included.
        /// </summary>
        private void PopulateFrameSzList()
        {
            List<int> sizes = new List<int>();
            for (int size = 0; size != 16; size++)
            {
                sizes.Add(size);
            }
            FSize_ComboBox.ItemsSource = sizes;
        }

        /// <summary>
        /// Adds items directly instead of setting ItemsSource. The order is Left, Center, Right.
        /// </summary>
        private void FillAlignComboBox(ComboBox alList)
        {
            alList.Items.Add(TextAlignment.Left);
            alList.Items.Add(TextAlignment.Center);
            alList.Items.Add(TextAlignment.Right);
        }

        /// <summary>
        /// One entry for each FramePos value, in the order Enum.GetValues returns, which is by
        /// underlying value.
        /// </summary>
        private void FillFramePosComboBox(ComboBox alList)
        {
            alList.ItemsSource = Enum.GetValues(typeof(JBCCard.FramePos)).Cast<JBCCard.FramePos>();
        }

        private void FillStyleComboBox(ComboBox slList)
        {
            slList.ItemsSource = Enum.GetValues(typeof(JBCCard.TextStyle)).Cast<JBCCard.TextStyle>();
        }

        private void BGImport(object sender, RoutedEventArgs e)
        {
            // Called from the menu. It imports a background image and records the resulting
            // background selection change as one undo step.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = ImageFilter;
            dialog.FilterIndex = 1;
            if (dialog.ShowDialog() == true)
            {
                try
                {
                    // OpenFile throws when the file cannot be opened, and that lands in the catch
                    // below. The stream is closed at the end of the using block.
                    using (System.IO.Stream file = dialog.OpenFile())
                        if (file != null)
                        {
                            // The undo entry is recorded after ImportBG, so SelectedElement and
                            // PrevSelectedElement already reflect the imported background.
                            images.ImportBG(dialog.FileName, dialog.SafeFileName, BGTile, bizCard);
                            bizCard.UnDo.InsertInUnDoRedoForChangeBackground(BGTile.SelectedElement, BGTile.PrevSelectedElement, bizCard);
                        }
                }
                catch (Exception ex)
                {
                    WinForms.MessageBox.Show("Error: Could not read file from disk. Original error: " + ex);
                }
            }
        }

        private void PhotoImport_Btn_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = ImageFilter;
            dialog.FilterIndex = 1;
            if (dialog.ShowDialog() == true)
            {
                try
                {
                    // The stream is not read. Opening it only confirms the file can be opened
                    // before AddPhoto receives the full path and the short file name. An exception
                    // from either call shows the message with ex's full text.
                    using (System.IO.Stream file = dialog.OpenFile())
                        if (file != null)
                        {
                            bizCard.AddPhoto(dialog.FileName, dialog.SafeFileName);
                        }
                }
                catch (Exception ex)
                {
                    WinForms.MessageBox.Show(" Error: Could not read file from disk. Original error: " + ex);
                }
            }
        }

        /// <summary>
        /// The card decides what happens when there is no photo to delete.
        /// </summary>
        private void PhotoDelete_Btn_Click(object sender, RoutedEventArgs e)
        {
            bizCard.DeletePhoto();
        }

        private void LogoImport_Btn_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = ImageFilter;
            dialog.FilterIndex = 1;
            if (dialog.ShowDialog() == true)
            {
                try
                {
                    using (System.IO.Stream file = dialog.OpenFile())
                        if (file != null)
                        {
                            bizCard.AddLogo(dialog.FileName, dialog.SafeFileName);
                        }
                }
                catch (Exception ex)
                {
                    WinForms.MessageBox.Show(" Error: Could not read file from disk. Original error: " + ex);
                }
            }
        }

        private void LogoDelete_Btn_Click(object sender, RoutedEventArgs e)
        {
            bizCard.DeleteLogo();
        }

        /// <summary>
        /// Returns Yes, No or Cancel. Button1, which is Yes, is the default when Enter is pressed.
        /// </summary>
        private static WinForms.DialogResult AskSaveChanges()
        {
            return WinForms.MessageBox.Show("Save changes in current project?", "Save changes", WinForms.MessageBoxButtons.YesNoCancel, WinForms.MessageBoxIcon.Question, WinForms.MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// With no undo history there is nothing to save, so the application shuts down without
        /// asking.
        /// </summary>
        private void PrivaTra_Closing(object sender, CancelEventArgs e)
        {
            if (bizCard.UnDo.CanUndo)
            {
                WinForms.DialogResult result = AskSaveChanges();
                // A save dialog cancelled after Yes keeps the window open, like Cancel.
                if (result == WinForms.DialogResult.Yes)
                {
                    if (SaveProjectFile())
                        Application.Current.Shutdown();
                    else
                        e.Cancel = true;
                }
                // No shuts down without saving. Each of the three results is handled by its own
                // if.
                if (result == WinForms.DialogResult.No)
                {
                    Application.Current.Shutdown();
                }
                if (result == WinForms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// The selected file name is not passed on. After the save dialog is confirmed, only
        /// SplashDlg is shown, modally.
        /// </summary>
        private void Menu_Export_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = "Image";
            dialog.DefaultExt = ".jpeg";
            dialog.Filter = "JPEG Image (.jpeg)|*.jpeg|Bitmap Image (.bmp)|*.bmp|Gif Image (.gif)|*.gif|Png Image (.png)|*.png|Tiff Image (.tiff)|*.tiff";
            if (dialog.ShowDialog() == true)
            {
                SplashDlg splash = new SplashDlg();
                splash.ShowDialog();
            }
        }

        /// <summary>
        /// Both BG_Opt_Btn and the BackgroundOptions menu item call this. Setting Owner keeps the
        /// dialog with the main window, and ShowDialog blocks until it closes.
        /// </summary>
        private void BG_Opt_Btn_Click(object sender, RoutedEventArgs e)
        {
            BGOptDlg dialog = new BGOptDlg();
            dialog.Owner = this;
            dialog.ShowDialog();
        }

        private void TextColors_Click(object sender, RoutedEventArgs e)
        {
            TextColorsDlg dialog = new TextColorsDlg();
            dialog.Owner = this;
            dialog.ShowDialog();
        }

        private void FrameColors_Click(object sender, RoutedEventArgs e)
        {
            FrameColorsDlg dialog = new FrameColorsDlg();
            dialog.Owner = this;
            dialog.ShowDialog();
        }

        private void TextOptions_Click(object sender, RoutedEventArgs e)
        {
            TextOptionsDlg dialog = new TextOptionsDlg();
            dialog.Owner = this;
            dialog.ShowDialog();
        }

        private void NewTemplate_Click(object sender, RoutedEventArgs e)
        {
            // Yes saves and then continues, No continues without saving, and Cancel, or a
            // cancelled save, leaves the card untouched.
            if (bizCard.UnDo.CanUndo)
            {
                WinForms.DialogResult result = AskSaveChanges();
                if (result == WinForms.DialogResult.Yes)
                {
                    if (!SaveProjectFile())
                        return;
                }
                if (result == WinForms.DialogResult.Cancel)
                {
                    return;
                }
            }
            // The template library runs only after the save prompt has been passed. If it closes
            // without DialogResult true, the card is left unchanged even when the user chose No.
            TemplateLibDlg library = new TemplateLibDlg();
            library.ShowDialog();
            if (library.DialogResult == true)
            {
                // Same order as in the Loaded handler: load the named template, then assign the
                // library's Info.
                if (!string.IsNullOrEmpty(library.info.tmplName))
                {
                    bizCard.Load(library.info.tmplName);
                }
                bizCard.Info = library.info;
            }
        }

        private void NewBlankProject_Click(object sender, RoutedEventArgs e)
        {
            if (bizCard.UnDo.CanUndo)
            {
                WinForms.DialogResult result = AskSaveChanges();
                if (result == WinForms.DialogResult.Yes)
                {
                    if (!SaveProjectFile())
                        return;
                }
                if (result == WinForms.DialogResult.Cancel)
                {
                    return;
                }
            }
            // The old card is cleared before the new one is made on the same canvas and pool.
            // DataContext is then reassigned so the bindings follow the new card. This path passes
            // true as the third argument; NewProjectCommand_Executed passes false.
            bizCard.Clear();
            bizCard = new JBCCard(BCCanvas, images, true);
            this.DataContext = bizCard;
        }

        /// <summary>
        /// Returns false when the save dialog is cancelled, so callers can stop.
        /// </summary>
        public bool SaveProjectFile()
        {
            // Suggests BCProject.jbc. The filter allows only .jbc files.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = "BCProject";
            dialog.DefaultExt = ".jbc";
            dialog.Filter = "JBC Project (.jbc)|*.jbc";
            if (dialog.ShowDialog() == true)
            {
                // If Save throws, the exception reaches the caller and true is never returned.
                bizCard.Save(dialog.FileName);
                return true;
            }
            return false;
        }

        private void SaveTemplate_Click(object sender, RoutedEventArgs e)
        {
            // Fixed folder under the user's local application data where templates are written.
            string templateDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Juicy Business Cards 2.0\\tmpl\\";
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = templateDir;
            dialog.FileName = "Template1";
            dialog.DefaultExt = ".jbt";
            dialog.Filter = "JBC Template (.jbt)|*.jbt";
            if (dialog.ShowDialog() == true)
            {
                // Only the file name the user chose is kept. The file is always written under
                // templateDir, whatever folder the user browsed to.
                string path = templateDir + dialog.SafeFileName;
                bizCard.Save(path);
                // Replace changes every ".jbt" in the path. For example, ...\tmpl\Card.jbt becomes
                // ...\tmpl\Card.jbp, a second file written from BCCanvas.
                path = path.Replace(".jbt", ".jbp");
                util.SaveCanvasAsTemplate(BCCanvas, 96, path);
            }
        }

        private void Menu_Print_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// The Home button and the PrivaTraHome menu item both call this. Process.Start hands the
        /// web address to the shell.
        /// </summary>
        private void GoHomeBtn_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.bizcard-studio.example");
        }

        private void PrivaTraAgreement_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.bizcard-studio.example/license-agreement.html");
        }

        private void PrivaTraHelp_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.bizcard-studio.example/software.html");
        }

        private void PrivaTraDownload_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.bizcard-studio.example/download.html");
        }

        private void AboutPrivaTra_Click(object sender, RoutedEventArgs e)
        {
            AboutDlg dialog = new AboutDlg();
            dialog.Owner = this;
            dialog.ShowDialog();
        }

        private void PrivaTra_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The tile grid is sized from BGTile's actual size, one cell per 90 units. The int
            // cast truncates. For example, 400 by 200 gives 4 columns (400/90 = 4.44) and 2 rows
            // (200/90 = 2.22). A dimension under 90 gives 0.
            double tileSize = 90d;
            double width = BGTile.ActualWidth;
            double height = BGTile.ActualHeight;
            BGTile.Columns = (int)(width / tileSize);
            BGTile.Rows = (int)(height / tileSize);
        }

        private void Choose_Layout_Ribbon_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Takes a copy of each text field's current and stored text, N_FIELDS of each. The
            // undo entry can then restore them along with the previous layout.
            string[] texts = new string[JBCCard.N_FIELDS];
            string[] storedTexts = new string[JBCCard.N_FIELDS];
            for (int index = 0; index != JBCCard.N_FIELDS; index++)
            {
                texts[index] = bizCard.text[index].Text;
                storedTexts[index] = bizCard.text[index].StoredText;
            }
            bizCard.UnDo.InsertInUnDoRedoForChangeLayout(bizCard.CurTextLayout, bizCard.PrevTextLayout, texts, storedTexts, bizCard);
        }

        private void BGTile_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records the tile selection pair from BGTile as a background change.
            bizCard.UnDo.InsertInUnDoRedoForChangeBackground(BGTile.SelectedElement, BGTile.PrevSelectedElement, bizCard);
        }

        /// <summary>
        /// Saves the background's hue, saturation and lightness before a drag on one of the three
        /// sliders starts. The matching button-up handler pairs Bg.Hue with this backup as BHue.
        /// </summary>
        private void picker_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bizCard.Bg.BackupData();
        }

        /// <summary>
        /// One undo step covers the whole drag, from button down to button up, not each value the
        /// slider passed through.
        /// </summary>
        private void picker_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeHue(bizCard.Bg.Hue, bizCard.Bg.BHue, bizCard);
        }

        private void spicker_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bizCard.Bg.BackupData();
        }

        private void spicker_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeSat(bizCard.Bg.Sat, bizCard.Bg.BSat, bizCard);
        }

        private void lpicker_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bizCard.Bg.BackupData();
        }

        private void lpicker_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeL(bizCard.Bg.L, bizCard.Bg.BL, bizCard);
        }

        private void FColor_ColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            // Frame handlers use the same split as the background sliders. The change event calls
            // BackupData on CurFrame. SourceUpdated, raised when a binding writes the control's
            // value into the card, records the new value against its backup.
            bizCard.CurFrame.BackupData();
        }

        private void FColor_ColorPicker_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeFrameColor(bizCard.CurFrame.Clr, bizCard.CurFrame.BClr, bizCard);
        }

        private void FSize_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bizCard.CurFrame.BackupData();
        }

        private void FSize_ComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeFrameSz(bizCard.CurFrame.Sz, bizCard.CurFrame.BSz, bizCard);
        }

        private void Position_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bizCard.CurFrame.BackupData();
        }

        private void Position_ComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeFramePos(bizCard.CurFrame.Pos, bizCard.CurFrame.BPos, bizCard);
        }

        private void TextPosX_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // Editing the text X or Y position by hand sets the card's CurTextLayout to 10. No
            // undo entry is recorded here.
            bizCard.CurTextLayout = 10;
        }

        private void TextPosY_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            bizCard.CurTextLayout = 10;
        }

        private void Align_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Text-block handlers follow the same split as the frame handlers, but back up and
            // record CurTextBlock.
            bizCard.CurTextBlock.BackupData();
        }

        private void Align_ComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeTextBlockAlign(bizCard.CurTextBlock.TextAlignment, bizCard.CurTextBlock.BTextAlignment, bizCard);
        }

        private void Color_ColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            bizCard.CurTextBlock.BackupData();
        }

        private void Color_ColorPicker_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeTextBlockColor(bizCard.CurTextBlock.Clr, bizCard.CurTextBlock.BClr, bizCard);
        }

        private void Font_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bizCard.CurTextBlock.BackupData();
        }

        private void Font_ComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeTextBlockFont(bizCard.CurTextBlock.FntName, bizCard.CurTextBlock.BFntName, bizCard);
        }

        private void Size_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bizCard.CurTextBlock.BackupData();
        }

        private void Size_ComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeTextBlockSize(bizCard.CurTextBlock.FntSz, bizCard.CurTextBlock.BFntSz, bizCard);
        }

        private void Style_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bizCard.CurTextBlock.BackupData();
        }

        private void Style_ComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeTextBlockStyle(bizCard.CurTextBlock.FntStyle, bizCard.CurTextBlock.BFntStyle, bizCard);
        }

        private void TextAngle_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            bizCard.CurTextBlock.BackupData();
        }

        private void TextAngle_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeTextBlockAngle(bizCard.CurTextBlock.Angle, bizCard.CurTextBlock.BAngle, bizCard);
        }

        private void Photo_Slider_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Unlike the text and frame handlers, the picture handlers check for a card and a
            // photo. With no photo loaded, nothing is backed up and nothing is recorded.
            if (bizCard != null && bizCard.Photo != null)
            {
                bizCard.Photo.BackupData();
            }
        }

        private void Photo_Slider_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (bizCard != null && bizCard.Photo != null)
            {
                // The four trim sliders share these two handlers. Each release therefore records
                // all four current trims against all four backups as one step, with the photo
                // itself as the target instead of the card.
                bizCard.UnDo.InsertInUnDoRedoForChangePictureTrim(bizCard.Photo.TrimLeft, bizCard.Photo.TrimRight, bizCard.Photo.TrimTop, bizCard.Photo.TrimBottom, bizCard.Photo.BTrimLeft, bizCard.Photo.BTrimRight, bizCard.Photo.BTrimTop, bizCard.Photo.BTrimBottom, bizCard.Photo);
            }
        }

        private void PhotoRotate_DoubleUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (bizCard != null && bizCard.Photo != null)
            {
                bizCard.Photo.BackupData();
            }
        }

        private void PhotoRotate_DoubleUpDown_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (bizCard != null && bizCard.Photo != null)
            {
                // Photo and logo share the picture angle and scale recorders. The last argument
                // selects which picture the undo entry belongs to.
                bizCard.UnDo.InsertInUnDoRedoForChangePictureAngle(bizCard.Photo.Angle, bizCard.Photo.BAngle, bizCard.Photo);
            }
        }

        private void PhotoScale_Slider_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (bizCard != null && bizCard.Photo != null)
            {
                bizCard.Photo.BackupData();
            }
        }

        private void PhotoScale_Slider_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (bizCard != null && bizCard.Photo != null)
            {
                bizCard.UnDo.InsertInUnDoRedoForChangePictureScale(bizCard.Photo.Scale, bizCard.Photo.BScale, bizCard.Photo);
            }
        }

        /// <summary>
        /// Same guard as for the photo, here with Logo. A card without a logo does nothing.
        /// </summary>
        private void LogoScale_Slider_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (bizCard != null && bizCard.Logo != null)
            {
                bizCard.Logo.BackupData();
            }
        }

        private void LogoScale_Slider_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (bizCard != null && bizCard.Logo != null)
            {
                bizCard.UnDo.InsertInUnDoRedoForChangePictureScale(bizCard.Logo.Scale, bizCard.Logo.BScale, bizCard.Logo);
            }
        }

        private void LogoRotate_DoubleUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (bizCard != null && bizCard.Logo != null)
            {
                bizCard.Logo.BackupData();
            }
        }

        private void LogoRotate_DoubleUpDown_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (bizCard != null && bizCard.Logo != null)
            {
                bizCard.UnDo.InsertInUnDoRedoForChangePictureAngle(bizCard.Logo.Angle, bizCard.Logo.BAngle, bizCard.Logo);
            }
        }

        /// <summary>
        /// Backs up the current text block when TextChanged fires. Text_TextBox_SourceUpdated then
        /// records Text against BText.
        /// </summary>
        private void Text_TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            bizCard.CurTextBlock.BackupData();
        }

        private void Text_TextBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            bizCard.UnDo.InsertInUnDoRedoForChangeTextBlockText(bizCard.CurTextBlock.Text, bizCard.CurTextBlock.BText, bizCard);
        }

        /// <summary>
        /// Command handler for the undo binding. It steps back one entry, the same as Undo_Click.
        /// </summary>
        private void UndoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            bizCard.UnDo.Undo(1);
        }

        private void RedoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            bizCard.UnDo.Redo(1);
        }

        private void NewProjectCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (bizCard.UnDo.CanUndo)
            {
                WinForms.DialogResult result = AskSaveChanges();
                if (result == WinForms.DialogResult.Yes)
                {
                    if (!SaveProjectFile())
                        return;
                }
                if (result == WinForms.DialogResult.Cancel)
                {
                    return;
                }
            }
            // Same prompt and replacement as NewBlankProject_Click, except that JBCCard's third
            // argument here is false.
            bizCard.Clear();
            bizCard = new JBCCard(BCCanvas, images, false);
            this.DataContext = bizCard;
        }

        private void OpenProjectCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = ".jbc";
            dialog.Filter = "JBC Project (.jbc)|*.jbc";
            if (dialog.ShowDialog() == true)
            {
                // Loads into the existing card object, so DataContext and the bindings stay as
                // they are.
                bizCard.Load(dialog.FileName);
            }
        }

        private void SaveProjectCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The boolean result is ignored, because a cancelled save needs no further action
            // here.
            SaveProjectFile();
        }

        private void PrintCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            PrintPreviewDlg dialog = new PrintPreviewDlg();
            dialog.Owner = this;
            dialog.ShowDialog();
        }

        private void PrivaTra_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handles shortcuts in the preview phase, before the focused control sees the key.
            // Setting e.Handled stops the key from reaching, for example, the text box's own
            // Ctrl+Z.
            foreach (InputBinding binding in this.InputBindings)
            {
                KeyGesture gesture = binding.Gesture as KeyGesture;
                // Modifiers must match exactly. A Ctrl+Z gesture fires for Ctrl+Z but not for
                // Ctrl+Shift+Z.
                if (gesture != null && gesture.Key == e.Key && gesture.Modifiers == Keyboard.Modifiers && binding.Command != null)
                {
                    // Runs with 0 as the command parameter. The loop does not stop at the first
                    // match, so every matching binding runs.
                    binding.Command.Execute(0);
                    e.Handled = true;
                }
            }

            // Also checks the gestures declared on each RoutedCommand the window handles. A key
            // matched in both loops runs both times.
            foreach (CommandBinding binding in this.CommandBindings)
            {
                RoutedCommand command = binding.Command as RoutedCommand;
                if (command != null)
                {
                    foreach (InputGesture inputGesture in command.InputGestures)
                    {
                        KeyGesture gesture = inputGesture as KeyGesture;
                        if (gesture != null && gesture.Key == e.Key && gesture.Modifiers == Keyboard.Modifiers)
                        {
                            // Passing this as the target routes the command through the window's
                            // CommandBindings to the Executed handlers wired in the XAML.
                            command.Execute(0, this);
                            e.Handled = true;
                        }
                    }
                }
            }
        }
    }
}
