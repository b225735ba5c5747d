using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace JBCBehavioursLib
{
    /// <summary>
    /// Lets the user drag an element that sits directly on a Canvas: the point pressed stays under
    /// the pointer. Only Canvas.Left and Canvas.Top change, and no mouse event is marked handled,
    /// so the element's own handlers still see every press, move and release.
    /// </summary>
    public class Drag : Behavior<UIElement>
    {
        private UIElement canvas;
        private Point grab;

        protected override void OnAttached()
        {
            AssociatedObject.MouseLeftButtonDown += Element_MouseLeftButtonDown;
            // The preview moves the element before its own MouseMove handlers read its position.
            AssociatedObject.PreviewMouseMove += Element_PreviewMouseMove;
            AssociatedObject.MouseLeftButtonUp += Element_MouseLeftButtonUp;
        }

        private void Element_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Positions are taken on the Canvas itself, so the Viewbox's scaling does not matter.
            canvas = VisualTreeHelper.GetParent(AssociatedObject) as UIElement;
            Point pointer = e.GetPosition(canvas);
            grab = new Point(pointer.X - Canvas.GetLeft(AssociatedObject), pointer.Y - Canvas.GetTop(AssociatedObject));
            AssociatedObject.CaptureMouse();
        }

        private void Element_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (!AssociatedObject.IsMouseCaptured)
                return;
            Point pointer = e.GetPosition(canvas);
            Canvas.SetLeft(AssociatedObject, pointer.X - grab.X);
            Canvas.SetTop(AssociatedObject, pointer.Y - grab.Y);
        }

        private void Element_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AssociatedObject.ReleaseMouseCapture();
        }
    }
}
