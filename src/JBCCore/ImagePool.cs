/*
 * Loads background images into a tile panel and lets the user add more. ReadBGFile first reads the
 * bundled images from a packed file in the local application data folder, then the user's own
 * images from a custom folder. Each image becomes a BgImage that pairs a thumbnail with a large
 * view and a name. Those entries go into the shared bgImages list, and their large images are
 * added to the panel. ImportBG copies a chosen file into the custom folder under a name no other
 * file there uses, builds the same pair, appends it to the list and panel, and selects it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using PrivaTra.Properties;
using System.Windows.Media.Imaging;
using System.Windows.Ink;
using PrivaTra.JBCCore;
using System.Windows.Media.Effects;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using Window = System.Windows.Window;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;
using System.Windows.Markup;
using System.Windows.Shapes;
using Path = System.IO.Path;

namespace PrivaTra.JBCCore
{
    internal class ImagePool : DependencyObject, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler into no local before invoking, so the null check and the call each
        /// read the event field separately.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        /// <summary>
        /// Holds one background: a thumbnail Image, a large Image and the name used to tell entries
        /// apart.
        /// </summary>
        public class BgImage
        {
            internal Image smImage;
            internal Image bigImage;
            internal string imageNm;

            /// <summary>
            /// Starts with empty Image controls so the loaders can fill in their Source and Stretch
            /// afterwards.
            /// </summary>
            public BgImage()
            {
                smImage = new Image();
                bigImage = new Image();
                imageNm = String.Empty;
            }

            public BgImage(Image smImage, Image bigImage, string imageNm)
            {
                this.smImage = smImage;
                this.bigImage = bigImage;
                this.imageNm = imageNm;
            }
        }
        /// <summary>
        /// Shared by both loaders. Bundled entries come first and custom ones follow, in the order
        /// they were added.
        /// </summary>
        internal List<BgImage> bgImages;

        public ImagePool()
        {
            bgImages = new List<BgImage>();
        }

        public void ReadBGFile(TilePanel bgTile)
        {
            long bgByteCount = 0;
            int i = 0;
            int cnt = 0;
            byte[] bgFile;
            // The base folder under LocalApplicationData holds the packed file fl2.tmp and the
            // custombg subfolder.
            string str = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Juicy Business Cards 2.0\\";
            DirectoryInfo dirBg = new DirectoryInfo(str + "custombg\\");
            
            try
            {
                // If fl2.tmp is missing, the IOException skips the custom folder as well, because
                // everything loads inside this one try block.
                using (BinaryReader br = new BinaryReader(File.Open(str + "fl2.tmp", FileMode.Open, FileAccess.Read)))
                {
                    // The packed file is laid out as a record count, then per record a byte
                    // length, a name and that many bytes.
                    cnt = br.ReadInt32();
                    for (i = 0; i < cnt; i++)
                    {
                        bgByteCount = br.ReadInt64();
                        bgImages.Add(new BgImage());
                        bgImages[i].imageNm = br.ReadString();
                        // Bundled names drop ".jpeg", so "blue.jpeg" is stored as "blue".
                        bgImages[i].imageNm = bgImages[i].imageNm.Replace(".jpeg", String.Empty);

                        bgFile = new byte[bgByteCount];

                        for (Int64 j = 0; j != bgByteCount; j++)
                        {
                            // Each stored byte is reduced by 2 before JPEG decoding, wrapping in
                            // the unchecked cast, so 0x05 becomes 0x03 and 0x01 becomes 0xFF.
                            bgFile[j] = (byte)(br.ReadByte() - 2);
                        }

                        Stream s = new MemoryStream(bgFile);

                        // OnLoad decodes the whole image now, so the MemoryStream is not read
                        // again later.
                        JpegBitmapDecoder dc = new JpegBitmapDecoder(s, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);

                        // One frame serves as the source for both the thumbnail and the large
                        // image.
                        var src = dc.Frames[0];
                        bgImages[i].smImage.Source = src;
                        bgImages[i].smImage.Stretch = System.Windows.Media.Stretch.Fill;

                        bgImages[i].bigImage.Source = src;
                        bgImages[i].bigImage.Stretch = System.Windows.Media.Stretch.Fill;

                    }

                   
                    // i still equals cnt here, so custom entries are written at indexes cnt, cnt+1
                    // and so on, right after the bundled ones.
                    FileInfo[] files = dirBg.GetFiles();
                    foreach (FileInfo fl in files)
                    {
                        bgImages.Add(new BgImage());
                        BitmapImage bm = new BitmapImage();

                        bm.CacheOption = BitmapCacheOption.OnLoad;
                        bm.BeginInit();
                        bm.UriSource = new Uri(fl.FullName);
                        // Setting both dimensions decodes the thumbnail at 90×90 whatever the
                        // image's aspect ratio.
                        bm.DecodePixelHeight = bm.DecodePixelWidth = 90;
                        bm.EndInit();
                        bm.Freeze();

                        bgImages[i].smImage.Source = bm;
                       
                        bgImages[i].smImage.Stretch = System.Windows.Media.Stretch.Fill;

                        BitmapImage bmbig = new BitmapImage();

                        bmbig.CacheOption = BitmapCacheOption.OnLoad;
                        bmbig.BeginInit();
                        bmbig.UriSource = new Uri(fl.FullName);
                        // Only the width is fixed, so the height scales in proportion to the
                        // source.
                        bmbig.DecodePixelWidth = 1060;
                        bmbig.EndInit();
                        bmbig.Freeze();                      

                        bgImages[i].bigImage.Source = bmbig;

                        bgImages[i].bigImage.Stretch = System.Windows.Media.Stretch.Fill;

                        // The "_cstm " prefix marks an entry as a user-supplied background.
                        bgImages[i].imageNm = "_cstm " + fl.Name;

                        i++;

                    }

                    // Adds the large images of every entry loaded in this call, bundled and
                    // custom, to the panel in list order.
                    for (int j = 0; j != i; j++)
                    {
                        bgTile.Children.Add(bgImages[j].bigImage);
                    }
                }
            }

            catch (IOException)
            {
                System.Windows.Forms.MessageBox.Show("Error: Unable to load program files.Please, try installing the software into deafult directory or launch it with administrator rights");
            }

            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error" + ex);
            }
        }

        /// <summary>
        /// Takes the source path, the file name to keep and the target panel. The card argument is
        /// not used in this body.
        /// </summary>
        public void ImportBG(string src, string fName, TilePanel bgTile, JBCCard card)
        {
            int cnt = -1;
            string file_ext;
            string file_name;

            Image smImage = new Image();
            Image bigImage = new Image();

            string str = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Juicy Business Cards 2.0\\custombg\\";

            try
            {
                file_ext = Path.GetExtension(fName);
                file_name = Path.GetFileNameWithoutExtension(fName);

                // Finds the first free name: if "logo.png" and "logo(1).png" already exist, the
                // loop stops at cnt = 2.
                do
                {
                    cnt++;

                } while (File.Exists(str + file_name + (cnt > 0 ? "(" + cnt + ")" + file_ext : file_ext ?? "" )));

                // Builds the name from that same count, giving "logo(2).png" in the example above.
                fName = file_name + (cnt > 0 ? "(" + cnt + ")" + file_ext : file_ext ?? "" );

                // The name is already unused, so overwrite=true does not replace an existing file.
                // After this line str holds the full destination path.
                System.IO.File.Copy(src, str += fName, true);

                BitmapImage bm = new BitmapImage();

                bm.CacheOption = BitmapCacheOption.OnLoad;
                bm.BeginInit();
                bm.UriSource = new Uri(str);
                bm.DecodePixelWidth = 1060;
                bm.EndInit();
                bm.Freeze();

                bigImage.Source = bm;

                bigImage.Stretch = System.Windows.Media.Stretch.Fill;

                BitmapImage bmsmall = new BitmapImage();

                bmsmall.CacheOption = BitmapCacheOption.OnLoad;
                bmsmall.BeginInit();
                bmsmall.UriSource = new Uri(str);
                // Only the width is set here, so the imported thumbnail keeps its aspect ratio,
                // unlike the square thumbnails from ReadBGFile.
                bmsmall.DecodePixelWidth = 90;
                bmsmall.EndInit();
                bmsmall.Freeze();

                smImage.Source = bmsmall;

                smImage.Stretch = System.Windows.Media.Stretch.Fill;

                bgImages.Add(new BgImage(smImage, bigImage, "_cstm " + fName));

                bgTile.Children.Add(bgImages.Last().bigImage);
                // Selects the new image, which is the child just added at the end of the panel.
                bgTile.SelectedElement = bgTile.Children.Count - 1;
            }

            catch (Exception ex)
            {
                // Any failure, such as a copy or decode error, is reported in a message box. An
                // entry is added only after both images load.
                System.Windows.Forms.MessageBox.Show("Error: Could not read file from disk. Original error: " + ex);
            }
        }
    }
}
