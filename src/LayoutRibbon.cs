/*
 * Lays its children side by side in equal-width slots and lifts one or more of them upward with a
 * render transform. Measure and arrange split the width evenly. Arrange also gives each child a
 * TransformGroup holding a scale and a translate, and AnimateTo later finds these by position. The
 * mouse enter, move and leave handlers, the left-button press handler and arrange all call
 * Animate: it raises the hovered child with a timed animation, drops the other children at once,
 * then snaps the child at ActiveLayout up. A press on a child stores that child's index in
 * ActiveLayout, which raises PropertyChanged.
 */
using System;
using System.Linq;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace PrivaTra
{
    /// <summary>
    /// A panel, containing N children elements. The children have the same size, each taking 1/N part of the panel. 
    /// One of the children is highlighted. If the mouse enters a child, the child is also highlighted. 
    /// If the user clicks on a child, it becomes highlighted (and the previously highlighted one is lowered). 
    /// The child that was highlighted by clicking stays highlighted while the mouse hovers over other children.
    /// </summary>
    public class LayoutRibbon : Panel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String info)
        {
            // With no subscribers the event is null, so nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        //Index of the selected child
        public static readonly DependencyProperty ActiveLayoutProperty = DependencyProperty.Register("ActiveLayout",
        typeof(int), typeof(LayoutRibbon), new FrameworkPropertyMetadata(
        0,
        FrameworkPropertyMetadataOptions.AffectsRender));

        //Animation distance
        private static readonly DependencyProperty AnimationDistanceProperty = DependencyProperty.Register("AnimationDistance",
        typeof(Size), typeof(LayoutRibbon), new FrameworkPropertyMetadata(
        new Size(10, 10),
        FrameworkPropertyMetadataOptions.AffectsMeasure));

        //Animation duration
        private static readonly DependencyProperty AnimationDurationProperty = DependencyProperty.Register("AnimationDuration",
        typeof(double), typeof(LayoutRibbon), new FrameworkPropertyMetadata(
        150.0,
        FrameworkPropertyMetadataOptions.AffectsMeasure));

        #region Properties
        //Which button is selected (and kept raised)
        public int ActiveLayout
        {
            get
            {
                return (int)GetValue(ActiveLayoutProperty);
            }
            set
            {
                SetValue(ActiveLayoutProperty, value);
                // Only assignments through this setter raise PropertyChanged, so code that calls
                // SetValue on ActiveLayoutProperty directly won't notify listeners.
                NotifyPropertyChanged("ActiveLayout");
            }
        }

        /// <summary>
        /// Only the Height is read, as the upward lift; the default is 10.
        /// </summary>
        private Size AnimationDistance
        {
            get
            {
                return (Size)GetValue(AnimationDistanceProperty);
            }
            set
            {
                SetValue(AnimationDistanceProperty, value);
            }
        }

        /// <summary>
        /// The value is in milliseconds, because MakeAnimation passes it to
        /// TimeSpan.FromMilliseconds; the default is 150.
        /// </summary>
        private double AnimationDuration
        {
            get
            {
                return (double)GetValue(AnimationDurationProperty);
            }
            set
            {
                SetValue(AnimationDurationProperty, value);
            }
        }
        #endregion

        public LayoutRibbon()
        {
            //Set up animation
            MouseMove += new MouseEventHandler(LayoutRibbonPanel_MouseMove);
            MouseEnter += new MouseEventHandler(LayoutRibbonPanel_MouseEnter);
            MouseLeave += new MouseEventHandler(LayoutRibbonPanel_MouseLeave);
            // The tunnelling Preview event reaches the panel before the children, so the press is
            // seen even when a child, such as a Button, marks MouseLeftButtonDown as handled.
            PreviewMouseLeftButtonDown += new MouseButtonEventHandler(LayoutRibbonPanel_PreviewMouseLeftButtonDown);
        }


        //Make all buttons equal. Input: maximum available size for children elements combined
        protected override Size MeasureOverride(Size availableSize)
        {
            // Each child gets an equal share of the width. For example, 300 wide with 3 children
            // gives slots 100 wide.
            Size availablePart = new Size(availableSize.Width / InternalChildren.Count, availableSize.Height);

            double width = 0;
            double height = 0;

            foreach (UIElement child in InternalChildren)
            {
                child.Measure(availablePart);
                width = Math.Max(width, child.DesiredSize.Width);
                height = Math.Max(height, child.DesiredSize.Height);
            }
            // The desired width is the count times the widest child, so every slot can fit the
            // widest one. Children wanting 40, 70 and 55 give 3 × 70 = 210.
            return new Size(InternalChildren.Count * width, height);

        }

        //Arange elements. Input: final size of panel
        protected override Size ArrangeOverride(Size finalSize)
        {
            Size availablePart = new Size(finalSize.Width / InternalChildren.Count, finalSize.Height);

            for (int i = 0; i < InternalChildren.Count; i++)
            {
                // The group is built only once per child, so later arrange passes reuse it and
                // don't replace transforms that are being animated.
                if (!(InternalChildren[i].RenderTransform is TransformGroup))
                {
                    //Arrange animations
                    InternalChildren[i].RenderTransformOrigin = new Point(0, 0.5);

                    var trGroup = new TransformGroup();
                    InternalChildren[i].RenderTransform = trGroup;
                    // The order matters: AnimateTo casts index 0 to ScaleTransform and index 1 to
                    // TranslateTransform.
                    trGroup.Children.Add(new ScaleTransform());
                    trGroup.Children.Add(new TranslateTransform());
                }

                // Slot i starts at i times the slot width. With a 300-wide panel and 3 children,
                // child 2 starts at x = 200.
                var rect = new Rect(new Point(i * availablePart.Width, 0), availablePart);
                InternalChildren[i].Arrange(rect);
            }

            //Animate active button
            Animate();

            return finalSize;
        }
        
        #region Graphics

        private void LayoutRibbonPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            Animate();
        }

        private void LayoutRibbonPanel_MouseEnter(object sender, MouseEventArgs e)
        {
            Animate();
        }

        private void LayoutRibbonPanel_MouseMove(object sender, MouseEventArgs e)
        {
            Animate();
        }

        private void LayoutRibbonPanel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            for (int i = 0; i < InternalChildren.Count; i++)
            {
                // If no child equals e.Source, ActiveLayout is left unchanged, but Animate still
                // runs.
                if (InternalChildren[i] == e.Source)
                {
                    ActiveLayout = i;
                    break;
                }
            }

            Animate();
        }


        /// <summary>
        /// The active child is handled last, so its immediate lift overrides what the loop set. It
        /// stays raised when the mouse is elsewhere, and any hover animation on it is cancelled.
        /// </summary>
        private void Animate()
        {
            //Enlarge children that is hovered, shrink others
            for (int i = 0; i < InternalChildren.Count; i++)
            {
                if (InternalChildren[i].IsMouseOver)
                {
                    // A negative Y moves the child up. With the defaults it rises 10 units over
                    // 150 ms. Because MouseMove calls this again and again, the animation restarts
                    // from the child's current position each time.
                    AnimateTo(InternalChildren[i], 0, 0, -AnimationDistance.Height, 1, 1, AnimationDuration);
                }
                else
                {
                    // A duration of 0 sends AnimateTo down its immediate branch, so children that
                    // aren't hovered drop back with no animation.
                    AnimateTo(InternalChildren[i], 0, 0, 0, 1, 1, 0);
                }
            }

            //Keep active child enlarged
            if (ActiveLayout >= 0 && ActiveLayout < InternalChildren.Count)
            {
                AnimateTo(InternalChildren[ActiveLayout], 0, 0, -AnimationDistance.Height, 1, 1, 0);
            }
        }

        private void AnimateTo(UIElement child, double r, double x, double y, double sX, double sY, double duration)
        {
            // The casts assume the group built in ArrangeOverride, so this must not run before a
            // child has been arranged.
            var trGroup = (TransformGroup)child.RenderTransform;
            var scale = (ScaleTransform)trGroup.Children[0];
            var translate = (TranslateTransform)trGroup.Children[1];

            if (duration == 0)
            {
                // Passing null removes the running animations. A running animation's value takes
                // precedence over a local value, so without this the assignments below would not
                // show.
                translate.BeginAnimation(TranslateTransform.XProperty, null);
                translate.BeginAnimation(TranslateTransform.YProperty, null);
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, null);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, null);
                translate.X = x;
                translate.Y = y;
                scale.ScaleX = sX;
                scale.ScaleY = sY;
            }
            else
            {
                translate.BeginAnimation(TranslateTransform.XProperty, MakeAnimation(x, duration));
                translate.BeginAnimation(TranslateTransform.YProperty, MakeAnimation(y, duration));
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, MakeAnimation(sX, duration));
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, MakeAnimation(sY, duration));
            }
        }

        private DoubleAnimation MakeAnimation(double to, double duration)
        {
            // No From value is given, so the animation starts from the property's current value.
            // For example, a duration of 150 becomes 0.15 seconds.
            var anim = new DoubleAnimation(to, TimeSpan.FromMilliseconds(duration));
            // The last 70 percent of the duration slows down toward the target.
            anim.DecelerationRatio = 0.7;
            return anim;
        }
        #endregion
    }
}
