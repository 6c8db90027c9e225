/*
 * Spinning-wheel screen built from the saved board, reduced to active slots, with blank pictures
 * given defaults and the style read from configuration. The constructor loads the board and count,
 * caches the named controls, applies the layout for the active count, then sets the theme images.
 * ApplyLayout depends on the first two steps. The slider is bound to the SpinAngle object that is
 * also passed to the spinner. Quit resets the saved style and ends the app; the settings button
 * closes this window and shows the main window.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Shapes;
using Choujiang.Helpers;
using Choujiang.Models;
using Choujiang.Services;

namespace Choujiang.Views
{
    public partial class WheelWindow : Window
    {
        private readonly PrizeBoard _board;
        private readonly int _activeCount;
        private readonly bool _style2;
        private readonly SpinAngle _spinAngle = new SpinAngle();
        /// <summary>
        /// Lets layout entries refer to sector shapes by name; a name missing from this map is
        /// skipped.
        /// </summary>
        private readonly Dictionary<string, Path> _sectorPaths = new Dictionary<string, Path>();
        /// <summary>
        /// Indexed by active position after packing, not by original slot.
        /// </summary>
        private readonly TextBlock[] _labels = new TextBlock[SettingsStore.SlotCount];
        private readonly Image[] _prizeImages = new Image[SettingsStore.SlotCount];

        public WheelWindow(ICollection<string> cancelledZeroBasedIndexes)
        {
            InitializeComponent();
            _board = SettingsStore.Instance.LoadActiveBoard(cancelledZeroBasedIndexes, out _activeCount);
            SettingsStore.EnsureDefaultImagePaths(_board);
            _style2 = SettingsStore.Instance.LoadStyleMode() == 1;

            DataContext = _board;
            CacheVisuals();
            ApplyLayout();
            ApplyThemeImages();

            // Binds AngleSlider.Value to Angle on _spinAngle, the same object passed to
            // WheelSpinner.Spin.
            AngleSlider.SetBinding(RangeBase.ValueProperty, new System.Windows.Data.Binding("Angle")
            {
                Source = _spinAngle
            });
        }

        private void CacheVisuals()
        {
            _sectorPaths["P2"] = P2; _sectorPaths["P3"] = P3; _sectorPaths["P32"] = P32;
            _sectorPaths["P4"] = P4; _sectorPaths["P5"] = P5; _sectorPaths["P52"] = P52;
            _sectorPaths["P6"] = P6; _sectorPaths["P7"] = P7; _sectorPaths["P72"] = P72;
            _sectorPaths["P8"] = P8;

            _labels[0] = zi1; _labels[1] = zi2; _labels[2] = zi3; _labels[3] = zi4;
            _labels[4] = zi5; _labels[5] = zi6; _labels[6] = zi7; _labels[7] = zi8;

            _prizeImages[0] = zpTu1; _prizeImages[1] = zpTu2; _prizeImages[2] = zpTu3; _prizeImages[3] = zpTu4;
            _prizeImages[4] = zpTu5; _prizeImages[5] = zpTu6; _prizeImages[6] = zpTu7; _prizeImages[7] = zpTu8;
        }

        private void ApplyLayout()
        {
            // A null layout for this count leaves the designed appearance and the board's sector
            // angles untouched.
            var layout = WheelLayoutCatalog.Get(_activeCount);
            if (layout == null)
                return;

            foreach (var sector in layout.Sectors)
            {
                if (!_sectorPaths.TryGetValue(sector.PathName, out Path path))
                    continue;

                path.Opacity = sector.Opacity;
                // Primary wins if both flags are set; with neither flag the path keeps its
                // existing fill.
                if (sector.UsePrimaryColor)
                    path.Fill = WheelLayoutCatalog.SectorBrush(_style2, false);
                else if (sector.UseSecondaryColor)
                    path.Fill = WheelLayoutCatalog.SectorBrush(_style2, true);
            }

            // Copies only as many angles as the layout supplies into the board that the spinner
            // reads.
            for (int i = 0; i < layout.SectorAngles.Length; i++)
                _board.SectorAngles[i] = layout.SectorAngles[i];

            for (int i = 0; i < SettingsStore.SlotCount; i++)
            {
                // The layout's opacity arrays must have at least SlotCount entries. A null entry
                // leaves that control's current opacity.
                if (layout.LabelOpacity[i].HasValue)
                    _labels[i].Opacity = layout.LabelOpacity[i].Value;
                if (layout.ImageOpacity[i].HasValue)
                    _prizeImages[i].Opacity = layout.ImageOpacity[i].Value;
            }
        }

        private void ApplyThemeImages()
        {
            PointerImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(AssetPaths.WheelPointer(_style2)));
            BaseImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(AssetPaths.WheelBase(_style2)));
            BackgroundImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(AssetPaths.WheelBackground(_style2)));
        }

        private void SpinButton_Click(object sender, RoutedEventArgs e)
        {
            WheelSpinner.Spin(_board, _activeCount, _spinAngle);
        }

        private void QuitButton_Click(object sender, RoutedEventArgs e)
        {
            // Quitting resets the saved style to mode 0, so the next launch starts in mode 0.
            SettingsStore.Instance.SaveStyleMode(0);
            Application.Current.Shutdown();
        }

        private void SettingsButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
            // SettingsWindow hides itself on launch rather than closing. If it is the main window,
            // it returns with its edits and cancelled tags intact.
            Application.Current.MainWindow?.Show();
        }

        /// <summary>
        /// Right-click on the wheel behaves like the Quit button.
        /// </summary>
        private void Wheel_MouseRightButtonUp(object sender, MouseButtonEventArgs e) => QuitButton_Click(sender, e);

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) => DragMove();
    }
}
