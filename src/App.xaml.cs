/*
 * Starts the Silverlight application and, on startup, shows a new MainPage as its root visual.
 */
using System.Windows;

namespace SL4PopupMenu
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Silverlight lets RootVisual be set only once, so this page stays for the app's
            // lifetime.
            RootVisual = new MainPage();
        }
    }
}
