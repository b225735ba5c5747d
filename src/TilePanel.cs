using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace PrivaTra
{
    /// <summary>
    /// A panel that shows its children as equal tiles, Columns x Rows to a page, row by row. Only
    /// the page CurrentDisplayPage is shown. A click on a tile selects it, and the selected tile
    /// is framed.
    /// </summary>
    public class TilePanel : Panel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        // Gap between a tile and the edge of its cell, where the selection frame is drawn.
        private const double TileMargin = 4;

        public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns",
        typeof(int), typeof(TilePanel), new FrameworkPropertyMetadata(
        0,
        FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
        PageSizeChangedCallback));

        public static readonly DependencyProperty RowsProperty = DependencyProperty.Register("Rows",
        typeof(int), typeof(TilePanel), new FrameworkPropertyMetadata(
        0,
        FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
        PageSizeChangedCallback));

        public static readonly DependencyProperty CurrentDisplayPageProperty = DependencyProperty.Register("CurrentDisplayPage",
        typeof(int), typeof(TilePanel), new FrameworkPropertyMetadata(
        0,
        FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        //Index of the selected child
        public static readonly DependencyProperty SelectedElementProperty = DependencyProperty.Register("SelectedElement",
        typeof(int), typeof(TilePanel), new FrameworkPropertyMetadata(
        0,
        FrameworkPropertyMetadataOptions.AffectsRender,
        SelectedElementChangedCallback));

        #region Properties
        public int Columns
        {
            get { return (int)GetValue(ColumnsProperty); }
            set
            {
                SetValue(ColumnsProperty, value);
                NotifyPropertyChanged("Columns");
            }
        }

        public int Rows
        {
            get { return (int)GetValue(RowsProperty); }
            set
            {
                SetValue(RowsProperty, value);
                NotifyPropertyChanged("Rows");
            }
        }

        /// <summary>
        /// Kept between the first page and the last one that holds a tile.
        /// </summary>
        public int CurrentDisplayPage
        {
            get { return (int)GetValue(CurrentDisplayPageProperty); }
            set
            {
                int tilesOnPage = Columns * Rows;
                int lastPage = (tilesOnPage == 0) ? 0 : (InternalChildren.Count - 1) / tilesOnPage;
                SetValue(CurrentDisplayPageProperty, Math.Max(0, Math.Min(value, lastPage)));
                NotifyPropertyChanged("CurrentDisplayPage");
            }
        }

        public int SelectedElement
        {
            get { return (int)GetValue(SelectedElementProperty); }
            set
            {
                SetValue(SelectedElementProperty, value);
                NotifyPropertyChanged("SelectedElement");
            }
        }

        /// <summary>
        /// The selection before the last change, whether a click or a set made it.
        /// </summary>
        public int PrevSelectedElement { get; private set; }
        #endregion

        public TilePanel()
        {
            // Registered here, so the selection is made before any handler attached later runs.
            MouseLeftButtonDown += new MouseButtonEventHandler(TilePanel_MouseLeftButtonDown);
        }

        private void TilePanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Set here as well, since a click that selects no other tile changes nothing below.
            PrevSelectedElement = SelectedElement;
            int i = InternalChildren.IndexOf(e.Source as UIElement);
            if (i >= 0)
                SelectedElement = i;
        }

        private static void SelectedElementChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            ((TilePanel)dependencyObject).PrevSelectedElement = (int)args.OldValue;
        }

        private static void PageSizeChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            // A smaller page count may leave the shown page past the last one.
            TilePanel panel = (TilePanel)dependencyObject;
            panel.CurrentDisplayPage = panel.CurrentDisplayPage;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(new Size(90, 90));
            }
            // The panel takes the room its parent gives it.
            return new Size(0, 0);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            for (int i = 0; i < InternalChildren.Count; i++)
            {
                Rect cell = CellOf(i, finalSize);
                if (!cell.IsEmpty)
                    cell.Inflate(-TileMargin, -TileMargin);
                // A tile off the shown page gets no room, and so is not shown.
                InternalChildren[i].Arrange(cell.IsEmpty ? new Rect(0, 0, 0, 0) : cell);
            }
            return finalSize;
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            Rect cell = CellOf(SelectedElement, RenderSize);
            if (!cell.IsEmpty)
                dc.DrawRectangle(null, new Pen(Brushes.DarkOrange, TileMargin), cell);
        }

        /// <summary>
        /// The cell of child i on the shown page, or Rect.Empty when it is not on that page.
        /// </summary>
        private Rect CellOf(int i, Size size)
        {
            int tilesOnPage = Columns * Rows;
            int place = i - CurrentDisplayPage * tilesOnPage;
            if (tilesOnPage == 0 || place < 0 || place >= tilesOnPage || i >= InternalChildren.Count)
                return Rect.Empty;
            double width = size.Width / Columns;
            double height = size.Height / Rows;
            return new Rect(place % Columns * width, place / Columns * height, width, height);
        }
    }
}
