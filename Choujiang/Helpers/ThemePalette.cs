/*
 * Holds the hex accent and border colours of both styles and builds solid brushes from them; the
 * save button gets the accent of the chosen style.
 */
using System.Windows.Media;

namespace Choujiang.Helpers
{
    /// <summary>
    /// The colours of the two styles.
    /// </summary>
    public static class ThemePalette
    {
        public const string Style1Accent = "#D94A38";
        public const string Style2Accent = "#2F6FB5";
        public const string Style1Border = "#F2B544";
        public const string Style2Border = "#8EC5F0";

        /// <summary>
        /// Each call makes a new brush.
        /// </summary>
        public static SolidColorBrush Brush(string color) =>
            new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));

        public static SolidColorBrush SaveButtonBrush(bool style2) => Brush(style2 ? Style2Accent : Style1Accent);
    }
}
