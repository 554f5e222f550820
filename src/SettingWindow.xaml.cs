/*
 * Edits font family, font size and line spacing, saves them in application settings and applies
 * them at once to the editor of the MainPage passed to the constructor. The combo boxes get fixed
 * choices when the window is built and the saved values when it loads. Save writes the settings,
 * then sets the editor's font and computes its line height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NextText
{
    /// <summary>
    /// SettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SettingWindow : Window
    {
        //MainPageの初期化を後で行えるようにする
        public MainPage mainPage;
        
        public SettingWindow(MainPage mainPage)
        {
            InitializeComponent();

            //Font Family OrderBy
            cmbFontFamily.ItemsSource = System.Windows.Media.Fonts.SystemFontFamilies.OrderBy(f => f.Source).ToList();

            cmbFontSize.ItemsSource =  new List<int> { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };

            cmbLineSpacing.ItemsSource = new List<string> { "Single", "1.5", "Double" };

            //MainPageの参照を受け取り代入する（SetingsページからMainPageのプロパティを操作する場合に使う）
            this.mainPage = mainPage;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            cmbFontFamily.Text = Properties.Settings.Default.FontFamily;
            cmbFontSize.Text = Properties.Settings.Default.FontSize;
            cmbLineSpacing.Text = Properties.Settings.Default.LineSpacing;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Line spacing is not checked; if it is empty, no case matches and the line height
            // stays equal to the font size.
            if (cmbFontFamily.Text == string.Empty || cmbFontSize.Text == string.Empty)
            {
                MessageBox.Show("Please ensure that all fields are selected.", "Selection required", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                Properties.Settings.Default.FontFamily = cmbFontFamily.Text;
                Properties.Settings.Default.FontSize = cmbFontSize.Text;
                Properties.Settings.Default.LineSpacing = cmbLineSpacing.Text;
                Properties.Settings.Default.Save();
                // After saving, the changes are already applied, so the cancel button only closes
                // the window.
                btnCancel.Content = "Close";

                mainPage.FileContentBox.FontFamily = new System.Windows.Media.FontFamily(Properties.Settings.Default.FontFamily);
                // The size is parsed from the saved setting string, which matches the combo text
                // just written.
                mainPage.FileContentBox.FontSize = int.Parse(Properties.Settings.Default.FontSize);

                // Line height is the font size times the spacing factor, for example 14 with
                // "Double" gives 28.
                double ls = double.Parse(cmbFontSize.Text);
                switch (cmbLineSpacing.Text)
                {
                    case "Single":
                        ls *= 1;
                        break;

                    case "1.5":
                        ls *= 1.5;
                        break;

                    case "Double":
                        ls *= 2;
                        break;
                }

                mainPage.FileContentBox.Document.LineHeight = ls;




            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
