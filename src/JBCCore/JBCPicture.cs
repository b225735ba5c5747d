/*
 * Places one picture on a canvas as a clipped WPF Image and keeps its state in dependency
 * properties whose change callbacks push each value onto the image. Exists adds the image to the
 * canvas or removes it. Pos, Angle and Scale set its canvas position and render transform, and the
 * four trims set its clip. ImportImage copies a file into a per-user folder under a free name, or
 * on load reads the stored path, converts it to 96 DPI and attaches a drag behaviour. Mouse down
 * snapshots the state with BackupData, and mouse up gives the owning card an undo entry when the
 * drag moved the image. Save and Load use one fixed binary field order, and Load reads the image
 * before the trims because trimming needs its pixel size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Interop;
using System.IO;
using System.Xml.XPath;

namespace PrivaTra.JBCCore
{
    /// <summary>
    /// A picture element of a card; each CLR property wraps a dependency property and also raises
    /// PropertyChanged, so both WPF bindings and INotifyPropertyChanged listeners see sets made
    /// through the wrappers.
    /// </summary>
    internal class JBCPicture : JBCObj, INotifyPropertyChanged
    {
        // Image to draw on sketch
        private Image clippedImage;
        // Canvas on sketch
        private Canvas drawSurface;
        // Behavior drag
        private JBCBehavioursLib.Drag behaviour;

        // Flder name for all pictures
        private String folder;

        // Source JBCCard obj
        private JBCCard owner;

        // Dependency Property Exists
        public static readonly DependencyProperty ExistsProperty = DependencyProperty.Register
        (
            "Exists", typeof(Boolean), typeof(JBCPicture),
            new FrameworkPropertyMetadata
            (
                false,
                FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback(ExistsChangedCallback)
            )
        );

        /// <summary>
        /// Every wrapper setter calls this after SetValue, even when the value did not change,
        /// while the dependency property callbacks fire only on an actual change.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        // Dependency Property Path
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register
            (
                "Path", typeof(string), typeof(JBCPicture),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender)
            );
        // Dependency Property Angle
        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register
            (
                "Angle", typeof(double), typeof(JBCPicture),
                    new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(PropsChangedCallback)
                )
            );
        // Dependency Property Scale
        public static readonly DependencyProperty ScaleProperty =
            DependencyProperty.Register
            (
                "Scale", typeof(double), typeof(JBCPicture),
                    new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(PropsChangedCallback)
                )
            );
        // Dependency Property Pos
        public static readonly DependencyProperty PosProperty =
            DependencyProperty.Register
            (
                "Pos", typeof(Point), typeof(JBCPicture),
                new FrameworkPropertyMetadata(new Point(0, 0), FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(PropsChangedCallback)
                )
            );

        // Dependency Property TrimLeft
        public static readonly DependencyProperty TrimLeftProperty =
            DependencyProperty.Register
            (
                "TrimLeft", typeof(double), typeof(JBCPicture),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(TrimChangedCallback)
                )
            );

        // Dependency Property TrimRight
        public static readonly DependencyProperty TrimRightProperty =
            DependencyProperty.Register
            (
                "TrimRight", typeof(double), typeof(JBCPicture),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(TrimChangedCallback)
                )
            );
        // Dependency Property TrimTop
        public static readonly DependencyProperty TrimTopProperty =
            DependencyProperty.Register
            (
                "TrimTop", typeof(double), typeof(JBCPicture),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(TrimChangedCallback)
                )
            );

        // Dependency Property TrimBottom
        public static readonly DependencyProperty TrimBottomProperty =
            DependencyProperty.Register
            (
                "TrimBottom", typeof(double), typeof(JBCPicture),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(TrimChangedCallback)
                )
            );


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Snapshot fields filled by BackupData and written back by RestoreData; the mouse-up
        /// handler compares Pos against BPos to detect a move.
        /// </summary>
        private bool bExists;
        public bool BExists { get { return bExists; } }
        private String bPath;
        public String BPath { get { return bPath; } }
        private double bTrimBottom;
        public double BTrimBottom { get { return bTrimBottom; } }
        private double bTrimTop;
        public double BTrimTop { get { return bTrimTop; } }
        private double bTrimRight;
        public double BTrimRight { get { return bTrimRight; } }
        private double bTrimLeft;
        public double BTrimLeft { get { return bTrimLeft; } }
        private double bScale;
        public double BScale { get { return bScale; } }
        private double bAngle;
        public double BAngle { get { return bAngle; } }
        private Point bPos;
        public Point BPos { get { return bPos; } }

        #region Properties
        /// <summary>
        /// Setting a new value runs ExistsChangedCallback, which adds the image to the canvas or
        /// removes it.
        /// </summary>
        public Boolean Exists
        {
            get { return (Boolean)this.GetValue(ExistsProperty); }
            set 
            { 
                this.SetValue(ExistsProperty, value);
                NotifyPropertyChanged("Exists");
            }
        }
        /// <summary>
        /// Path has no change callback, so setting it moves no image; it only records where the
        /// image file is, which Save writes and Load reloads.
        /// </summary>
        public String Path {
            get { return (String)this.GetValue(PathProperty); }
            set 
            { 
                this.SetValue(PathProperty, value);
                NotifyPropertyChanged("Path");
            }
        }
        /// <summary>
        /// Angle, Scale and Pos share PropsChangedCallback, so changing any one of them rebuilds
        /// the whole position and transform from all three.
        /// </summary>
        public double Angle
        {
            get { return (double)this.GetValue(AngleProperty); }
            set 
            { 
                this.SetValue(AngleProperty, value);
                NotifyPropertyChanged("Angle");
            }
        }
        public double Scale
        {
            get { return (double)this.GetValue(ScaleProperty); }
            set 
            { 
                this.SetValue(ScaleProperty, value);
                NotifyPropertyChanged("Scale");
            }
        }
        public Point Pos
        {
            get { return (Point)this.GetValue(PosProperty); }
            set 
            { 
                this.SetValue(PosProperty, value);
                NotifyPropertyChanged("Pos");
            }
        }

        /// <summary>
        /// Trims are fractions from 0 to 1 of half a side, as worked in TrimChangedCallback, and
        /// can only be set once ImportImage has given the image a Source.
        /// </summary>
        public double TrimLeft
        {
            get { return (double)this.GetValue(TrimLeftProperty); }
            set 
            { 
                this.SetValue(TrimLeftProperty, value);
                NotifyPropertyChanged("TrimLeft");
            }
        }
        public double TrimRight
        {
            get { return (double)this.GetValue(TrimRightProperty); }
            set 
            { 
                this.SetValue(TrimRightProperty, value);
                NotifyPropertyChanged("TrimRight");
            }
        }
        public double TrimTop
        {
            get { return (double)this.GetValue(TrimTopProperty); }
            set 
            { 
                this.SetValue(TrimTopProperty, value);
                NotifyPropertyChanged("TrimTop");
            }
        }
        public double TrimBottom
        {
            get { return (double)this.GetValue(TrimBottomProperty); }
            set 
            { 
                this.SetValue(TrimBottomProperty, value);
                NotifyPropertyChanged("TrimBottom");
            }
        }
        #endregion

        /// <summary>
        /// Builds a picture with no image: Source stays null and Exists keeps its default false, so
        /// nothing is shown until ImportImage or Load fills it in.
        /// </summary>
        public JBCPicture(Canvas drawSurface, String folder, JBCCard owner)
        {
            version = 1.0;
            this.owner = owner;
            this.drawSurface = drawSurface;
            this.folder = folder;
            this.clippedImage = new Image();
            this.clippedImage.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(image_MouseLeftButtonUp);
            this.clippedImage.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(image_MouseLeftButtonDown);
        }

        public JBCPicture(Canvas drawSurface, String src, String fName, String folder, JBCCard owner)
        {
            version = 1.0;
            this.owner = owner;
            this.drawSurface = drawSurface;
            this.folder = folder;
            this.clippedImage = new Image();
            // Copies the file into the pictures folder before the mouse handlers are attached and
            // before Exists is set.
            ImportImage(src, fName, folder);
            this.clippedImage.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(image_MouseLeftButtonUp);
            this.clippedImage.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(image_MouseLeftButtonDown);
            // Set last so the image joins the canvas with its Source and Clip already in place. An
            // import that failed gave the image no Source, and the picture does not exist.
            this.Exists = clippedImage.Source != null;
        }

        /// <summary>
        /// Runs when the left button is released on the image: reads where the drag left it on the
        /// canvas and stores that as Pos.
        /// </summary>
        void image_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            //Shape_drag
            Pos = new Point(Canvas.GetLeft((Image)sender), Canvas.GetTop((Image)sender));
            // Only a real move is recorded, so a plain click adds no undo entry; BPos holds the
            // position captured by BackupData on mouse down.
            if (Pos != BPos)
            {
                // The undo entry gets the new position first, the old one second, and this
                // picture.
                owner.UnDo.InsertInUnDoRedoForChangePicturePos(Pos, BPos, this);
            }
        }

        /// <summary>
        /// Syncs Pos with the image's current canvas position before the snapshot, so BPos is the
        /// start point of the drag.
        /// </summary>
        void image_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Pos = new Point(Canvas.GetLeft((Image)sender), Canvas.GetTop((Image)sender));
            BackupData();
        }

        /// <summary>
        /// Copies src into the pictures folder under a name not yet taken there, records the copy's
        /// full path in Path and shows the copy; errors go to a message box and are not rethrown.
        /// </summary>
        public void ImportImage(String src, String fName, String folder)
        {
            int i = -1;
            // The parameter folder, not the field, is appended straight to a fixed subfolder of
            // the user's local application data folder, and the file name is appended after it
            // with no separator added here.
            Path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Juicy Business Cards 2.0\" + folder;
            try
            {
                String ext = System.IO.Path.GetExtension(fName);
                String effName = System.IO.Path.GetFileNameWithoutExtension(fName);
                // Finds a free name by appending (i). Example: if photo.png exists, i goes from -1
                // to 0, still testing photo.png, then to 1 and tests photo(1).png; if that is free
                // the copy is named photo(1).png. Any i of 0 or less means the plain name.
                while (System.IO.File.Exists(Path + effName + ((i <= 0) ? (ext == null) ? "" : ext : "(" + i + ")" + ext)))
                {
                    i++;
                }
                fName = effName + ((i <= 0) ? (ext == null) ? "" : ext : "(" + i + ")" + ext);
                Path += fName;
                // Overwrite is allowed, though the loop has already chosen a name that did not
                // exist.
                System.IO.File.Copy(src, Path, true);
                // The bitmap is read from the copy, not from src, and converted so that its size
                // in units equals its size in pixels.
                BitmapImage bimg = new BitmapImage(new Uri(Path));
                clippedImage.Source = ConvertBitmapTo96DPI(bimg);
                RectangleGeometry rgm = new RectangleGeometry();
                // The first clip covers the whole image; TrimChangedCallback replaces it when a
                // trim changes.
                rgm.Rect = new Rect(0, 0, bimg.PixelWidth, bimg.PixelHeight);
                clippedImage.Clip = rgm;
                behaviour = new JBCBehavioursLib.Drag();
                System.Windows.Interactivity.Interaction.GetBehaviors(clippedImage).Add(behaviour);
                
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Error: Could not read file from disk. Original error: " + e);
            }
        }

        /// <summary>
        /// Loads src in place, with no copy and no renaming; Load passes the stored Path here. As
        /// in the other overload, a failure only shows a message, so the image can be left without
        /// a Source.
        /// </summary>
        public void ImportImage(String src)
        {
            try
            {
                BitmapImage bimg = new BitmapImage(new Uri(src));
                clippedImage.Source = ConvertBitmapTo96DPI(bimg);
                RectangleGeometry rgm = new RectangleGeometry();
                rgm.Rect = new Rect(0, 0, bimg.PixelWidth, bimg.PixelHeight);
                clippedImage.Clip = rgm;
                behaviour = new JBCBehavioursLib.Drag();
                System.Windows.Interactivity.Interaction.GetBehaviors(clippedImage).Add(behaviour);

            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Error: Could not read file from disk. Original error: " + e);
            }
        }

        /// <summary>
        /// Runs only when Exists actually changes value, so the image is added at most once per
        /// change from false to true; true places it at Pos with Z-index 1.
        /// </summary>
        private static void ExistsChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            JBCPicture c = (JBCPicture)dependencyObject;
            try
            {
                if (!c.Exists)
                {
                    c.drawSurface.Children.Remove(c.clippedImage);
                }
                else
                {
                    c.drawSurface.Children.Add(c.clippedImage);
                    Panel.SetZIndex(c.clippedImage, 1);
                    Canvas.SetLeft(c.clippedImage, c.Pos.X);
                    Canvas.SetTop(c.clippedImage, c.Pos.Y);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Error: " + e);
            }
        }

        /// <summary>
        /// Rebuilds position and transform from the current Pos, Scale and Angle, whichever of the
        /// three changed.
        /// </summary>
        private static void PropsChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            JBCPicture c = (JBCPicture)dependencyObject;
            Canvas.SetLeft(c.clippedImage, c.Pos.X);
            Canvas.SetTop(c.clippedImage, c.Pos.Y);
            // Rotation and scaling happen about the image centre; a render transform leaves layout
            // alone, so Canvas left and top still give the untransformed corner.
            c.clippedImage.RenderTransformOrigin = new Point(0.5, 0.5);
            var myScaleTransform = new ScaleTransform(c.Scale, c.Scale);
            var myRotateTransform = new RotateTransform(c.Angle);
            var myTransformGroup = new TransformGroup();
            // Rotate is added before scale; with one factor for both axes the order does not
            // change the result. Example: Scale 2 and Angle 90 draw the image twice as large,
            // turned a quarter clockwise about its centre.
            myTransformGroup.Children.Add(myRotateTransform);
            myTransformGroup.Children.Add(myScaleTransform);
            c.clippedImage.RenderTransform = myTransformGroup;
        }

        private static void TrimChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            JBCPicture c = (JBCPicture)dependencyObject;
            // Source must have been set by ImportImage; before that it is null and reading
            // PixelWidth throws.
            CachedBitmap bmp = (CachedBitmap)c.clippedImage.Source;
            // A trim is a fraction of half the pixel width (left, right) or height (top, bottom).
            // Example: TrimLeft 0.2 on a 400 px wide image cuts (int)(0.1 * 400) = 40 px.
            int left = (int)(c.TrimLeft / 2 * bmp.PixelWidth);
            int right = (int)(c.TrimRight / 2 * bmp.PixelWidth);
            int top = (int)(c.TrimTop / 2 * bmp.PixelHeight);
            int bottom = (int)(c.TrimBottom / 2 * bmp.PixelHeight);
            // Trims of 0 to 1 each cut at most half a side, so the width and height stay
            // non-negative; Rect throws on a negative size.
            RectangleGeometry rgm = new RectangleGeometry(new Rect(left, top, bmp.PixelWidth - right - left, bmp.PixelHeight - bottom - top));
            // Each trim change recomputes the clip from all four trims, so they can be set in any
            // order and a new clip never stacks on an older one.
            c.clippedImage.Clip = rgm;
        }

        /// <summary>
        /// Reads the fields in exactly the order Save writes them. On a read error the values read
        /// so far stay set, and the error goes on to the caller.
        /// </summary>
        public void Load(System.IO.BinaryReader reader)
        {
            try
            {
                // The version read here replaces the field's value; it is not checked.
                version = reader.ReadDouble();
                // Exists is read before the image loads, so setting it true puts the image on the
                // canvas while it has no Source and at the previous Pos; the Pos set below then
                // moves it.
                Exists = reader.ReadBoolean();
                Path = reader.ReadString();
                Angle = reader.ReadDouble();
                Scale = reader.ReadDouble();
                double X = reader.ReadDouble();
                double Y = reader.ReadDouble();
                Pos = new Point(X, Y);
                // Loads the file at the stored Path; it must come before the trims, whose callback
                // reads the image's pixel size.
                ImportImage(Path);
                // A trim equal to its current value fires no callback, so with zero trims the full
                // clip from ImportImage stays.
                TrimLeft = reader.ReadDouble();
                TrimTop = reader.ReadDouble();
                TrimBottom = reader.ReadDouble();
                TrimRight = reader.ReadDouble();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Error: " + e);
                throw;
            }
        }

        public void Save(System.IO.BinaryWriter writer)
        {
            // This field order is the file format and must match Load; Path is written with
            // BinaryWriter's length prefix, which ReadString expects.
            writer.Write(version);
            writer.Write(Exists);
            writer.Write(Path);
            writer.Write(Angle);
            writer.Write(Scale);
            writer.Write(Pos.X);
            writer.Write(Pos.Y);
            // Trims go left, top, bottom, right, the same order Load reads them in.
            writer.Write(TrimLeft);
            writer.Write(TrimTop);
            writer.Write(TrimBottom);
            writer.Write(TrimRight);
        }

        /// <summary>
        /// Copies every property into the B fields for RestoreData or an undo step.
        /// </summary>
        public void BackupData()
        {
            bExists = Exists;
            bPath = Path;
            bPos = Pos;
            bAngle = Angle;
            bScale = Scale;
            bTrimLeft = TrimLeft;
            bTrimRight = TrimRight;
            bTrimTop = TrimTop;
            bTrimBottom = TrimBottom;
        }

        /// <summary>
        /// Writes the snapshot through the property setters, so their callbacks update canvas
        /// membership, transform and clip; the trim callbacks need the image to have a Source.
        /// </summary>
        public void RestoreData()
        {
            Exists = bExists;
            Path = bPath;
            Pos = bPos;
            Angle = bAngle;
            Scale = bScale;
            TrimLeft = bTrimLeft;
            TrimRight = bTrimRight;
            TrimTop = bTrimTop;
            TrimBottom = bTrimBottom;
        }

        /// <summary>
        /// Copies the pixels, and the palette of an indexed image, into a new bitmap tagged 96 DPI,
        /// so WPF sizes it at one unit per pixel whatever DPI the file declares.
        /// </summary>
        public static BitmapSource ConvertBitmapTo96DPI(BitmapImage bitmapImage)
        {
            double dpi = 96;//new dpi
            int width = bitmapImage.PixelWidth;
            int height = bitmapImage.PixelHeight;
            // Stride rounds the bits in a row up to whole bytes. Example: 24 bpp and 401 px give
            // (9624 + 7) / 8 = 1203 bytes; 1 bpp and 10 px give 17 / 8 = 2 bytes.
            int stride = (width * bitmapImage.Format.BitsPerPixel + 7) / 8;
            byte[] pixelData = new byte[stride * height];
            bitmapImage.CopyPixels(pixelData, stride, 0);
            // Format and palette come from the input unchanged, so only the DPI tag differs from
            // the source.
            return BitmapSource.Create(width, height, dpi, dpi, bitmapImage.Format, bitmapImage.Palette, pixelData, stride);
        }
    }
}
