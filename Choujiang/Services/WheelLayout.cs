using System.Collections.Generic;

namespace Choujiang.Services
{
    /// <summary>
    /// Describes how one named wheel Path is restyled. When both colour flags are set, the primary
    /// colour wins.
    /// </summary>
    public sealed class WheelSectorVisual
    {
        public string PathName { get; init; }
        public double Opacity { get; init; }
        public bool UsePrimaryColor { get; init; }
        public bool UseSecondaryColor { get; init; }
    }

    /// <summary>
    /// Describes the look for one active-prize count. Its arrays are indexed by packed active slot,
    /// and a null opacity means the element is left unchanged.
    /// </summary>
    public sealed class WheelLayout
    {
        public int PrizeCount { get; init; }
        public double[] SectorAngles { get; init; }
        public double?[] LabelOpacity { get; init; }
        public double?[] ImageOpacity { get; init; }
        public IReadOnlyList<WheelSectorVisual> Sectors { get; init; }
    }
}
