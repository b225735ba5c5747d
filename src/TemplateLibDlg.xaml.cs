/*
 * Reads every .jbp file in a template folder under the user's local application data into
 * fixed-size preview images, then lays them out six to a page on a canvas in two columns. The user
 * can page through the previews and click one to select it. LoadTemplatePics must run before
 * PlaceTemplatePics, since placement reads the arrays that loading fills. nPage, selTempl and tick
 * are shared state that every redraw reads. Continue copies non-blank text boxes into info and
 * turns the chosen preview's path into a .jbt name, while DialogResult reports Continue as true
 * and Escape as false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using PrivaTra.JBCCore;

namespace PrivaTra
{
    /// <summary>
    /// Interaction logic for TemplateLibDlg.xaml
    /// </summary>
    public partial class TemplateLibDlg : Window
    {
        /// <summary>
        /// Parallel to fNames: index n in both arrays refers to the same file, and selTempl indexes
        /// into both.
        /// </summary>
        private Image[] tmplImgs;
        private string[] fNames;
        /// <summary>
        /// Size of every preview, which is also the step between grid cells in PlaceTemplatePics.
        /// </summary>
        private double szX = 258, szY = 150;
        private int nPages;
        private int nPage = 0;
        private int bgOnPage = 6;
        private Image tick;
        private int selTempl = -1; // -1 для пустого шаблона
        public TemplateLibDlg()
        {
            // Change Window Position
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            LoadTemplatePics();
            /* Пора инициализировать и показать шаблоны! */
            InitializeComponent();

            tick = new Image();
            try
            {
                tick.Source = new BitmapImage(new Uri("pack://application:,,,/resources/tick4.png"));
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Error:" + exc);
            }
            // Runs after InitializeComponent because it uses TmplCanvas; if the tick picture
            // failed to load, the tick is still placed but has no source.
            PlaceTemplatePics();

            /* Ну и сортанём кнопки */
            Prev_Page_Btn.IsEnabled = false;
        }

        /// <summary>
        /// Filled on Continue; a field whose text box is blank keeps whatever value info already
        /// held.
        /// </summary>
        internal JBCCard.UserInfo info = new JBCCard.UserInfo();

        private void LoadTemplatePics()
        {
            int n = 0;
            int nFiles = 0;
            string FileDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Juicy Business Cards 2.0\\tmpl\\";
            DirectoryInfo dir = new DirectoryInfo(FileDirectory);

            try
            {
                nFiles = dir.GetFiles("*.jbp").Length;

                tmplImgs = new Image[nFiles];
                fNames = new string[nFiles];

                foreach(FileInfo fi in dir.GetFiles("*.jbp"))
                {
                    // The file is read fully into memory and closed before the bitmap decodes from
                    // the stream.
                    MemoryStream img = Img2MemStream(fi.FullName);

                    tmplImgs[n] = new Image();
                    fNames[n] = fi.FullName;
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.StreamSource = img;
                    bitmap.EndInit();
                    tmplImgs[n].Source = bitmap;
                    // Fill with fixed Width and Height scales each preview to 258 by 150 whatever
                    // its aspect ratio.
                    tmplImgs[n].Stretch = Stretch.Fill;
                    tmplImgs[n].Height = szY;
                    tmplImgs[n].Width = szX;
                    n++;
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Error:" + exc);
            }
            // A file that fails stops the loading; only the n previews read before it are kept. A
            // missing folder leaves the arrays null, and Resize makes them empty.
            Array.Resize(ref tmplImgs, n);
            Array.Resize(ref fNames, n);
        }

        private void PlaceTemplatePics()
        {
            double col = 15, row = 0, rowX = 30;
            /* Подчистим хаос */
            TmplCanvas.Children.Clear();

            // For example, 13 previews give 13/6 ≈ 2.17, rounded up to 3 pages.
            nPages = (int)Math.Ceiling((double)tmplImgs.Length / bgOnPage);

            // Page 1 covers indices 6 to 11; the check below ends the loop early on a short last
            // page.
            for (int i = nPage * bgOnPage; i != (nPage + 1) * bgOnPage; i++)
            {
                if (i >= tmplImgs.Length)
                    return;

                Canvas.SetLeft(tmplImgs[i], col);
                Canvas.SetTop(tmplImgs[i], row + 15);
                TmplCanvas.Children.Add(tmplImgs[i]);

                // The tick goes 60 left of the right edge and 40 above the bottom of the selected
                // preview, and only on the page that holds it; ZIndex keeps it above the image.
                if (i == selTempl)
                {
                    Canvas.SetLeft(tick, col + tmplImgs[i].Width - 60);
                    Canvas.SetTop(tick, row + tmplImgs[i].Height - 40);
                    TmplCanvas.Children.Add(tick);
                    Panel.SetZIndex(tick, 1);
                }

                // A page always starts on an even index, so i=6 goes at column 15, i=7 at
                // 15+258+30=303, and i=8 wraps to a new row 150+30=180 lower.
                if (i % 2 == 0)
                    col += szX + rowX;
                else
                {
                    col = 15;
                    row += szY + rowX;
                }
            }
        }

        private void Next_Page_Btn_Click(object sender, RoutedEventArgs e)
        {
            nPage += 1;

            if (!Prev_Page_Btn.IsEnabled)
                Prev_Page_Btn.IsEnabled = true;
            // With 13 previews the bound is 13/6−1 ≈ 1.17, so Next turns off on page 2; with 12
            // the bound is 1.0, so it turns off on page 1.
            if (nPage >= (float)tmplImgs.Length / bgOnPage - 1)
                Next_Page_Btn.IsEnabled = false;
            PlaceTemplatePics();
        }

        private void Prev_Page_Btn_Click(object sender, RoutedEventArgs e)
        {
            nPage -= 1;

            if (!Next_Page_Btn.IsEnabled)
                Next_Page_Btn.IsEnabled = true;
            // Prev turns off again once the first page is reached.
            if (nPage == 0)
                Prev_Page_Btn.IsEnabled = false;

            PlaceTemplatePics();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image img = e.OriginalSource as Image;

            // A click on anything that is not a preview, including the tick, leaves selTempl
            // unchanged, though the page is still redrawn.
            for (int n = 0; n != tmplImgs.Length; n++)
            {
                if (img == tmplImgs[n])
                {
                    selTempl = n;
                    break;
                }
            }

            PlaceTemplatePics();
        }

        private void Continue_Btn_Click(object sender, RoutedEventArgs e)
        {
            if (cName_TextBox.Text != String.Empty) info.cName = cName_TextBox.Text;
            if (name_TextBox.Text != String.Empty) info.name = name_TextBox.Text;
            if (title_TextBox.Text != String.Empty) info.title = title_TextBox.Text;
            if (addr1_TextBox.Text != String.Empty) info.addr1 = addr1_TextBox.Text;
            if (addr2_TextBox.Text != String.Empty) info.addr2 = addr2_TextBox.Text;
            if (city_TextBox.Text != String.Empty) info.city = city_TextBox.Text;
            if (zip_TextBox.Text != String.Empty) info.zip = zip_TextBox.Text;
            if (email_TextBox.Text != String.Empty) info.email = email_TextBox.Text;
            if (site_TextBox.Text != String.Empty) info.site = site_TextBox.Text;
            if (phone1_TextBox.Text != String.Empty) info.phone1 = phone1_TextBox.Text;
            if (phone2_TextBox.Text != String.Empty) info.phone2 = phone2_TextBox.Text;
            if (this.selTempl != -1)
            {
                // Swaps the .jbp text in the full path for .jbt, naming the template that pairs
                // with the chosen preview.
                info.tmplName = this.fNames[this.selTempl].Replace(".jbp", ".jbt");
            }
            // If any field is blank the user is asked; Yes keeps the dialog open, but the values
            // copied above stay in info, while No goes on and closes.
            if ((cName_TextBox.Text == String.Empty) || (name_TextBox.Text == String.Empty) || (title_TextBox.Text == String.Empty) ||
                (addr1_TextBox.Text == String.Empty) || (addr2_TextBox.Text == String.Empty) || (city_TextBox.Text == String.Empty) || (zip_TextBox.Text == String.Empty) ||
                (email_TextBox.Text == String.Empty) || (site_TextBox.Text == String.Empty) || (phone1_TextBox.Text == String.Empty) || (phone2_TextBox.Text == String.Empty))
                if (System.Windows.Forms.MessageBox.Show("Would you like to fill the required fields now?(recommended)", "Personal information",
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    return;



            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Escape closes with DialogResult false; info may already hold values from an earlier
        /// Continue that the user answered Yes to.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.DialogResult = false;
                this.Close();
            }
        }

        /// <summary>
        /// SetLength sizes the stream's own buffer to the file length and Read fills that buffer
        /// directly, leaving the position at 0 so the bitmap reads from the start.
        /// </summary>
        private MemoryStream Img2MemStream(string filePath)
        {
            MemoryStream retStream = new MemoryStream();

            using (FileStream fs = File.OpenRead(filePath))
            {
                retStream.SetLength(fs.Length);

                fs.Read(retStream.GetBuffer(), 0, (int)fs.Length);
            }

            return retStream;
        }
    }
}
