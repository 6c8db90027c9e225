/*
 * Settings screen that edits the prize board bound as DataContext. It attaches or clears a picture
 * per slot, switches slots out of the draw and switches between two visual styles. Slot handlers
 * read the slot index or tag from the sender's Tag. Save writes the board and, when more than one
 * slot would take part, hides this window and opens the wheel with the current cancelled tags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Choujiang.Helpers;
using Choujiang.Models;
using Choujiang.Services;
using Microsoft.Win32;

namespace Choujiang.Views
{
    public partial class SettingsWindow : Window
    {
        private const string CheckedMark = "🗹";
        private const string UncheckedMark = "🗷";

        /// <summary>
        /// Tags of the switched-off slots. The same list object goes to each new WheelWindow, which
        /// reads it only while it is being built.
        /// </summary>
        private readonly List<string> _cancelledTags = new List<string>();
        private readonly Image[] _previews;
        private WheelWindow _wheelWindow;

        /// <summary>
        /// Loaded from configuration once, before the constructor body runs. Edits stay in memory
        /// until Save.
        /// </summary>
        public PrizeBoard Board { get; } = SettingsStore.Instance.LoadBoard();

        public SettingsWindow()
        {
            InitializeComponent();
            DataContext = Board;
            _previews = new[] { Preview0, Preview1, Preview2, Preview3, Preview4, Preview5, Preview6, Preview7 };

            Loaded += (_, _) =>
            {
                // Only mode 1 changes the toggle here; mode 0 leaves its initial state.
                if (SettingsStore.Instance.LoadStyleMode() == 1)
                    StyleToggle.IsChecked = true;
            };
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            SettingsStore.Instance.SaveBoard(Board);

            // With zero or one slot kept there is nothing to draw between, so Save stays on this
            // window. For example, eight names with seven cancelled gives 1 and stops here.
            if (SettingsStore.CountSlotsForLaunch(Board, _cancelledTags) <= 1)
                return;

            Hide();
            // A new wheel window is created on every launch. It reloads the board from the
            // configuration that SaveBoard just wrote.
            _wheelWindow = new WheelWindow(_cancelledTags);
            _wheelWindow.Show();
        }

        private void AddPicture_Click(object sender, RoutedEventArgs e)
        {
            if (!TryGetSlotIndex(sender, out int index))
                return;

            string path = PickImagePath();
            if (path == null)
                return;

            // The path is stored in Board so the next save persists it, and the preview loads
            // straight from the same file path.
            Board.ImagePaths[index] = path;
            _previews[index].Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(path));
            _previews[index].Visibility = Visibility.Visible;
        }

        private void ClearPicture_Click(object sender, RoutedEventArgs e)
        {
            if (!TryGetSlotIndex(sender, out int index))
                return;

            // An empty path is stored, so the wheel later substitutes a default picture. Hidden
            // keeps the preview's layout space.
            Board.ImagePaths[index] = string.Empty;
            _previews[index].Visibility = Visibility.Hidden;
        }

        private static bool TryGetSlotIndex(object sender, out int index)
        {
            index = -1;
            if (!(sender is FrameworkElement element) || element.Tag == null)
                return false;

            // Tag must parse as an integer from 0 to 7. Tag "3" gives 3, while "8" or "x" returns
            // false.
            return int.TryParse(Convert.ToString(element.Tag), out index)
                   && index >= 0 && index < SettingsStore.SlotCount;
        }

        private static string PickImagePath()
        {
            var dialog = new OpenFileDialog
            {
                Filter = "Image files(*.png; *.jpeg)|*.png;*.jpeg|All files(*.*)|*.*",
                FilterIndex = 0,
                RestoreDirectory = true
            };

            string assetsFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", "Images");
            // Starts in the Assets/Images folder beside the executable if it exists, else in the
            // executable's folder.
            dialog.InitialDirectory = Directory.Exists(assetsFolder)
                ? assetsFolder
                : AppDomain.CurrentDomain.BaseDirectory;

            // Only a true result counts; a cancelled or closed dialog gives null.
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        private void StyleToggle_Checked(object sender, RoutedEventArgs e) => ApplyStyle(true);

        private void StyleToggle_Unchecked(object sender, RoutedEventArgs e) => ApplyStyle(false);

        private void ApplyStyle(bool style2)
        {
            SettingsStore.Instance.SaveStyleMode(style2 ? 1 : 0);

            // The border named Save sits inside the button's template, so it is looked up there.
            // If it is not found, the button's background is left alone.
            if (SaveButton.Template.FindName("Save", SaveButton) is Border saveBorder)
                saveBorder.Background = ThemePalette.SaveButtonBrush(style2);

            TitleLabel.Foreground = ThemePalette.Brush(style2 ? ThemePalette.Style2Accent : ThemePalette.Style1Accent);
            BoardBorder.BorderBrush = ThemePalette.Brush(style2 ? ThemePalette.Style2Border : ThemePalette.Style1Border);
        }

        private void EnableLabel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is Label label) || label.Tag == null)
                return;

            string slotTag = label.Tag.ToString();

            // The label's content holds the state. A checked mark means the slot is active, and a
            // click cancels it. Otherwise a click re-enables the slot only if its tag is listed,
            // so the list never holds duplicates.
            if (label.Content.Equals(CheckedMark))
            {
                if (!_cancelledTags.Contains(slotTag))
                {
                    _cancelledTags.Add(slotTag);
                    label.Content = UncheckedMark;
                }
            }
            else if (_cancelledTags.Contains(slotTag))
            {
                _cancelledTags.Remove(slotTag);
                label.Content = CheckedMark;
            }
        }

        /// <summary>
        /// Shutdown leads to App.OnExit, which releases the single-instance mutex.
        /// </summary>
        private void ExitButton_Click(object sender, RoutedEventArgs e) => Application.Current.Shutdown();

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) => DragMove();
    }
}
