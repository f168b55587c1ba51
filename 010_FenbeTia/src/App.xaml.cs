/*
 * Starts the WPF application from a hand-written Main: a splash image is shown first, then the App
 * is created, its XAML loaded and its message loop run.
 */
using System;
using System.Windows;

namespace FenbeTia
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        [STAThread]
        public static void Main()
        {
            var splash = new SplashScreen("infrastructure/images/entechsplash.png");
            splash.Show(true); //autoclose after a moment

            var app = new App();
            app.InitializeComponent();
            app.Run();
        }

    }
}
