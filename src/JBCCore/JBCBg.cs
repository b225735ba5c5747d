using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace PrivaTra.JBCCore
{
    /// <summary>
    /// The card background: a picture from the image pool, recoloured by Hue, Sat and L, under a
    /// colour gradient set by Angle, Shift, Scale and Clr.
    /// </summary>
    class JBCBg : JBCObj, INotifyPropertyChanged
    {
        /// <summary>
        /// CurImgIndex 0 is the blank background; k shows images.bgImages[k - 1], or the blank
        /// background when the pool holds no such picture (its packed file did not load).
        /// </summary>
        public static readonly DependencyProperty CurImgIndexProperty = DependencyProperty.Register("CurImgIndex", typeof(int), typeof(JBCBg), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsRender, PictureChangedCallback));
        public static readonly DependencyProperty HueProperty = DependencyProperty.Register("Hue", typeof(double), typeof(JBCBg), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, PictureChangedCallback));
        public static readonly DependencyProperty SatProperty = DependencyProperty.Register("Sat", typeof(double), typeof(JBCBg), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender, PictureChangedCallback));
        public static readonly DependencyProperty LProperty = DependencyProperty.Register("L", typeof(double), typeof(JBCBg), new FrameworkPropertyMetadata(0.5, FrameworkPropertyMetadataOptions.AffectsRender, PictureChangedCallback));
        public static readonly DependencyProperty AngleProperty = DependencyProperty.Register("Angle", typeof(double), typeof(JBCBg), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, GradientChangedCallback));
        public static readonly DependencyProperty ShiftProperty = DependencyProperty.Register("Shift", typeof(double), typeof(JBCBg), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, GradientChangedCallback));
        public static readonly DependencyProperty ScaleProperty = DependencyProperty.Register("Scale", typeof(double), typeof(JBCBg), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, GradientChangedCallback));
        public static readonly DependencyProperty ClrProperty = DependencyProperty.Register("Clr", typeof(Color), typeof(JBCBg), new FrameworkPropertyMetadata(Colors.White, FrameworkPropertyMetadataOptions.AffectsRender, GradientChangedCallback));

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        public int CurImgIndex
        {
            get { return (int)GetValue(CurImgIndexProperty); }
            set { SetValue(CurImgIndexProperty, value); NotifyPropertyChanged("CurImgIndex"); }
        }
        /// <summary>
        /// Degrees added to each pixel's hue; 0 leaves it.
        /// </summary>
        public double Hue
        {
            get { return (double)GetValue(HueProperty); }
            set { SetValue(HueProperty, value); NotifyPropertyChanged("Hue"); }
        }
        /// <summary>
        /// Scales each pixel's saturation; 1 leaves it.
        /// </summary>
        public double Sat
        {
            get { return (double)GetValue(SatProperty); }
            set { SetValue(SatProperty, value); NotifyPropertyChanged("Sat"); }
        }
        /// <summary>
        /// Moves each pixel's lightness: 0 is black, 0.5 leaves it, 1 is white.
        /// </summary>
        public double L
        {
            get { return (double)GetValue(LProperty); }
            set { SetValue(LProperty, value); NotifyPropertyChanged("L"); }
        }
        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); NotifyPropertyChanged("Angle"); }
        }
        /// <summary>
        /// Shift and Scale are fractions of the card: Clr at Shift fades to transparent at
        /// Shift + Scale.
        /// </summary>
        public double Shift
        {
            get { return (double)GetValue(ShiftProperty); }
            set { SetValue(ShiftProperty, value); NotifyPropertyChanged("Shift"); }
        }
        public double Scale
        {
            get { return (double)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); NotifyPropertyChanged("Scale"); }
        }
        public Color Clr
        {
            get { return (Color)GetValue(ClrProperty); }
            set { SetValue(ClrProperty, value); NotifyPropertyChanged("Clr"); }
        }

        private int bCurImgIndex;
        private double bHue;
        private double bSat;
        private double bL;
        private double bAngle;
        private double bShift;
        private double bScale;
        private Color bClr;

        public int BCurImgIndex { get { return bCurImgIndex; } }
        public double BHue { get { return bHue; } }
        public double BSat { get { return bSat; } }
        public double BL { get { return bL; } }
        public double BAngle { get { return bAngle; } }
        public double BShift { get { return bShift; } }
        public double BScale { get { return bScale; } }
        public Color BClr { get { return bClr; } }

        Canvas drawSurface;
        ImagePool images;
        JBCCard owner;
        Image picture;
        Rectangle gradient;

        public JBCBg(Canvas drawSurface, ImagePool images, JBCCard owner, bool blank = false)
        {
            version = 1.0;
            this.drawSurface = drawSurface;
            this.images = images;
            this.owner = owner;

            picture = new Image();
            picture.Width = drawSurface.Width;
            picture.Height = drawSurface.Height;
            picture.Stretch = Stretch.Fill;
            gradient = new Rectangle();
            gradient.Width = drawSurface.Width;
            gradient.Height = drawSurface.Height;
            // Both keep Z index 0, under the photo, logo, frames and texts; the gradient, added
            // last, lies over the picture.
            drawSurface.Children.Add(picture);
            drawSurface.Children.Add(gradient);
            AdaptGradient();

            if (!blank) CurImgIndex = owner.CurBg;
        }

        public void Clear()
        {
            drawSurface.Children.Remove(picture);
            drawSurface.Children.Remove(gradient);
        }

        private static void PictureChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            ((JBCBg)dependencyObject).AdaptPicture();
        }

        private static void GradientChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            ((JBCBg)dependencyObject).AdaptGradient();
        }

        /// <summary>
        /// Shows the chosen picture with Hue, Sat and L applied to a Bgra32 copy of its pixels. The
        /// pool's Image elements are the tiles of the window's panel, so the card shows their
        /// Source in an Image of its own.
        /// </summary>
        private void AdaptPicture()
        {
            if (CurImgIndex == 0 || CurImgIndex > images.bgImages.Count)
            {
                picture.Source = null;
                return;
            }
            BitmapSource src = new FormatConvertedBitmap((BitmapSource)images.bgImages[CurImgIndex - 1].bigImage.Source, PixelFormats.Bgra32, null, 0);
            int stride = src.PixelWidth * 4;
            byte[] pixels = new byte[stride * src.PixelHeight];
            src.CopyPixels(pixels, stride, 0);

            HLSRGB clr = new HLSRGB();
            for (int i = 0; i < pixels.Length; i += 4)
            {
                clr.Blue = pixels[i];
                clr.Green = pixels[i + 1];
                clr.Red = pixels[i + 2];
                clr.ToHLS();
                // ToRGB takes any hue round the circle, so the sum needs no wrapping.
                clr.Hue += Hue;
                clr.Saturation *= Sat;
                clr.Luminance = (L < 0.5) ? clr.Luminance * 2 * L : clr.Luminance + (1 - clr.Luminance) * (2 * L - 1);
                clr.ToRGB();
                pixels[i] = clr.Blue;
                pixels[i + 1] = clr.Green;
                pixels[i + 2] = clr.Red;
            }
            picture.Source = BitmapSource.Create(src.PixelWidth, src.PixelHeight, src.DpiX, src.DpiY, PixelFormats.Bgra32, null, pixels, stride);
        }

        /// <summary>
        /// Clr at Shift fading to transparent at Shift + Scale, across the card from left to right,
        /// turned by Angle degrees about the card's centre.
        /// </summary>
        private void AdaptGradient()
        {
            GradientStopCollection stops = new GradientStopCollection();
            stops.Add(new GradientStop(Clr, Shift));
            stops.Add(new GradientStop(Color.FromArgb(0, Clr.R, Clr.G, Clr.B), Shift + Scale));
            LinearGradientBrush brush = new LinearGradientBrush(stops, 0);
            brush.RelativeTransform = new RotateTransform(Angle, 0.5, 0.5);
            gradient.Fill = brush;
        }

        public void BackupData()
        {
            bCurImgIndex = CurImgIndex;
            bHue = Hue;
            bSat = Sat;
            bL = L;
            bAngle = Angle;
            bShift = Shift;
            bScale = Scale;
            bClr = Clr;
        }

        public void RestoreData()
        {
            CurImgIndex = bCurImgIndex;
            Hue = bHue;
            Sat = bSat;
            L = bL;
            Angle = bAngle;
            Shift = bShift;
            Scale = bScale;
            Clr = bClr;
        }

        /// <summary>
        /// Load reads the record back in this order.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            writer.Write(version);
            writer.Write(CurImgIndex);
            writer.Write(Hue);
            writer.Write(Sat);
            writer.Write(L);
            writer.Write(Angle);
            writer.Write(Shift);
            writer.Write(Scale);
            writer.Write(Clr.A);
            writer.Write(Clr.R);
            writer.Write(Clr.G);
            writer.Write(Clr.B);
        }

        public void Load(BinaryReader reader)
        {
            try
            {
                version = reader.ReadDouble();
                int imgIndex = reader.ReadInt32();
                Hue = reader.ReadDouble();
                Sat = reader.ReadDouble();
                L = reader.ReadDouble();
                Angle = reader.ReadDouble();
                Shift = reader.ReadDouble();
                Scale = reader.ReadDouble();
                byte a = reader.ReadByte();
                byte r = reader.ReadByte();
                byte g = reader.ReadByte();
                byte b = reader.ReadByte();
                Clr = Color.FromArgb(a, r, g, b);
                // The picture is set once its colours are in, and the card's CurBg follows it, so
                // the tile panel bound to CurBg shows the loaded background.
                CurImgIndex = imgIndex;
                owner.CurBg = imgIndex;
            }
            catch (Exception ex)
            {
                // Passed on, so the card stops reading a stream that is no longer aligned.
                System.Windows.Forms.MessageBox.Show("Error: " + ex);
                throw;
            }
        }
    }
}
