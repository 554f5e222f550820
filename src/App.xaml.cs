using System.Windows;

namespace NextText
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        //親ウインドウのフレームを参照
        public static MainWindow ParentWindowRef = null;
    }

}
