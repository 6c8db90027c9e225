/*
 * Each test saves a full prize board through the shared SettingsStore.Instance and reads it back.
 * It then compares LoadActiveBoard, CountSlotsForLaunch and WheelLayoutCatalog against results
 * worked out by hand.
 */
using System.Collections.Generic;
using Choujiang.Models;
using Choujiang.Services;
using Xunit;

namespace Choujiang.Tests
{
    public class SettingsStoreTests
    {
        /// <summary>
        /// Fills all SlotCount slots, so names needs at least that many entries. An empty name gets
        /// an empty image path, and each weight is the slot index plus one, so a weight shows which
        /// slot it came from. Returns the board as read back, not the one built here.
        /// </summary>
        private static PrizeBoard SavedBoard(params string[] names)
        {
            var board = new PrizeBoard();
            for (int i = 0; i < SettingsStore.SlotCount; i++)
            {
                board.Names[i] = names[i];
                board.ImagePaths[i] = names[i] == "" ? "" : names[i] + ".png";
                board.Weights[i] = i + 1;
            }
            SettingsStore.Instance.SaveBoard(board);
            return SettingsStore.Instance.LoadBoard();
        }

        [Fact]
        public void ActiveBoardDropsCancelledAndEmptySlotsAndKeepsTheOrder()
        {
            SavedBoard("A", "B", "", "D", "E", "", "G", "");

            // Cancelled entries are zero-based slot indices as text. "1" and "4" drop B and E, and
            // the empty slots 2, 5 and 7 go too. That leaves A, D and G with weights 1, 4 and 7,
            // still in slot order.
            PrizeBoard active = SettingsStore.Instance.LoadActiveBoard(new List<string> { "1", "4" }, out int count);

            Assert.Equal(3, count);
            Assert.Equal(new[] { "A", "D", "G" }, active.Names[..3]);
            Assert.Equal(new[] { "A.png", "D.png", "G.png" }, active.ImagePaths[..3]);
            Assert.Equal(new[] { 1, 4, 7 }, active.Weights[..3]);
        }

        [Theory]
        [InlineData(new[] { "", "", "", "", "", "", "", "" }, new string[0], 0)]
        [InlineData(new[] { "A", "B", "", "", "", "", "", "" }, new[] { "0" }, 1)]
        [InlineData(new[] { "A", "B", "C", "", "", "", "", "H" }, new[] { "7" }, 3)]
        public void LaunchCountsTheSlotsTheWheelWillShow(string[] names, string[] cancelled, int expected)
        {
            PrizeBoard board = SavedBoard(names);

            SettingsStore.Instance.LoadActiveBoard(cancelled, out int shown);

            Assert.Equal(expected, SettingsStore.CountSlotsForLaunch(board, cancelled));
            // The static count must agree with the count LoadActiveBoard reports. For example, A,
            // B, C and H with slot 7 cancelled gives 3.
            Assert.Equal(shown, SettingsStore.CountSlotsForLaunch(board, cancelled));
        }

        [Fact]
        public void WheelLayoutFitsTheActivePrizeCount()
        {
            WheelLayout five = WheelLayoutCatalog.Get(5);
            var sectors = new Dictionary<string, WheelSectorVisual>();
            foreach (WheelSectorVisual sector in five.Sectors)
                sectors[sector.PathName] = sector;

            // Five prizes split the circle into 72-degree steps, and only the first five of the
            // eight labels stay visible. A single prize gets no layout.
            Assert.Equal(new double[] { 0, 72, 144, 216, 288 }, five.SectorAngles);
            Assert.Equal(new double?[] { 1, 1, 1, 1, 1, 0, 0, 0 }, five.LabelOpacity);
            Assert.True(sectors["P2"].UseSecondaryColor && sectors["P3"].UsePrimaryColor);
            Assert.Equal(1, sectors["P52"].Opacity);
            Assert.Equal(0, sectors["P5"].Opacity);
            Assert.Equal(0, sectors["P6"].Opacity);
            Assert.Null(WheelLayoutCatalog.Get(1));
        }
    }
}
