/*
 * Draws a rectangle behind a text block on a canvas. It is sized from the text block's measured
 * size, the text position, a margin and a mode that wraps the text exactly or stretches a band
 * left, right or across the card. The constructor adds the rectangle to the given canvas and lays
 * it out once. After that, a change to Sz, Pos, TextPosX, TextPosY, Clr, ActualSz or Angle goes
 * through one shared callback that recolors the fill and reruns AdaptFrame. BackupData and
 * RestoreData snapshot and reapply settings, and Save and Load write and read one fixed binary
 * record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Effects;
using System.Xml.Serialization;
using System.IO;

namespace PrivaTra.JBCCore
{
    /// <summary>
    /// Class that represents frame (rectangle) around card text (text in hand cards etc.).
    /// </summary>
    class JBCFrame : JBCObj, INotifyPropertyChanged
    {
        #region Dependency properties and backing fields

        #region "Id" dependency property

        /// <summary>
        /// Id has no change callback, so setting it only stores the value and raises
        /// PropertyChanged through its wrapper.
        /// </summary>
        public static readonly DependencyProperty IdProperty =
            DependencyProperty.Register("Id",
            typeof(int),
            typeof(JBCFrame),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsRender));

        #endregion

        #region "Sz" dependency property

        /// <summary>
        /// Sz scales the margin between text and frame edge: AdaptFrame computes it as Sz * 2 + 2,
        /// so the default 7 gives 16 units on each side.
        /// </summary>
        public static readonly DependencyProperty SzProperty =
            DependencyProperty.Register("Sz",
            typeof(int),
            typeof(JBCFrame),
            new FrameworkPropertyMetadata(7, FrameworkPropertyMetadataOptions.AffectsRender,
            PropertyChangedCallback));

        #endregion

        #region "Pos" dependency property

        /// <summary>
        /// With the default None the rectangle is collapsed to zero size, so nothing shows until
        /// another position is chosen.
        /// </summary>
        public static readonly DependencyProperty PosProperty =
            DependencyProperty.Register("Pos",
            typeof(JBCCard.FramePos),
            typeof(JBCFrame),
            new FrameworkPropertyMetadata(JBCCard.FramePos.None, FrameworkPropertyMetadataOptions.AffectsRender,
            PropertyChangedCallback));

        #endregion

        #region "TextPosX" dependency property

        /// <summary>
        /// AdaptFrame treats TextPosX and TextPosY as the text's top-left corner on the canvas and
        /// places the frame one margin up and left of it.
        /// </summary>
        public static readonly DependencyProperty TextPosXProperty =
            DependencyProperty.Register("TextPosX",
            typeof(double),
            typeof(JBCFrame),
            new FrameworkPropertyMetadata(50.0, FrameworkPropertyMetadataOptions.AffectsRender,
            PropertyChangedCallback));

        #endregion

        #region "TextPosY" dependency property

        public static readonly DependencyProperty TextPosYProperty =
            DependencyProperty.Register("TextPosY",
            typeof(double),
            typeof(JBCFrame),
            new FrameworkPropertyMetadata(50.0, FrameworkPropertyMetadataOptions.AffectsRender,
            PropertyChangedCallback));

        #endregion

        #region "Opacity" dependency property

        /// <summary>
        /// Opacity has no change callback, so changing it does not rerun AdaptFrame.
        /// </summary>
        public static readonly DependencyProperty OpacityProperty =
            DependencyProperty.Register("Opacity",
            typeof(double),
            typeof(JBCFrame),
            new FrameworkPropertyMetadata(0.5, FrameworkPropertyMetadataOptions.AffectsRender));

        #endregion

        #region "Clr" dependency property

        public static readonly DependencyProperty ClrProperty =
            DependencyProperty.Register("Clr",
            typeof(Color),
            typeof(JBCFrame),
            new FrameworkPropertyMetadata(Color.FromArgb(64, 0, 0, 127),
            FrameworkPropertyMetadataOptions.AffectsRender,
            PropertyChangedCallback));

        #endregion

        #region "ActualSz" dependency property

        /// <summary>
        /// AdaptFrame copies this from the text block on each run, so a value set from outside
        /// lasts only until the next layout.
        /// </summary>
        public static readonly DependencyProperty ActualSzProperty =
            DependencyProperty.Register("ActualSz",
            typeof(Size),
            typeof(JBCFrame),
            new FrameworkPropertyMetadata(new Size(0, 0),
            FrameworkPropertyMetadataOptions.AffectsMeasure,
            PropertyChangedCallback));

        #endregion

        #region "Angle" dependency property

        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register("Angle",
            typeof(double),
            typeof(JBCFrame),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender,
            PropertyChangedCallback));

        #endregion

        #region Backing fields

        public event PropertyChangedEventHandler PropertyChanged;
        private Rectangle textFrame;
        private JBCTextBlock textBlock;
        /// <summary>
        /// A single brush is reused as the fill; the callback changes its color instead of creating
        /// a new brush.
        /// </summary>
        private SolidColorBrush br;
        /// <summary>
        /// Snapshot fields are filled by BackupData and read back by RestoreData.
        /// </summary>
        private int bSz;
        private int bId;
        private double bOpacity;
        private Color bClr;
        private JBCCard.FramePos bPos;
        /// <summary>
        /// Holds the color kept by SaveState for RestoreState, apart from the backup snapshot.
        /// </summary>
        private Color dlgClr;
        private Canvas surface = new Canvas();

        #endregion

        #endregion

        #region INotifyPropertyChange

        /// <summary>
        /// Notify handler - observers subscribe fot any property changing in class.
        /// </summary>
        /// <param name="info">Name of changed property.</param>
        private void NotifyPropertyChanged(string info)
        {
            // The event is raised on every set made through a wrapper, even when the value did not
            // change.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        #region Public properties

        #region "Id" property wrapper

        public int Id
        {
            get { return (int)GetValue(IdProperty); }
            set
            {
                // Bindings, styles and animations write through SetValue and skip these wrappers,
                // so PropertyChanged is raised only for sets made through the CLR properties.
                SetValue(IdProperty, value);
                NotifyPropertyChanged("Id");
            }
        }

        #endregion

        #region "Sz" property wrapper

        public int Sz
        {
            get { return (int)GetValue(SzProperty); }
            set
            {
                SetValue(SzProperty, value);
                NotifyPropertyChanged("Sz");
            }
        }

        #endregion

        #region "Pos" property wrapper

        public JBCCard.FramePos Pos
        {
            get { return (JBCCard.FramePos)GetValue(PosProperty); }
            set
            {
                SetValue(PosProperty, value);
                NotifyPropertyChanged("Pos");
            }
        }

        #endregion

        #region "Opacity" property wrapper

        public double Opacity
        {
            get { return (double)GetValue(OpacityProperty); }
            set
            {
                SetValue(OpacityProperty, value);
                NotifyPropertyChanged("Opacity");
            }
        }

        #endregion

        #region "Clr" property wrapper

        public Color Clr
        {
            get { return (Color)GetValue(ClrProperty); }
            set
            {
                SetValue(ClrProperty, value);
                NotifyPropertyChanged("Clr");
            }
        }

        #endregion

        #region "ActualSz" property wrapper

        public Size ActualSz
        {
            get { return (Size)GetValue(ActualSzProperty); }
            set
            {
                SetValue(ActualSzProperty, value);
                // textFrame must already exist here because AdaptFrame sets this property; the
                // constructor creates the rectangle before its first AdaptFrame call.
                this.textFrame.InvalidateVisual();
                NotifyPropertyChanged("ActualSz");
            }
        }

        #endregion

        #region "Angle" property wrapper

        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set
            {
                SetValue(AngleProperty, value);
                NotifyPropertyChanged("Angle");
            }
        }

        #endregion

        #region Read-only properties TextPos

        /// <summary>
        /// With no setter, the value changes only through SetValue on TextPosXProperty or
        /// TextPosYProperty, which also triggers the layout callback.
        /// </summary>
        public double TextPosX
        {
            get { return (double)GetValue(TextPosXProperty); }
        }

        public double TextPosY
        {
            get { return (double)GetValue(TextPosYProperty); }
        }

        #endregion

        #region BackupData (set in JBCCard)

        /// <summary>
        /// Only Sz, Pos and Clr of the snapshot are exposed; the backed-up Id and Opacity stay
        /// private.
        /// </summary>
        public int BSz
        {
            get { return bSz; }
        }

        internal JBCCard.FramePos BPos
        {
            get { return bPos; }
        }

        public Color BClr
        {
            get { return bClr; }
        }

        #endregion

        #endregion

        #region Ctor and clean task

        /// <summary>
        /// Frame ctor, frame is added to surface.
        /// </summary>
        /// <param name="surface"></param>
        public JBCFrame(Canvas surface, JBCTextBlock textBlock)
        {
            // Save writes this value at the start of each record.
            version = 1.0;
            this.textBlock = textBlock;

            this.br = new SolidColorBrush();
            this.surface = surface;

            // The fill is set only in the change callback, so the rectangle has none until a
            // property with that callback first changes.
            this.textFrame = new Rectangle();
            this.textFrame.Stroke = Brushes.Black;
            this.textFrame.StrokeThickness = 0.5;
            this.textFrame.RenderTransformOrigin = new Point(0.5, 0.5);

            surface.Children.Add(this.textFrame);
            Panel.SetZIndex(this.textFrame, 2);

            // The first layout copies the text block's size into ActualSz, which fires the
            // callback when that size is not 0 by 0.
            AdaptFrame();

        }

        public void Clear()
        {
            // Only the rectangle leaves the canvas; the object keeps its references, and later
            // property changes still lay out the detached rectangle.
            surface.Children.Remove(textFrame);
        }

        #endregion

        #region Adapt frame

        /// <summary>
        /// Adjust frame according to position, colour, size etc.
        /// </summary>
        private void AdaptFrame()
        {
            int edgeThickness = 2;
            int strokeThickness = 2;
            int strokeSz = 0;

            double posX = 0;
            double posY = 0;

            Point origin = new Point();

            //Rotation goes from text size - make sure do that before
            //moving things around!
            RotateTransform rotTr = new RotateTransform(Angle);

            // When the text block's size differs from the stored one, this set fires the callback,
            // which runs AdaptFrame once more inside this call; the nested run finds the value
            // unchanged and goes no deeper.
            this.ActualSz = textBlock.ActualSz;

            // This is the margin on each side: with Sz 7 it is 7 * 2 + 2 = 16, so text 20 high
            // gets a frame 52 high.
            strokeSz = Sz * strokeThickness + edgeThickness;

            this.textFrame.Height = ActualSz.Height + strokeSz * 2;

            posX = TextPosX - strokeSz;
            posY = TextPosY - strokeSz;

            switch (Pos)
            {
                case JBCCard.FramePos.None:
                    {
                        // Zero size hides the frame, and origin.X keeps its default of 0.
                        textFrame.Width = textFrame.Height = 0;

                        break;
                    }
                case JBCCard.FramePos.Exact:
                    {
                        // The pivot (w/2 + s)/(w + 2s) always equals 0.5, the text's horizontal
                        // center, e.g. (50 + 16)/132 for w = 100.
                        textFrame.Width = ActualSz.Width + strokeSz * 2;
                        // The guard avoids dividing by zero, leaving origin.X at 0 when the width
                        // is zero.
                        if (textFrame.Width != 0)
                            origin.X = (textBlock.ActualSz.Width / 2 + strokeSz) / textFrame.Width;

                        break;
                    }
                case JBCCard.FramePos.Left:
                    {
                        // Canvas ActualWidth is 0 before the canvas is laid out, so the width then
                        // falls back to twice the text width.
                        textFrame.Width = 2 * Math.Max(surface.ActualWidth, textBlock.ActualSz.Width);
                        // The right edge stays one margin past the text's right end, as in Exact,
                        // so the band extends leftward; with a 300-wide canvas, 100-wide text and
                        // margin 16, width is 600 and posX moves left by 468.
                        posX -= textFrame.Width - ActualSz.Width - strokeSz * 2;
                        if (textFrame.Width != 0)
                           origin.X = (textBlock.ActualSz.Width / 2 + textFrame.Width - ActualSz.Width - strokeSz) / textFrame.Width;

                        break;
                    }
                case JBCCard.FramePos.Right:
                    {
                        // The left edge stays where Exact puts it, so the band extends rightward.
                        textFrame.Width = 2 * Math.Max(surface.ActualWidth, textBlock.ActualSz.Width);
                        // With the same numbers the pivot is (50 + 16)/600, about 0.11.
                        if (textFrame.Width != 0)
                            origin.X = (textBlock.ActualSz.Width / 2 + strokeSz) / textFrame.Width;

                        break;
                    }
                case JBCCard.FramePos.Cardlong:
                    {
                        // For a 300 by 400 canvas the width is 800, and the band shifts left by
                        // half its surplus over the text width, 350 for 100-wide text.
                        textFrame.Width = 2 * Math.Max(surface.ActualWidth, surface.ActualHeight);
                        posX -= (textFrame.Width - ActualSz.Width) / 2;
                        // The pivot lands on the text center: (50 + 350 + 16)/800 = 0.52 with
                        // those numbers.
                        if (textFrame.Width != 0)
                          origin.X = (textBlock.ActualSz.Width / 2 + (textFrame.Width - ActualSz.Width) / 2 + strokeSz) / textFrame.Width;


                        break;
                    }
            }
            origin.Y = 0.5; //This will always be in half

            // Rotation turns about the computed pivot, so in every mode the frame turns around the
            // text center.
            this.textFrame.RenderTransformOrigin = origin;
            this.textFrame.RenderTransform = rotTr;
            Canvas.SetLeft(this.textFrame, posX);
            Canvas.SetTop(this.textFrame, posY);

            surface.InvalidateVisual();
        }

        /// <summary>
        /// WPF calls this only when the stored value of one of the seven registered properties
        /// actually changes.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            JBCFrame frame = (JBCFrame)dependencyObject;
            // The fill is recolored and the whole layout recomputed even when only the color
            // changed.
            frame.br.Color = frame.Clr;

            frame.textFrame.Fill = frame.br;

            frame.AdaptFrame();
        }

        #endregion

        #region Backup and restore

        /// <summary>
        /// Backup properties.
        /// </summary>
        public void BackupData()
        {
            // Angle and the text position are not part of the snapshot.
            this.bSz = this.Sz;
            this.bId = this.Id;
            this.bPos = this.Pos;
            this.bOpacity = this.Opacity;

            this.bClr = this.Clr;
        }

        /// <summary>
        /// Restore properties.
        /// </summary>
        public void RestoreData()
        {
            // Each set goes through its wrapper, so every changed value among Sz, Pos and Clr
            // triggers its own AdaptFrame run.
            this.Sz = this.bSz;
            this.Id = this.bId;
            this.Pos = this.bPos;
            this.Opacity = this.bOpacity;

            this.Clr = this.bClr;
        }

        #endregion

        #region Save/restore state

        /// <summary>
        /// Save state - in this case colour, since this is the
        /// only changeable property in this version.
        /// </summary>
        public void SaveState()
        {
            // This copies the backup color, not the current Clr, so it holds whatever the latest
            // BackupData captured.
            this.dlgClr = this.bClr;
        }

        /// <summary>
        /// Reset colour to state.
        /// </summary>
        public void RestoreState()
        {
            this.Clr = this.dlgClr;
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Save properties to file.
        /// </summary>
        /// <param name="writer">BinaryWriter</param>
        public void Save(BinaryWriter writer)
        {
            // The record layout is version and Opacity as doubles, Pos and Sz as 32-bit ints, then
            // one byte each for A, R, G and B; Load reads in this order, and Id and Angle are not
            // saved.
            writer.Write(version);
            writer.Write((int)Pos);
            writer.Write(Sz);
            writer.Write(Opacity);
            writer.Write(Clr.A);
            writer.Write(Clr.R);
            writer.Write(Clr.G);
            writer.Write(Clr.B);
        }

        /// <summary>
        /// Load properties from file.
        /// </summary>
        /// <param name="reader">BinaryReader</param>
        public void Load(BinaryReader reader)
        {
            try
            {
                // The read version replaces the field but does not change how the rest of the
                // record is read.
                this.version = reader.ReadDouble();

                // Pos, Sz and Clr are applied through their wrappers as they are read, so each
                // change lays out the frame again at once.
                this.Pos = (JBCCard.FramePos)reader.ReadInt32();
                this.Sz = reader.ReadInt32();
                this.Opacity = reader.ReadDouble();
                byte a = reader.ReadByte();
                byte r = reader.ReadByte();
                byte g = reader.ReadByte();
                byte b = reader.ReadByte();
                this.Clr = Color.FromArgb(a, r, g, b);
            }
            catch (Exception ex)
            {
                // On a read error, values read before it stay applied and the reader is left
                // mid-record. The error goes to a message box and on to the caller, which stops
                // reading.
                System.Windows.Forms.MessageBox.Show("Error: " + ex);
                throw;
            }

        }

        #endregion

    }
}
