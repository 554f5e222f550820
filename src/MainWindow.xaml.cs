using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Interop;

namespace NextText
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        [DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(nint hwnd, int attr, ref int attrValue, int attrSize);

        public MainWindow()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);

        }

        //Title Bar color
        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
           // The window handle exists only once the window is loaded.
           nint handle = (new WindowInteropHelper(this)).Handle;
           int captionColorAttribute = 35;
           int colorBgra = HexToBgraInt("#006CBE");
           // The value is passed by reference with the size of an int; the returned status is
           // ignored.
           DwmSetWindowAttribute(handle, captionColorAttribute, ref colorBgra, sizeof(int));

           InitializeComponent();
           App.ParentWindowRef = this;
        }

        /// <summary>
        /// Reads the first six hex digits after an optional '#' and packs them with red in the low
        /// byte and alpha zero: "#112233" gives 0x00332211. Fewer than six digits throws.
        /// </summary>
        public int HexToBgraInt(string hexColor)
        {
            // Remove '#' if present
            if (hexColor.StartsWith("#"))
            {
                hexColor = hexColor.Substring(1);
            }

            // Parse the hex values
            int r = System.Convert.ToInt32(hexColor.Substring(0, 2), 16);
            int g = System.Convert.ToInt32(hexColor.Substring(2, 2), 16);
            int b = System.Convert.ToInt32(hexColor.Substring(4, 2), 16);

            // Combine into a single BGRA integer

            int bgra = (b << 16) | (g << 8) | r;

            return bgra;
        }

        //ページフレームの初期ページ設定
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //ページフレームをメインページで初期化
            ParentFrame.Navigate(new MainPage());
        }

    }
}
