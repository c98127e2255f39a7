using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SL4PopupMenu
{
    public partial class MainPage : UserControl
    {
        // Declaring variable into this class saves having to pass a reference to the PopupMenu into every event.
        PopupMenu popupMenu;
        CheckBox chkShowMore;

        public MainPage()
        {
            InitializeComponent();
            popupMenu = new PopupMenu(brdRightClickZone); // Instantiate PopupMenu class.
            popupMenu.AddHoverPopupZones(lblHoverZone); // Apply hoverMode popup to Label lblHoverZone.
            popupMenu.AddLeftClickPopupZones(lblLeftClickZone); // Apply leftClickMode popup to Label lblLeftClickZone.

            //------------------------POPUP MENU-------------------------------

            // Menu Item #1.
            popupMenu.AddMenuItem(new TextBlock() { Text = "Remove Item", FontWeight = FontWeights.Bold }, Menu_RemoveItem);
            // The Opened handler below only shows this item when a ListBoxItem is right-clicked.

            popupMenu.AddMenuItem(new Rectangle { HorizontalAlignment = HorizontalAlignment.Stretch, Width = 150, Height = 1, Fill = new SolidColorBrush(Colors.DarkGray) }); // Separator bar.

            // Menu Items #2 - #3.
            popupMenu.AddMenuItem(new TextBlock { Text = "Menu 1" }, Menu_DisplayClickedItem);
            popupMenu.AddMenuItem("Menu 2", Menu_DisplayClickedItem); // Overload that passes a string.

            // Checkbox item for toggling whether 'Menu 1' and 'Menu 2' are visible; they show only while it is checked.
            chkShowMore = new CheckBox { Content = "Show All" };
            chkShowMore.Unchecked += chkShowMore_ValueChanged;
            chkShowMore.Checked += chkShowMore_ValueChanged;
            // Called once by hand so the two items start collapsed, since the checkbox starts
            // unchecked and no Checked or Unchecked event fires for that initial state. Both event
            // arguments are null, so the handler must not use them.
            chkShowMore_ValueChanged(null, null);

            // Added last, after the call above, so index 4 holds the checkbox and indexes 2 and 3
            // still refer to the menu entries.
            popupMenu.AddMenuItem(chkShowMore);
            //-----------------------------------------------------------------

            popupMenu.MenuPopup.Opened += (sender, e) =>
            {     // This event happens before the popup is displayed.
                ListBoxItem rightClickedItem = popupMenu.GetRightClickedElement<ListBoxItem>();
                var header = popupMenu.Item<TextBlock>(0);
                var separator = popupMenu.Item<UIElement>(1);

                if (rightClickedItem != null)
                {
                    // Done here rather than at click time so the header names the entry the menu
                    // was opened over.
                    header.Text = "Remove " + rightClickedItem.Content;
                    separator.Visibility = header.Visibility = System.Windows.Visibility.Visible;
                }
                else separator.Visibility = header.Visibility = System.Windows.Visibility.Collapsed;
            };


            // make item under mouse pointer selected when right-clicking. (Only useful for ListBoxItems.)
            TestListBox.MouseRightButtonUp += (sender, e) =>
                    TestListBox.SelectedItem = popupMenu.GetRightClickedElement<ListBoxItem>(e.GetPosition(LayoutRoot));
        }


        private void Menu_DisplayClickedItem(object sender, MouseButtonEventArgs e)
        {
            // Only items built from a TextBlock report a name; other senders are ignored.
            if (sender is TextBlock) txbMessage.Text = "You clicked on: " + ((TextBlock)sender).Text;
        }

        private void Menu_RemoveItem(object sender, MouseButtonEventArgs e)
        {
            // Reads the same right-clicked element the Opened handler checked, so this item only
            // shows when it is a ListBoxItem.
            var clickedItem = popupMenu.GetRightClickedElement<ListBoxItem>();
            TestListBox.Items.Remove(clickedItem);
            txbMessage.Text = "You removed: " + clickedItem.Content;
        }


        // Demonstrate Using an Item to hide or show a specific element.  In this case, I'm hiding two items in the popup menu.
        private void chkShowMore_ValueChanged(object sender, RoutedEventArgs e)
        {
            // Menu items are addressed by the order they were added: 0 is the header, 1 the
            // separator, 2 and 3 are 'Menu 1' and 'Menu 2'. Adding or reordering items shifts
            // these indexes here and in the Opened handler.
            popupMenu.Item<UIElement>(2).Visibility = popupMenu.Item<UIElement>(3).Visibility = chkShowMore.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
