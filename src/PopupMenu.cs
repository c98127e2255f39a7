using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace SL4PopupMenu
{
    // A menu shown in a Popup at the pointer, opened from right-click, hover and left-click zones.
    public class PopupMenu
    {
        public Popup MenuPopup { get; private set; }

        UIElement rightClickZone;
        StackPanel itemsPanel = new StackPanel();
        Point? rightClickedPoint; // Where the menu was last opened by a right-click; null when it was last opened otherwise.

        public PopupMenu(UIElement rightClickZone)
        {
            this.rightClickZone = rightClickZone;
            var menuBorder = new Border { Background = new SolidColorBrush(Colors.White), BorderBrush = new SolidColorBrush(Colors.Gray), BorderThickness = new Thickness(1), Child = itemsPanel };
            menuBorder.MouseLeave += (sender, e) => MenuPopup.IsOpen = false;
            MenuPopup = new Popup { Child = menuBorder };

            // Handling the down event keeps the plug-in's own menu away and lets MouseRightButtonUp be raised.
            rightClickZone.MouseRightButtonDown += (sender, e) => e.Handled = true;
            rightClickZone.MouseRightButtonUp += (sender, e) => Open(e.GetPosition(null), true);
        }

        public void AddHoverPopupZones(params UIElement[] zones)
        {
            foreach (var zone in zones)
                zone.MouseEnter += (sender, e) => Open(e.GetPosition(null), false);
        }

        public void AddLeftClickPopupZones(params UIElement[] zones)
        {
            foreach (var zone in zones)
                zone.MouseLeftButtonUp += (sender, e) => Open(e.GetPosition(null), false);
        }

        public void AddMenuItem(UIElement item)
        {
            itemsPanel.Children.Add(item);
        }

        public void AddMenuItem(UIElement item, MouseButtonEventHandler clickHandler)
        {
            AddMenuItem(item);
            item.MouseLeftButtonUp += clickHandler;
            item.MouseLeftButtonUp += (sender, e) => MenuPopup.IsOpen = false;
        }

        public void AddMenuItem(string text, MouseButtonEventHandler clickHandler)
        {
            AddMenuItem(new TextBlock { Text = text }, clickHandler);
        }

        public T Item<T>(int index) where T : UIElement
        {
            return (T)itemsPanel.Children[index];
        }

        public T GetRightClickedElement<T>() where T : UIElement
        {
            return rightClickedPoint.HasValue ? GetRightClickedElement<T>(rightClickedPoint.Value) : null;
        }

        // Topmost element of type T under the point, in the right-click zone.
        public T GetRightClickedElement<T>(Point point) where T : UIElement
        {
            return VisualTreeHelper.FindElementsInHostCoordinates(point, rightClickZone).OfType<T>().FirstOrDefault();
        }

        private void Open(Point position, bool byRightClick)
        {
            rightClickedPoint = byRightClick ? position : (Point?)null;
            MenuPopup.IsOpen = false; // Closed first so that Opened fires at every opening.
            // A few pixels up and left, so the pointer starts inside the menu and MouseLeave closes it.
            MenuPopup.HorizontalOffset = position.X - 5;
            MenuPopup.VerticalOffset = position.Y - 5;
            MenuPopup.IsOpen = true;
        }
    }
}
