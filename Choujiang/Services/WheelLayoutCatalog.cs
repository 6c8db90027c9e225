using System.Collections.Generic;
using System.Windows.Media;
using Choujiang.Helpers;

namespace Choujiang.Services
{
    /// <summary>
    /// The wheel's look for 2 to 8 active prizes. P1 is the first sector and is never restyled;
    /// for 3, 5 and 7 prizes the last sector is P32, P52 or P72 in place of P3, P5 or P7.
    /// </summary>
    public static class WheelLayoutCatalog
    {
        private static readonly string[] PathNames = { "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P32", "P52", "P72" };

        public static WheelLayout Get(int prizeCount)
        {
            if (prizeCount < 2 || prizeCount > SettingsStore.SlotCount)
                return null;

            // Sector i (0-based, P1 first) is shown under the name at shown[i - 1].
            var shown = new List<string>();
            for (int i = 2; i <= prizeCount; i++)
                shown.Add(i == prizeCount && prizeCount % 2 == 1 ? $"P{i}2" : $"P{i}");

            var sectors = new List<WheelSectorVisual>();
            foreach (string name in PathNames)
            {
                int sector = shown.IndexOf(name) + 1;
                sectors.Add(new WheelSectorVisual
                {
                    PathName = name,
                    Opacity = sector > 0 ? 1 : 0,
                    UsePrimaryColor = sector > 0 && sector % 2 == 0,
                    UseSecondaryColor = sector % 2 == 1
                });
            }

            var angles = new double[prizeCount];
            var opacity = new double?[SettingsStore.SlotCount];
            for (int i = 0; i < SettingsStore.SlotCount; i++)
            {
                if (i < prizeCount)
                    angles[i] = i * 360.0 / prizeCount;
                opacity[i] = i < prizeCount ? 1 : 0;
            }

            return new WheelLayout
            {
                PrizeCount = prizeCount,
                SectorAngles = angles,
                LabelOpacity = opacity,
                ImageOpacity = (double?[])opacity.Clone(),
                Sectors = sectors
            };
        }

        public static Brush SectorBrush(bool style2, bool secondary)
        {
            if (style2)
                return ThemePalette.Brush(secondary ? ThemePalette.Style2Border : ThemePalette.Style2Accent);
            return ThemePalette.Brush(secondary ? ThemePalette.Style1Border : ThemePalette.Style1Accent);
        }
    }
}
