/*
 * Wraps a WPF TextBlock that sits on a card's Canvas and exposes its font, text, position,
 * alignment, angle and colour as dependency properties. Their change callbacks push the new values
 * onto the TextBlock. Font and text changes also remeasure the block, store the size in the owner
 * card's frame chosen by Id, and ask the card to rearrange its text. Mouse handlers work with an
 * attached Drag behaviour: clicking makes this the card's current block, and dragging feeds the
 * canvas position back into the properties and records undo steps. Snapshots of the properties
 * serve undo and the properties dialog, and Load and Save read and write the same fields in the
 * same order.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Input;
using System.IO;
using JBCBehavioursLib;

namespace PrivaTra.JBCCore
{
    /// <summary>
    /// One movable text item of a JBCCard; the owner supplies the frame list indexed by Id, the
    /// undo recorder and the current-block and layout state.
    /// </summary>
    class JBCTextBlock : JBCObj, INotifyPropertyChanged
    {
        /// <summary>
        /// Font name, size, style and text change the text's measured size, so they use
        /// FontOrTextChangedCallback, which also remeasures and rearranges the card; the others only
        /// restyle or move the block.
        /// </summary>
        public static readonly DependencyProperty FntNameProperty = DependencyProperty.Register("FntName", typeof(string), typeof(JBCTextBlock), new FrameworkPropertyMetadata("Arial", FrameworkPropertyMetadataOptions.AffectsRender, FontOrTextChangedCallback));
        /// <summary>
        /// FntSz is not used as FontSize directly; FontOrTextChangedCallback scales it by 72/96, so
        /// the default 32 gives a TextBlock FontSize of 24.
        /// </summary>
        public static readonly DependencyProperty FntSzProperty = DependencyProperty.Register("FntSz", typeof(int), typeof(JBCTextBlock), new FrameworkPropertyMetadata(32, FrameworkPropertyMetadataOptions.AffectsRender, FontOrTextChangedCallback));
        public static readonly DependencyProperty FntStyleProperty = DependencyProperty.Register("FntStyle", typeof(JBCCard.TextStyle), typeof(JBCTextBlock), new FrameworkPropertyMetadata(JBCCard.TextStyle.Regular, FrameworkPropertyMetadataOptions.AffectsRender, FontOrTextChangedCallback));
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(JBCTextBlock), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, FontOrTextChangedCallback));
        /// <summary>
        /// TextPosX and TextPosY become the TextBlock's Canvas Left and Top in
        /// PropertyChangedCallback.
        /// </summary>
        public static readonly DependencyProperty TextPosXProperty = DependencyProperty.Register("TextPosX", typeof(double), typeof(JBCTextBlock), new FrameworkPropertyMetadata(50.0, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedCallback));
        public static readonly DependencyProperty TextPosYProperty = DependencyProperty.Register("TextPosY", typeof(double), typeof(JBCTextBlock), new FrameworkPropertyMetadata(50.0, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedCallback));
        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(JBCTextBlock), new FrameworkPropertyMetadata(TextAlignment.Center, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedCallback));
        public static readonly DependencyProperty AngleProperty = DependencyProperty.Register("Angle", typeof(double), typeof(JBCTextBlock), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedCallback));
        /// <summary>
        /// Default colour is opaque white; the constructor switches it to opaque black when blank
        /// is true.
        /// </summary>
        public static readonly DependencyProperty ClrProperty = DependencyProperty.Register("Clr", typeof(Color), typeof(JBCTextBlock), new FrameworkPropertyMetadata(Color.FromArgb(255, 255, 255, 255), FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedCallback));
        /// <summary>
        /// Id has no callback, so changing it redraws nothing; it only chooses which owner.frame
        /// entry later font or text changes update.
        /// </summary>
        public static readonly DependencyProperty IdProperty = DependencyProperty.Register("Id", typeof(int), typeof(JBCTextBlock), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ActualSzProperty = DependencyProperty.Register("ActualSz", typeof(Size), typeof(JBCTextBlock), new FrameworkPropertyMetadata(new Size(0.0, 0.0), FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Raised by every CLR setter after SetValue, even when the value is unchanged and the
        /// dependency callback therefore did not run.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        public string FntName
        {
            get { return (string)GetValue(FntNameProperty); }
            // SetValue runs the property's callback synchronously, so the TextBlock is already
            // updated when listeners get the notification.
            set { SetValue(FntNameProperty, value); NotifyPropertyChanged("FntName"); }
        }
        public int FntSz
        {
            get { return (int)GetValue(FntSzProperty); }
            set { SetValue(FntSzProperty, value); NotifyPropertyChanged("FntSz"); }
        }
        public JBCCard.TextStyle FntStyle
        {
            get { return (JBCCard.TextStyle)GetValue(FntStyleProperty); }
            set { SetValue(FntStyleProperty, value); NotifyPropertyChanged("FntStyle"); }
        }
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); NotifyPropertyChanged("Text"); }
        }
        public double TextPosX
        {
            get { return (double)GetValue(TextPosXProperty); }
            set { SetValue(TextPosXProperty, value); NotifyPropertyChanged("TextPosX"); }
        }
        public double TextPosY
        {
            get { return (double)GetValue(TextPosYProperty); }
            set { SetValue(TextPosYProperty, value); NotifyPropertyChanged("TextPosY"); }
        }
        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); NotifyPropertyChanged("TextAlignment"); }
        }
        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); NotifyPropertyChanged("Angle"); }
        }
        public Color Clr
        {
            get { return (Color)GetValue(ClrProperty); }
            set { SetValue(ClrProperty, value); NotifyPropertyChanged("Clr"); }
        }
        public int Id
        {
            get { return (int)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); NotifyPropertyChanged("Id"); }
        }
        public Size ActualSz
        {
            get
            {
                // Measuring with infinite room keeps the text from wrapping or clipping, and
                // arranging at the desired size makes ActualWidth and ActualHeight match the
                // current text; each read forces this layout pass.
                textBlock.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                textBlock.Arrange(new Rect(0, 0, textBlock.DesiredSize.Width, textBlock.DesiredSize.Height));
                return new Size(textBlock.ActualWidth, textBlock.ActualHeight);
            }
        }

        JBCCard owner;
        TextBlock textBlock;
        /// <summary>
        /// One brush is reused; PropertyChangedCallback changes its Color in place and reassigns it
        /// as Foreground.
        /// </summary>
        SolidColorBrush br;
        /// <summary>
        /// The Drag behaviour moves the TextBlock on the canvas; textBlock_MouseMove copies its
        /// Canvas Left and Top back into TextPosX and TextPosY.
        /// </summary>
        Drag behaviour;
        Canvas drawSurface;
        /// <summary>
        /// True between left button down and up on the block, so that only moves made during a drag
        /// change the owner's CurTextLayout.
        /// </summary>
        public bool lmb_down = false;

        // Intra-object parameters container
        public struct Params
        {
            public string FntName;
            public string Text;
            public int FntSz;
            public int Id;
            public JBCCard.TextStyle FntStyle;
            public double TextPosX;
            public double TextPosY;
            public double Angle;
            public TextAlignment TextAlignment;
            public Color Clr;
        };
        public Params param;

        /// <summary>
        /// These fields are written together with bParam in BackupData, so both always hold the
        /// same snapshot.
        /// </summary>
        private String bFntName;
        private String bText;
        private String storedText;
        private int bFntSz;
        private int bId;
        private JBCCard.TextStyle bFntStyle;
        private double bTextPosX;
        private double bTextPosY;
        private double bAngle;
        private TextAlignment bTextAlignment;
        private Color bClr;
        
        public String StoredText { get { return storedText; } set { storedText = value; } }
        public String BText { get { return bText; } }
        public String BFntName { get { return bFntName; } }
        public int BId { get { return bId; } }
        public int BFntSz { get { return bFntSz; } }
        internal JBCCard.TextStyle BFntStyle { get { return bFntStyle; } }
        public double BTextPosX { get { return bTextPosX; } }
        public double BTextPosY { get { return bTextPosY; } }
        public double BAngle { get { return bAngle; } }
        public TextAlignment BTextAlignment { get { return bTextAlignment; } }
        public Color BClr { get { return bClr; } }

        public Params bParam;	// Undo/Redo
        public Params dlgParam;	// Properties dlg.

        /// <summary>
        /// The constructor registers no callbacks of its own, so the TextBlock shows no text or
        /// position until a property changes, as it does through Load or the blank colour below.
        /// </summary>
        public JBCTextBlock(Canvas surface, JBCCard owner, bool blank = false)
        {
            version = 1.0;
            this.owner = owner;
            drawSurface = surface;
            br = new SolidColorBrush();

            textBlock = new TextBlock();
            // A centre origin makes the RotateTransform from Angle turn the text about its middle
            // instead of its top-left corner.
            textBlock.RenderTransformOrigin = new Point(0.5, 0.5);
            textBlock.MouseLeftButtonDown += textBlock_MouseLeftButtonDown;
            textBlock.MouseLeftButtonUp += textBlock_MouseLeftButtonUp;
            textBlock.MouseMove += textBlock_MouseMove;
            behaviour = new Drag();
            Interaction.GetBehaviors(textBlock).Add(behaviour);
            surface.Children.Add(textBlock);
            // Z index 3 sets the text's stacking order among the canvas children.
            Canvas.SetZIndex(textBlock, 3);

            // Setting Clr runs PropertyChangedCallback, which also applies the default position,
            // alignment and angle.
            if(blank) Clr = Color.FromArgb(255, 0, 0, 0);
        }

        public void Clear()
        {
            // Only detaches the TextBlock from the canvas; its mouse handlers and Drag behaviour
            // stay attached to it.
            drawSurface.Children.Remove(textBlock);
        }

        void textBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Record TextBlock change that can be done only in KU_Mode.
            if (this != owner.CurTextBlock)
            {
                // Selecting a different block is recorded together with the previous current block
                // and frame, so undo can switch back; owner.frame[Id] needs Id to be a valid
                // index.
                owner.UnDo.InsertInUnDoRedoForChangeCurTextBlock(this, owner.CurTextBlock, owner.frame[Id], owner.CurFrame, owner);
            }
            owner.CurTextBlock = this;
            owner.CurFrame = owner.frame[Id];
            // The snapshot taken here is what textBlock_MouseLeftButtonUp compares against to
            // decide whether the block moved.
            BackupData();	// for undo/redo

            lmb_down = true;
        }

        void textBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            lmb_down = false;

            // Record TextBlock position
            if (TextPosX != bTextPosX || TextPosY != bTextPosY)
            {
                owner.UnDo.InsertInUnDoRedoForChangeTextPos(owner.CurTextLayout, owner.PrevTextLayout, new Point(TextPosX, TextPosY), new Point(bTextPosX, bTextPosY), owner);
            }
        }

        void textBlock_MouseMove(object sender, MouseEventArgs e)
        {
            // This runs on every mouse move over the block, even with no button held; without a
            // drag, Left and Top are unchanged and writing them back has no visible effect.
            double top, left;
            top = Canvas.GetTop(textBlock);
            left = Canvas.GetLeft(textBlock);
            TextPosY = top;
            TextPosX = left;

            // The layout change is made only while the button is held, so hovering never alters
            // CurTextLayout.
            if(lmb_down) owner.CurTextLayout = 10;
        }
        
        private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            JBCTextBlock r = (JBCTextBlock)dependencyObject;
            // Every non-font change reapplies colour, position, alignment and rotation together,
            // so the order in which these properties are set does not matter.
            r.br.Color = r.Clr;
            r.textBlock.Foreground = r.br;
            Canvas.SetLeft(r.textBlock, r.TextPosX);
            Canvas.SetTop(r.textBlock, r.TextPosY);
            r.textBlock.TextAlignment = r.TextAlignment;
            RotateTransform rt = new RotateTransform(r.Angle);
            r.textBlock.RenderTransform = rt;
        }

        private static void FontOrTextChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            JBCTextBlock r = (JBCTextBlock)dependencyObject;
            // Example: FntSz 40 becomes FontSize 40 × 0.75 = 30.
            r.textBlock.FontSize = (r.FntSz * (72.0 / 96.0));
            r.textBlock.FontFamily = new FontFamily(r.FntName);
            r.textBlock.Text = r.Text;
            
            // Regular and Bold give upright text, and any other style gives italic; weight is bold
            // only for Bold and BoldItalic. For example, BoldItalic gives Italic with Bold.
            if(r.FntStyle == JBCCard.TextStyle.Regular || r.FntStyle == JBCCard.TextStyle.Bold) r.textBlock.FontStyle = FontStyles.Normal;
            else r.textBlock.FontStyle = FontStyles.Italic;

            if(r.FntStyle == JBCCard.TextStyle.Bold || r.FntStyle == JBCCard.TextStyle.BoldItalic) r.textBlock.FontWeight = FontWeights.Bold;
            else r.textBlock.FontWeight = FontWeights.Regular;

            // Update card notification.
            // owner.frame is indexed by Id, so Id must already be a valid frame index whenever
            // font, size, style or text change, including during Load.
            r.owner.frame[r.Id].ActualSz = r.ActualSz;
            // Invalidating the canvas first and then calling ArrangeText lets the card lay out its
            // text using the frame size stored just above.
            r.drawSurface.InvalidateVisual();
            r.owner.ArrangeText();
        }

        /// <summary>
        /// Copies the current property values into both bParam and the b-fields, which undo, drag
        /// tracking and SaveState read later.
        /// </summary>
        public void BackupData()
        {
            bParam.FntName = bFntName = FntName;
            bParam.FntSz = bFntSz = FntSz;
            bParam.FntStyle = bFntStyle = FntStyle;
            bParam.Text = bText = Text;
            bParam.TextPosX = bTextPosX = TextPosX;
            bParam.TextPosY = bTextPosY = TextPosY;
            bParam.TextAlignment = bTextAlignment = TextAlignment;
            bParam.Angle = bAngle = Angle;
            bParam.Clr = bClr = Clr;
            bParam.Id = bId = Id;
        }

        /// <summary>
        /// Each assignment goes through a CLR setter, so the four font and text values each trigger
        /// a remeasure and ArrangeText. Id is restored last, so those callbacks use the Id in
        /// effect before the restore.
        /// </summary>
        public void RestoreData()
        {
            param.FntName = FntName = bFntName;
            param.FntSz = FntSz = bFntSz;
            param.FntStyle = FntStyle = bFntStyle;
            param.Text = Text = bText;
            param.TextPosX = TextPosX = bTextPosX;
            param.TextPosY = TextPosY = bTextPosY;
            param.TextAlignment = TextAlignment = bTextAlignment;
            param.Angle = Angle = bAngle;
            param.Clr = Clr = bClr;
            param.Id = Id = bId;
        }

        /// <summary>
        /// Copies the last BackupData snapshot, not the current property values, so BackupData must
        /// run before this for the dialog to get fresh values.
        /// </summary>
        public void SaveState()
        {
            dlgParam = bParam;
        }

        /// <summary>
        /// Uses the same order as RestoreData, with Id last, but leaves param unchanged.
        /// </summary>
        public void RestoreState()
        {
            FntName = dlgParam.FntName;
            FntSz = dlgParam.FntSz;
            FntStyle = dlgParam.FntStyle;
            Text = dlgParam.Text;
            TextPosX = dlgParam.TextPosX;
            TextPosY = dlgParam.TextPosY;
            TextAlignment = dlgParam.TextAlignment;
            Angle = dlgParam.Angle;
            Clr = dlgParam.Clr;
            Id = dlgParam.Id;
        }
        
        /// <summary>
        /// The read order must match Save field by field; Id is not stored, so it must already be
        /// set before loading. Enums are cast from Int32 without a range check.
        /// </summary>
        public void Load(BinaryReader reader)
        {
            try
            {
                // The stored version replaces the in-memory one, but nothing below branches on it.
                version = reader.ReadDouble();
                FntSz = reader.ReadInt32();
                FntName = reader.ReadString();
                FntStyle = (JBCCard.TextStyle)reader.ReadInt32();
                Text = reader.ReadString();
                TextPosX = reader.ReadDouble();
                TextPosY = reader.ReadDouble();
                TextAlignment = (TextAlignment)reader.ReadInt32();
                Angle = reader.ReadDouble();
                // Colour is stored as four bytes in A, R, G, B order and rebuilt with
                // Color.FromArgb.
                byte a = reader.ReadByte();
                byte r = reader.ReadByte();
                byte g = reader.ReadByte();
                byte b = reader.ReadByte();
                Clr = Color.FromArgb(a, r, g, b);
            }
            catch (Exception exc)
            {
                // The error is shown and passed on, so the caller stops reading; fields read before
                // the failure keep their new values.
                System.Windows.Forms.MessageBox.Show("Error: " + exc);
                throw;
            }
        }

        /// <summary>
        /// Strings are written with BinaryWriter's length prefix, which BinaryReader.ReadString in
        /// Load expects.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            try
            {
                writer.Write(version);
                writer.Write(FntSz);
                writer.Write(FntName);
                writer.Write((int)FntStyle);
                writer.Write(Text);
                writer.Write(TextPosX);
                writer.Write(TextPosY);
                writer.Write((int)TextAlignment);
                writer.Write(Angle);
                writer.Write(Clr.A);
                writer.Write(Clr.R);
                writer.Write(Clr.G);
                writer.Write(Clr.B);
            }
            catch (Exception exc)
            {
                // Passed on, so the caller writes no further records after a partial one.
                System.Windows.Forms.MessageBox.Show("Error: " + exc);
                throw;
            }
        }
    }
}
