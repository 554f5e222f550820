/*
 * Backs an about page that shows the running assembly's version, returns to the previous page of
 * its hosting navigation frame, shuts down the application, or opens the product web page in the
 * default browser.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace NextText
{
    /// <summary>
    /// AboutNextTextApp.xaml の相互作用ロジック
    /// </summary>
    public partial class AboutNextTextApp : Page
    {
        public AboutNextTextApp()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = assembly.GetName();
            Version version = assemblyName.Version;
            txtVersion.Text = "Version: " + version.ToString();


        }

        //Back Button Event
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        //Hyperlink Click
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            var uriToLaunch = "https://software-vendor.example/nexttext-viewer/";
            // UseShellExecute lets the shell hand the address to the default browser instead of
            // treating it as an executable.
            var processInfo = new ProcessStartInfo(uriToLaunch)
            {
                UseShellExecute = true,
            };
            Process.Start(processInfo);
        }
    }
}
