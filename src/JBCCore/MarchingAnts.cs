/*
 * Draws a crawling dashed white outline around a JBCTextBlock on a canvas. The constructor adds
 * the rectangle to the canvas, starts a never-ending dash-offset animation and fits the rectangle
 * to the text. AdaptFrame does the fitting: it copies the text's size and position, pads them by
 * two units a side and rotates the rectangle by Angle. A change to any of the four dependency
 * properties, or a new CurTextBlock, runs AdaptFrame again, so the frame follows the text. Clear
 * takes the rectangle off the canvas.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xceed.Wpf.Toolkit;

namespace PrivaTra.JBCCore
{
    internal class MarchingAnts : JBCObj, INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to 50. The class only reads this value, and AdaptFrame places the frame from
        /// the text block's own position rather than from it.
        /// </summary>
        public static readonly DependencyProperty TextPosXProperty =
            DependencyProperty.Register("TextPosX", typeof(double), typeof(MarchingAnts), new FrameworkPropertyMetadata(50.0,
                FrameworkPropertyMetadataOptions.AffectsRender,
                PropertyChangedCallback));

        public static readonly DependencyProperty TextPosYProperty =
            DependencyProperty.Register("TextPosY", typeof(double), typeof(MarchingAnts), new FrameworkPropertyMetadata(50.0,
                FrameworkPropertyMetadataOptions.AffectsRender,
                PropertyChangedCallback));

        /// <summary>
        /// Starts at 0 by 0. AdaptFrame overwrites it with the text block's size on each run.
        /// </summary>
        public static readonly DependencyProperty ActualSzProperty =
            DependencyProperty.Register("ActualSz", typeof(Size), typeof(MarchingAnts), new FrameworkPropertyMetadata(new Size(0, 0),
                FrameworkPropertyMetadataOptions.AffectsRender,
                PropertyChangedCallback));

        /// <summary>
        /// Measured in degrees, as RotateTransform takes them. A change re-rotates the frame
        /// through the callback.
        /// </summary>
        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register("Angle", typeof (double), typeof (MarchingAnts),
                new FrameworkPropertyMetadata(0.0,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    PropertyChangedCallback));

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only by the ActualSz and Angle setters, so values set straight through SetValue
        /// reach bindings through dependency property change handling alone.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Swapping the target refits the frame at once to the new text's size and place.
        /// </summary>
        public JBCTextBlock CurTextBlock
        {
            set
            {
                textBlock = value;
                AdaptFrame();
            }
            get { return textBlock; }
        }

        public Size ActualSz
        {
            get { return (Size) GetValue(ActualSzProperty); }
            set 
            {
                SetValue(ActualSzProperty, value);
                NotifyPropertyChanged("ActualSz");
            }
        }

        public double Angle
        {
            get { return (double) GetValue(AngleProperty); }
            set
            {
                SetValue(AngleProperty, value);
                NotifyPropertyChanged("Angle");
            }
        }

        public double TextPosX
        {
            get { return (double)GetValue(TextPosXProperty); }
        }

        public double TextPosY
        {
            get { return (double)GetValue(TextPosYProperty); }
        }

        private Canvas surface = new Canvas();
        private Rectangle textFrame;
        private JBCTextBlock textBlock;
        private SolidColorBrush br;

        public MarchingAnts(Canvas surface, JBCTextBlock textBlock)
        {
            this.textBlock = textBlock;
            br = new SolidColorBrush();
            this.surface = surface;
            textFrame = new Rectangle();
            textFrame.Stroke = Brushes.White;
            textFrame.StrokeThickness = 2;
            textFrame.StrokeDashArray = new DoubleCollection { 2, 4 };
            textFrame.RenderTransformOrigin = new Point(0.5, 0.5);
            surface.Children.Add(textFrame);
            Panel.SetZIndex(textFrame, 4);
            var animate = new DoubleAnimation();
            animate.From = 0;
            animate.To = 6;
            animate.Duration = TimeSpan.FromSeconds(1);
            animate.AutoReverse = false;
            animate.RepeatBehavior = RepeatBehavior.Forever;
            // Moving the dash offset makes the dashes crawl along the outline. Each second it moves
            // one whole dash period (2 + 4), so the restart from 0 does not show.
            textFrame.BeginAnimation(Rectangle.StrokeDashOffsetProperty, animate);
            AdaptFrame();
        }

        /// <summary>
        /// Only takes the outline off the canvas this instance was given. The object keeps its
        /// fields.
        /// </summary>
        public void Clear()
        {
            surface.Children.Remove(textFrame);
        }

        private void AdaptFrame()
        {

            Int32 padding = 2;
            double x = 0;
            double y = 0;
            Point p = new Point();
            // Built from the current Angle before sizing and applied after it.
            var transform = new RotateTransform(Angle);

            // If this size differs from the stored one, SetValue re-enters AdaptFrame through the
            // callback. The inner run stores the same size again, which raises no further change,
            // so the nesting stops at one level.
            ActualSz = textBlock.ActualSz;
            textFrame.Height = ActualSz.Height + padding * 2;
            textFrame.Width = ActualSz.Width + padding * 2;

            // For example, text 100 by 20 at (10, 30) gives a 104 by 24 frame at (8, 28), two
            // units clear on each side.
            x = textBlock.TextPosX - padding;
            y = textBlock.TextPosY - padding;

            p.X = p.Y = 0.5;

            // The padding is the same on every side, so the frame's centre is the text's centre,
            // about which the text rotates.
            textFrame.RenderTransformOrigin = p;
            textFrame.RenderTransform = transform;

            Canvas.SetLeft(textFrame, x);
            Canvas.SetTop(textFrame, y);

        }

        /// <summary>
        /// Shared by all four registered properties, so a change to any of them refits the whole
        /// frame.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            var marchingAnts = (MarchingAnts) dependencyObject;
            marchingAnts.AdaptFrame();
        }


    }
}
