/*
 * Adjusts the brightness of a GDI+ bitmap kept in ImageProcessing._currentBitmap, and converts WPF
 * BitmapImage objects into GDI+ bitmaps. SetBrightness starts from the identity array in
 * CurrentColorMatrix, sets its offset entries, and hands the matrix to ProcessBitmap.
 * ProcessBitmap redraws the current bitmap through that matrix and swaps in the result.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;
using System;

namespace PrivaTra
{
    internal class CurrentColorMatrix
    {
        /// <summary>
        /// Identity matrix in GDI+ row-vector form: on its own it leaves every colour unchanged, so
        /// callers set only the entries they need.
        /// </summary>
        public static float[][] Array =
        {
            new float[] {1, 0, 0, 0, 0},
            new float[] {0, 1, 0, 0, 0},
            new float[] {0, 0, 1, 0, 0},
            new float[] {0, 0, 0, 1, 0},
            new float[] {0, 0, 0, 0, 1}
        };
    }

    public class ImageProcessing
    {
        /// <summary>
        /// Starts as a 1x1 placeholder; ProcessBitmap replaces this object, so any outside
        /// reference to the earlier bitmap refers to a disposed image after each call.
        /// </summary>
        public System.Drawing.Bitmap _currentBitmap = new System.Drawing.Bitmap(1, 1);

        // methods

        internal void ProcessBitmap(ColorMatrix colorMatrix)
        {
            Bitmap newBitmap = new Bitmap(_currentBitmap.Width, _currentBitmap.Height);
            ImageAttributes atributes = new ImageAttributes();

            atributes.SetColorMatrix(colorMatrix);

            Graphics g = Graphics.FromImage(newBitmap);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            // Source and destination rectangles have the same size, so this is a 1:1 pixel copy
            // with the matrix applied to each pixel; nearest neighbour avoids blending
            // neighbouring pixels.
            g.DrawImage(_currentBitmap, new Rectangle(0, 0, _currentBitmap.Width, _currentBitmap.Height),
                0, 0, _currentBitmap.Width, _currentBitmap.Height, GraphicsUnit.Pixel, atributes);
            g.Dispose();
            atributes.Dispose();
            // The copy replaces the current bitmap; both the old one and the drawn one are released.
            _currentBitmap.Dispose();
            _currentBitmap = (Bitmap) newBitmap.Clone();
            newBitmap.Dispose();
        }

        internal Bitmap BitmapImage2Bitmap(BitmapImage bitmapImage)
        {
            using (MemoryStream outStream = new MemoryStream())
            {
                BitmapEncoder enc = new BmpBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create(bitmapImage));
                enc.Save(outStream);
                // A GDI+ Bitmap read from a stream needs that stream for its lifetime; new
                // Bitmap(bitmap) makes an independent copy that outlives the MemoryStream disposed
                // at the end of the using block.
                using (Bitmap bitmap = new System.Drawing.Bitmap(outStream))
                    return new Bitmap(bitmap);
            }
        }

        public void SetBrightness(int brightness)
        {
            // Clamps to [-255, 255]; for example, 400 becomes 255.
            if (brightness < -255)
                brightness = -255;
            if (brightness > 255)
                brightness = 255;

            ColorMatrix cMatrix = new ColorMatrix(CurrentColorMatrix.Array);

            // Row 4 is the translation row, which adds a constant to R, G and B on a 0..1 scale:
            // 51 gives 0.2, which adds about 51 to each 0-255 channel, and -255 gives -1, which
            // drives every pixel to black. Alpha is unchanged.
            cMatrix.Matrix40 = cMatrix.Matrix41 = cMatrix.Matrix42 = brightness/255.0f;
            ProcessBitmap(cMatrix);
        }
    }
}
