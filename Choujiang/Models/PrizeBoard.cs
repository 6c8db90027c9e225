using Choujiang.Services;

namespace Choujiang.Models
{
    /// <summary>
    /// The eight prize slots: names, pictures and weights as stored, and the angle of each
    /// slot's sector centre on the wheel. Every array is SettingsStore.SlotCount long.
    /// </summary>
    public sealed class PrizeBoard
    {
        public string[] Names { get; } = new string[SettingsStore.SlotCount];
        public string[] ImagePaths { get; } = new string[SettingsStore.SlotCount];
        public int[] Weights { get; } = new int[SettingsStore.SlotCount];
        public double[] SectorAngles { get; } = new double[SettingsStore.SlotCount];
    }
}
