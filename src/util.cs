/*
 * Shared helpers for the card designer. They render a WPF canvas to an image file in one of
 * several formats or as a quarter-size JPEG template, convert a media colour to a System.Drawing
 * colour, and check for administrator rights. PAGEPROP holds print-layout settings and reads and
 * writes them as a fixed binary record. Both canvas paths follow one pattern: force layout on the
 * canvas, render it into a 32-bit premultiplied bitmap, then pass it to a format-specific writer
 * that reports failures in a message box instead of throwing.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.IO;
using System.Windows.Media.Effects;
using PrivaTra.JBCCore;
using System.Runtime.InteropServices;
using System.Windows.Threading;

namespace PrivaTra 
{
    public static class util
    {
        /// <summary>
        /// Values must equal the GDI index constants that GetDeviceCaps takes as nIndex, so they
        /// are set explicitly and must not be renumbered.
        /// </summary>
        public enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117,

            // http://pinvoke.net/default.aspx/gdi32.getdevicecaps
        }

        /// <summary>
        /// Default card height and width for PAGEPROP, which also uses them as the default vpitch
        /// and hpitch.
        /// </summary>
        public const int CARD_H = 615;
        public const int CARD_W = 1062;
        public const int CARD_DPI = 300;
        public const float MM_IN_INCH = 25.4f;

        /// <summary>
        /// The units of PAGEPROP.units, as the print preview shows its lengths.
        /// </summary>
        public static class Units
        {
            public const int Inches = 0;
            public const int Cms = 1;
            public const int Milims = 2;
        }

        public enum HSL {    //Hue Saturation Lightness
            hue,
            sat,
            light
        }

        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(System.IntPtr hdc, int nIndex);

        // Save Canvas as Image
        public static void SaveCanvas(Canvas canvas, int dpi, string filename, string extension)
        {
            // Fractional sizes are truncated to whole pixels, so 1062.6 becomes 1062, and that
            // same size is used for measure, arrange and the bitmap, keeping the rendered area
            // equal to the bitmap. Arranging at the origin matters because RenderTargetBitmap
            // draws the visual at its laid-out offset, and a canvas placed away from (0,0) would
            // be cut off.
            System.Windows.Size size = new System.Windows.Size((int)canvas.ActualWidth, (int)canvas.ActualHeight);
            canvas.Measure(size);
            canvas.Arrange(new Rect(new System.Windows.Size((int)canvas.ActualWidth, (int)canvas.ActualHeight)));
            canvas.UpdateLayout();

            // Create a render bitmap and push the surface to it
            
            RenderTargetBitmap rtb =
            new RenderTargetBitmap((int)canvas.ActualWidth, (int)canvas.ActualHeight, dpi, dpi, PixelFormats.Pbgra32);

            // all 3 save (bmp,gif and tiff methods)
            // problem with Png making the background black when constructing the .png file .3.click jpg is saved.
            rtb.Render(canvas);
            // The extension is matched exactly, case included and with its leading dot, so any
            // other value such as ".JPG" or ".tif" falls to default and no file is written, with
            // no message.
            switch (extension) // file extension
            {
                case ".jpg":
                    SaveRTBAsJPG(rtb, filename);
                    break;
                case ".jpeg":
                    SaveRTBAsJPG(rtb, filename);
                    break;
                case ".bmp":
                    SaveRTBAsBMP(rtb, filename);
                    break;
                case ".png":
                    SaveRTBAsPNG(rtb, filename);
                    break;
                case ".gif":
                    SaveRTBAsGIF(rtb, filename);
                    break;
                case ".tiff":
                    SaveRTBAsTIFF(rtb, filename);
                    break;


                default:
                    break;
            }
        }
        public static void SaveCanvasAsTemplate(Canvas canvas, int dpi, string filename)
        {
            int div = 4;    // this defines the template size as card == 15mmx10mm and the template is 40mmx25mm
            // yes of course the real code is the ratio is 4:1 you can reasonably apply logic and reduce the card x and y by 4 to get a template
            System.Windows.Size size = new System.Windows.Size((int)canvas.ActualWidth / div, (int)canvas.ActualHeight / div);
            canvas.Measure(size);
            canvas.Arrange(new Rect(new System.Windows.Size(((int)canvas.ActualWidth/div), ((int)canvas.ActualHeight/div))));
            canvas.UpdateLayout();

            // Create a render bitmap and push the surface to it
            RenderTargetBitmap rtb =
            new RenderTargetBitmap((int)canvas.ActualWidth / div, (int)canvas.ActualHeight / div, dpi / div, dpi / div, PixelFormats.Pbgra32);
            rtb.Render(canvas);

            SaveRTBAsJPG(rtb, filename);
        }

        // saving various formats can be implemented a bit slicker than this I think.
        private static void SaveRTBAsPNG(RenderTargetBitmap bmp, string filename)
        {
            PngBitmapEncoder png = new PngBitmapEncoder();
            png.Frames.Add(BitmapFrame.Create(bmp));
            try
            {
                // FileMode.Create overwrites any existing file of that name. BitmapFrame.Create
                // runs before the try, so a failure there reaches the caller, while file and
                // encoder errors are only shown to the user.
                using (Stream stm = File.Open(filename, System.IO.FileMode.Create))
                {
                    png.Save(stm);
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error: The process failed:" + ex);

            }
        }
        private static void SaveRTBAsBMP(RenderTargetBitmap bmp, string filename)
        {
            BmpBitmapEncoder bmps = new BmpBitmapEncoder();
            bmps.Frames.Add(BitmapFrame.Create(bmp));
            try
            {
                using (Stream stm = File.Open(filename, System.IO.FileMode.Create))
                {
                    bmps.Save(stm);
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error: The process failed:" + ex);

            }
        }
        private static void SaveRTBAsJPG(RenderTargetBitmap bmp, string filename)
        {
            JpegBitmapEncoder jpgs = new JpegBitmapEncoder();
            jpgs.Frames.Add(BitmapFrame.Create(bmp));
            try
            {
                using (Stream stm = File.Open(filename, System.IO.FileMode.Create))
                {
                    jpgs.Save(stm);
                }

            }
            catch (System.IO.IOException)
            {
                // An IOException gets a short prompt to choose another name, and it is caught
                // before the general handler, which would otherwise take it; either way the caller
                // gets no sign of failure.
                System.Windows.Forms.MessageBox.Show("Error: The process failed.Please, try another file name");

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error: The process failed:" + ex);
            }
        }
        private static void SaveRTBAsGIF(RenderTargetBitmap bmp, string filename)
        {
            GifBitmapEncoder gifs = new GifBitmapEncoder();
            gifs.Frames.Add(BitmapFrame.Create(bmp));
            try
            {
                using (Stream stm = File.Open(filename, System.IO.FileMode.Create))
                {
                    gifs.Save(stm);
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error: The process failed:" + ex);
            }
        }
        private static void SaveRTBAsTIFF(RenderTargetBitmap bmp, string filename)
        {
            TiffBitmapEncoder tiffs = new TiffBitmapEncoder();
            tiffs.Frames.Add(BitmapFrame.Create(bmp));
            try
            {
                using (Stream stm = File.Open(filename, System.IO.FileMode.Create))
                {
                    tiffs.Save(stm);
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error: The process failed:" + ex);
            }
        }

        // NB I've not checked not sure if this is the best way to do this. If you use drawing you get .Net colors instaed of 
        // Windows.Media ones - but its a quick easy way to get around it.
        public static System.Drawing.Color ToDrawingColour(this Color source)
        {
            // Alpha is dropped, since the three-argument FromArgb makes the result fully opaque,
            // so a half-transparent red comes out solid red.
            return System.Drawing.Color.FromArgb(source.R, source.G, source.B);
        }

        // returns true if run in admin mode (needed for card printing).
        public static bool IsAdmin()
        {
            // Checks whether the Windows account running the process belongs to the built-in
            // Administrators role; under UAC a process that is not elevated can report false even
            // for an administrator account.
            System.Security.Principal.WindowsIdentity id = System.Security.Principal.WindowsIdentity.GetCurrent();
            System.Security.Principal.WindowsPrincipal pr = new System.Security.Principal.WindowsPrincipal(id);
            return pr.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Page layout settings: card size, vpitch and hpitch, left and top margins, a unit code
        /// from Units, a paper index, template and paper names, and vn, which is the first value in
        /// the file.
        /// </summary>
        public class PAGEPROP
        {
            public float cardh;
            public float cardw;
            public float vpitch;
            public float hpitch;
            public float lmarg;
            public float tmarg;
            public int units;
            public int paper;
            public string templNm;
            public string paperNm;
            public int vn;

            /// <summary>
            /// Defaults set each pitch equal to the card dimension it pairs with (vpitch to CARD_H,
            /// hpitch to CARD_W), the unit to Inches, the paper index and vn to 0, and both names
            /// to empty strings.
            /// </summary>
            public PAGEPROP()
            {
                vn = 0;
                cardw = CARD_W;
                cardh = CARD_H;
                vpitch = CARD_H;
                hpitch = CARD_W;
                lmarg = 225f;
                tmarg = 150f;

                units = Units.Inches;
                paper = 0;
                templNm = "";
                paperNm = "";
            }
            // Load object from custom binary data file
            internal void LoadFromFile(string fName)
            {
                // File.Open runs outside the try, so a missing or locked file throws to the caller
                // instead of showing a message. Fields are read in the exact order SaveToFile
                // writes them: an int, six floats, two ints, then two length-prefixed strings.
                using (BinaryReader reader = new BinaryReader(File.Open(fName, FileMode.Open, FileAccess.Read)))
                {
                    try
                    {
                        // A short or corrupt file stops partway: fields read so far take the new
                        // values, the rest keep their old ones, and the message box is the only
                        // sign of it.
                        vn = reader.ReadInt32();
                        cardw = reader.ReadSingle();
                        cardh = reader.ReadSingle();
                        vpitch = reader.ReadSingle();
                        hpitch = reader.ReadSingle();
                        lmarg = reader.ReadSingle();
                        tmarg = reader.ReadSingle();
                        units = reader.ReadInt32();
                        paper = reader.ReadInt32();
                        templNm = reader.ReadString();
                        paperNm = reader.ReadString();
                    }

                    // If any errors, display the exception message.
                    catch (System.Exception e)
                    {
                        System.Windows.Forms.MessageBox.Show("Error:" + e);
                    }
                }
            }

            //  Save/Restore  Custom file .pge
            internal void SaveToFile(string fName)
            {
                // FileMode.Create truncates any existing file, and the order and type of each
                // Write must change together with LoadFromFile or existing files will no longer
                // read back.
                using (BinaryWriter writer = new BinaryWriter(File.Open(fName, FileMode.Create)))
                {
                    try
                    {
                        writer.Write(vn);
                        writer.Write(cardw);
                        writer.Write(cardh);
                        writer.Write(vpitch);
                        writer.Write(hpitch);
                        writer.Write(lmarg);
                        writer.Write(tmarg);
                        writer.Write(units);
                        writer.Write(paper);
                        writer.Write(templNm);
                        writer.Write(paperNm);
                    }
                    // If any errors, display the exception message.
                    catch (System.Exception e)
                    {
                        System.Windows.Forms.MessageBox.Show("Error:" + e);
                    }
                }
            }
        }
    }
}
