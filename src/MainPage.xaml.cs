/*
 * Runs a plain-text editor page with two parts: a list box of remembered files, kept one path per
 * line in a list file under AppData, and a rich text box that shows the selected file as plain
 * text. Opening, creating, selecting or dropping files goes through AddFileToList and DisplayFile,
 * which share currentFilePath, initialFileContent and isContentChanged with the save paths.
 * TextChanged keeps isContentChanged as a comparison against initialFileContent. SaveChanges uses
 * that flag to ask before actions that replace the editor or exit. Font and line-spacing values
 * come from application settings when the page is built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;

namespace NextText
{
    /// <summary>
    /// Pairs a list entry's display name with its full path; the list box shows ToString, so only
    /// the name appears.
    /// </summary>
    public class FileItem
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }

        public FileItem(string fileName, string filePath)
        {
            FileName = fileName;
            FilePath = filePath;
        }

        public override string ToString()
        {
            return FileName;
        }
    }

    /// <summary>
    /// MainPage.xaml の相互作用ロジック
    /// </summary>
    public partial class MainPage : Page
    {
        //Font
        public int _FontSize { get; set; }
        public string _FontFamily { get; set; }

        //Line Spacing
        public double _LineSpacing { get; set; }

        // Constructor
        public MainPage()
        {
            InitializeComponent();

            LoadSettings();

            // LoadSettings runs before the page becomes its own DataContext, so bindings first
            // read the already filled font and line-spacing values.
            this.DataContext = this;
            LoadFileList();

        }

        //For Line Spacing
        private void LoadSettings()
        {
            // The setting is stored as text, so int.Parse throws if it is not a whole number.
            _FontSize = int.Parse(Properties.Settings.Default.FontSize);
            _FontFamily = Properties.Settings.Default.FontFamily;
            string lineSpacing = Properties.Settings.Default.LineSpacing;

            // Line spacing is derived from the font size, for example size 12 with "1.5" gives 18;
            // an unrecognized value leaves _LineSpacing as it was, which is 0 on first load.
            switch (lineSpacing)
            {
                case "Single":
                    _LineSpacing = _FontSize;
                    break;

                case "1.5":
                    _LineSpacing = _FontSize * 1.5;
                    break;

                case "Double":
                    _LineSpacing = _FontSize * 2;
                    break;
            }
        }

        private string currentFilePath = string.Empty;
        private bool isContentChanged = false;
        /// <summary>
        /// The list file holds one full path per line in list order; it and its folder are created
        /// on first load if missing.
        /// </summary>
        private string fileListPath = Environment.ExpandEnvironmentVariables("%AppData%\\NextText\\fileList.txt");

        // Members Variables
        private string initialFileContent = string.Empty;

        // File Menu
        private void NewFileButton_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";

            if (dlg.ShowDialog() == true)
            {
                try
                {
                    var filePath = dlg.FileName;
                    // Creates or truncates the chosen file to zero bytes and closes the handle at
                    // once so DisplayFile can read it back.
                    File.Create(filePath).Close();
                    // Only files whose names end in "txt" join the list, but DisplayFile still
                    // opens any chosen file.
                    AddFileToList(filePath);
                    DisplayFile(filePath);
                    MessageBox.Show("New file created successfully.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error creating new file: " + ex.Message);
                }
            }
        }

        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            // Copied to a list first, since removing items from the list box changes SelectedItems
            // during the loop.
            var selectedItems = FileListBox.SelectedItems.Cast<FileItem>().ToList();

            if (selectedItems.Any())
            {
                foreach (var item in selectedItems)
                {
                    FileListBox.Items.Remove(item);
                }

                // Removes every line equal to any removed path, so duplicate entries in the list
                // file go together.
                RemoveFromFile(selectedItems.Select(f => f.FilePath).ToList());
                // The editor is emptied and no file is current afterwards, even when the removed
                // item was not the one on display.
                FileContentBox.Document.Blocks.Clear();
                isContentChanged = false;
                currentFilePath = string.Empty;
            }
            else
            {
                MessageBox.Show("Please select at least one file to remove.", "No files selected", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }


        private void RemoveFromFile(List<string> filePathsToRemove)
        {

            try
            {
                var lines = File.ReadAllLines(fileListPath).ToList();
                // Exact, case-sensitive string match against each stored line.
                lines.RemoveAll(line => filePathsToRemove.Contains(line));
                File.WriteAllLines(fileListPath, lines);

            }

            catch (Exception ex)
            {
                MessageBox.Show("Error removing file paths: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }


        private void Page_KeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift+S does not save.
            if (e.KeyboardDevice.Modifiers == ModifierKeys.Control && e.Key == Key.S)
            {
                SaveButton_Click(sender, e);
                isContentChanged = false;
            }
            if (e.Key == Key.Delete)
            {
                var item = FileListBox.SelectedItem as FileItem;

                if (item != null)
                {
                    try
                    {

                        // Delete removes every selected entry from the list and the list file; the
                        // file on disk is not deleted.
                        RemoveButton_Click(sender, e);

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error deleting file: " + ex.Message);
                    }

                }
                else
                {
                    MessageBox.Show("Please select a file to delete.");
                }

            }

        }

        private void SaveFileList()
        {
            try
            {
                // Overwrites the list file with the current list box contents, one path per line.
                using (var writer = new StreamWriter(fileListPath))
                {
                    foreach (FileItem item in FileListBox.Items)
                    {
                        writer.WriteLine(item.FilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving file list: " + ex.Message);
            }
        }

        private void LoadFileList()
        {
            try
            {
                if (File.Exists(fileListPath))
                {
                    try
                    {
                        using (var reader = new StreamReader(fileListPath))
                        {
                            string filePath;
                            // Each line becomes an item with no extension or duplicate check,
                            // unlike AddFileToList.
                            while ((filePath = reader.ReadLine()) != null)
                            {
                                string fileName = Path.GetFileName(filePath);

                                var fileItem = new FileItem(fileName, filePath);

                                FileListBox.Items.Add(fileItem);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error loading file paths: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else
                {
                    string appDir = Environment.ExpandEnvironmentVariables(@"%AppData%\NextText");

                    if (!Directory.Exists(appDir))
                    {
                        Directory.CreateDirectory(appDir);
                    }

                    // Creates an empty list file so later reads and rewrites find it.
                    using (var fs = File.Create(fileListPath)) { }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading file list: " + ex.Message);
            }
        }

        private void OpenButton_Click(object sender, RoutedEventArgs e)
        {
            // Returns without opening when the user cancels the unsaved-changes prompt or a chosen
            // save fails.
            if (!SaveChanges()) return;
            var dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";

            if (dlg.ShowDialog() == true)
            {
                try
                {
                    var filePath = dlg.FileName;
                    // A file that cannot be read is neither shown nor added to the list.
                    if (!DisplayFile(filePath)) return;
                    AddFileToList(filePath);
                    currentFilePath = filePath;
                    isContentChanged = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error opening file: " + ex.Message);
                }
            }
        }

        private void SaveAsButton_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";

            if (dlg.ShowDialog() == true)
            {
                try
                {
                    // Saves the editor's plain text; formatting in the rich text box is not
                    // written.
                    var textRange = new TextRange(FileContentBox.Document.ContentStart, FileContentBox.Document.ContentEnd);
                    var filePath = dlg.FileName;
                    File.WriteAllText(filePath, textRange.Text);
                    AddFileToList(filePath);
                    // Editing goes on in the new file, with the saved text as the baseline.
                    currentFilePath = filePath;
                    initialFileContent = textRange.Text;
                    isContentChanged = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error saving file: " + ex.Message);
                }
            }
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Empty until a file has been opened, created or selected, and again after Remove or
            // Clear empties the editor.
            if (!string.IsNullOrEmpty(currentFilePath))
            {
                try
                {
                    var textRange = new TextRange(FileContentBox.Document.ContentStart, FileContentBox.Document.ContentEnd);
                    File.WriteAllText(currentFilePath, textRange.Text);
                    initialFileContent = textRange.Text;
                    isContentChanged = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error saving file: " + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("No file is currently open.");
            }
        }

        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            FileListBox.Items.Clear();
            FileContentBox.Document.Blocks.Clear();
            // Set after clearing the editor, since clearing can raise TextChanged, which compares
            // the empty text with the old baseline.
            isContentChanged = false;
            currentFilePath = string.Empty;

            try
            {
                // Rewriting with an empty string truncates the list file; any error here is
                // ignored, and the on-screen list stays empty either way.
                using (var writer = new StreamWriter(fileListPath, false))
                {
                    writer.Write(string.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            // Shutdown happens only when nothing is unsaved, the user declines to save, or the
            // save succeeds.
            if (!SaveChanges()) return;
            Application.Current.Shutdown();
        }

        //DragAndDrop
        private void FileListBox_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The Copy effect signals that files can be dropped; anything else is refused.
                e.Effects = DragDropEffects.Copy;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
        }

        private void FileListBox_Drop(object sender, DragEventArgs e)
        {
            if (!SaveChanges()) return;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                var files = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Each dropped path goes through AddFileToList, which skips names already listed
                // and names not ending in "txt".
                foreach (var file in files)
                {
                    AddFileToList(file);
                }
                SaveFileList();
            }
        }

        //List File Name
        private void AddFileToList(string filePath)
        {
            var fileName = Path.GetFileName(filePath);

            // Duplicates are judged by file name alone, so a second "notes.txt" from another
            // folder is not added.
            if (!FileListBox.Items.Cast<FileItem>().Any(item => item.FileName == fileName))
            {
                var fileItem = new FileItem(fileName, filePath);

                // Ordinal and case-sensitive: "a.txt" and "atxt" pass, "A.TXT" does not.
                if (fileName.EndsWith("txt", StringComparison.Ordinal))
                {
                    FileListBox.Items.Add(fileItem);
                    SaveFileList();
                }

            }
        }

        //Open Text Files
        private bool DisplayFile(string filePath)
        {
            try
            {
                var fileContent = File.ReadAllText(filePath);
                // Path and baseline are set before the text goes into the editor, and
                // isContentChanged is reset afterwards, so the TextChanged raised by loading
                // leaves the file unmarked.
                currentFilePath = filePath;
                initialFileContent = fileContent;
                FileContentBox.Document.Blocks.Clear();
                var textRange = new TextRange(FileContentBox.Document.ContentStart, FileContentBox.Document.ContentEnd);
                textRange.Text = fileContent;
                isContentChanged = false;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening file: " + ex.Message);
                return false;
            }
        }

        //ContentChanged
        private void FileContentBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textRange = new TextRange(FileContentBox.Document.ContentStart, FileContentBox.Document.ContentEnd);
            string currentContent = textRange.Text;
            // Dirty state is a full comparison, not a flag set on edit: with baseline "abc",
            // typing "d" makes it true and deleting it makes it false again.
            isContentChanged = !string.Equals(currentContent, initialFileContent);
        }

        private void FileListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This also runs when items are removed or cleared; SelectedItem is then null and only
            // the save prompt can happen.
            if (!SaveChanges()) return;
            var item = FileListBox.SelectedItem as FileItem;

            if (item != null)
            {
                // The shown path is what the app-bar hyperlink later opens in Notepad.
                FilePathText.Text = item.FilePath;
                if (!DisplayFile(item.FilePath)) return;
                currentFilePath = item.FilePath;
                isContentChanged = false;
            }
        }

        /// <summary>
        /// Returns true when the caller may go on: nothing changed, the user chose No, or the user
        /// chose Yes and the save succeeded; Cancel or a failed save return false.
        /// </summary>
        private bool SaveChanges()
        {
            if (isContentChanged)
            {
                var result = MessageBox.Show("You have unsaved changes. Do you want to save them?", "Save Changes", MessageBoxButton.YesNoCancel);
                if (result == MessageBoxResult.Yes)
                {
                    // With no current file the path is empty, so WriteAllText throws, the error is
                    // shown and the flag stays set, and this returns false.
                    SaveFile(currentFilePath);
                    return !isContentChanged;
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        private void SaveFile(string filePath)
        {
            try
            {
                var textRange = new TextRange(FileContentBox.Document.ContentStart, FileContentBox.Document.ContentEnd);
                string content = textRange.Text;
                File.WriteAllText(filePath, content);
                // On failure the baseline and flag are left unchanged, which SaveChanges reads as
                // a failed save.
                initialFileContent = content;
                isContentChanged = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving file: " + ex.Message);
            }
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            var printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true)
            {
                var document = new FlowDocument();
                // Prints the editor's text as one unformatted paragraph in a new document; "Print
                // Preview" is the job description passed to the printer.
                document.Blocks.Add(new Paragraph(new Run(new TextRange(FileContentBox.Document.ContentStart, FileContentBox.Document.ContentEnd).Text)));
                printDialog.PrintDocument(((IDocumentPaginatorSource)document).DocumentPaginator, "Print Preview");
            }
        }
        
        
        
        private void PageSetup_Click(object sender, RoutedEventArgs e)
        {
            // Opens the Windows Forms page setup dialog with fresh page and printer settings each
            // time, so earlier choices are not shown again.
            System.Windows.Forms.PageSetupDialog psDialog = new System.Windows.Forms.PageSetupDialog();
            psDialog.PageSettings = new System.Drawing.Printing.PageSettings();
            psDialog.PrinterSettings = new System.Drawing.Printing.PrinterSettings();

            if (psDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Drawing.Printing.PaperSize paperSize = psDialog.PageSettings.PaperSize;
                string orientation = (psDialog.PageSettings.Landscape) ? "Landscape" : "Portrait";
                System.Drawing.Printing.Margins margins = psDialog.PageSettings.Margins;
            }
        }

        private void Settings_Click(object sender, RoutedEventArgs e)
        {
            // Passes this page so the settings window can change the editor's font and line height
            // directly.
            SettingWindow sw = new SettingWindow(this);

            // Modal: the page waits until the settings window closes.
            sw.ShowDialog();
        }

        //Hyperlink in App Bar

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            string filePath = FilePathText.Text;

            try
            {
                // The path is quoted so a path with spaces reaches Notepad as one argument.
                Process.Start("notepad.exe", "\"" + filePath + "\"");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening file: " + ex.Message);
            }
        }


        private void FileListScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = sender as System.Windows.Controls.ScrollViewer;

            // Each wheel notch scrolls one line whatever the Delta size; marking the event handled
            // stops the default larger scroll.
            if (e.Delta > 0)
            {
                scrollViewer.LineUp();
            }
            else
            {
                scrollViewer.LineDown();
            }

            e.Handled = true;
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            // Navigates the hosting frame, so the about page's Back button returns here through
            // the frame's history.
            this.NavigationService.Navigate(new AboutNextTextApp());
        }
    }
}
