/*
 * Stores the prize board and the style mode as appSettings entries in the executable's
 * configuration file, with keys numbered 1 to 8 per slot, and builds the packed board used for
 * spinning. Each public call reopens the configuration, so a read sees what the last save wrote.
 * LoadActiveBoard and CountSlotsForLaunch keep the same slots, so the count checked before launch
 * matches the active count the wheel receives.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Choujiang.Models;

namespace Choujiang.Services
{
    public sealed class SettingsStore
    {
        /// <summary>
        /// Config keys run 1..SlotCount while array indexes run 0..SlotCount-1.
        /// </summary>
        public const int SlotCount = 8;

        public static SettingsStore Instance { get; } = new SettingsStore();

        public PrizeBoard LoadBoard()
        {
            var board = new PrizeBoard();
            Configuration config = OpenConfig();

            for (int slot = 1; slot <= SlotCount; slot++)
            {
                int i = slot - 1;
                board.Names[i] = Get(config, $"JiangXiang{slot}");
                board.ImagePaths[i] = Get(config, $"TuPath{slot}");
                // A missing key, non-numeric text or a value outside short range such as "40000"
                // all give weight 1.
                board.Weights[i] = ParseInt16(Get(config, $"ZhongJianglv{slot}"), 1);
            }

            return board;
        }

        public void SaveBoard(PrizeBoard board)
        {
            Configuration config = OpenConfig();

            for (int slot = 1; slot <= SlotCount; slot++)
            {
                int i = slot - 1;
                Set(config, $"JiangXiang{slot}", board.Names[i] ?? string.Empty);
                Set(config, $"TuPath{slot}", board.ImagePaths[i] ?? string.Empty);
                Set(config, $"ZhongJianglv{slot}", board.Weights[i].ToString());
            }

            Save(config);
        }

        public int LoadStyleMode()
        {
            Configuration config = OpenConfig();
            // Anything other than exactly "1", including a missing key, reads as mode 0.
            return Get(config, "Mode") == "1" ? 1 : 0;
        }

        public void SaveStyleMode(int mode)
        {
            Configuration config = OpenConfig();
            // Any mode other than 1 is stored as "0".
            Set(config, "Mode", mode == 1 ? "1" : "0");
            Save(config);
        }

        /// <summary>
        /// 被取消的格子序号（0-based）及空奖项格子不参与转盘。
        /// </summary>
        public PrizeBoard LoadActiveBoard(ICollection<string> cancelledZeroBasedIndexes, out int activeCount)
        {
            // Kept slots are packed to the front in slot order: with slot 0 cancelled and slot 2
            // unnamed, slots 1, 3, 4, 5, 6, 7 land at 0..5 and activeCount is 6. Entries past
            // activeCount keep whatever new PrizeBoard holds.
            PrizeBoard full = LoadBoard();
            var active = new PrizeBoard();
            activeCount = 0;

            for (int slot = 1; slot <= SlotCount; slot++)
            {
                int i = slot - 1;
                string name = full.Names[i];

                // Matches the string form of the 0-based index, so a cancelled tag must be stored
                // as "0" to "7".
                if (cancelledZeroBasedIndexes.Contains(i.ToString()))
                    continue;

                if (string.IsNullOrEmpty(name))
                    continue;

                active.Names[activeCount] = name;
                active.ImagePaths[activeCount] = full.ImagePaths[i];
                active.Weights[activeCount] = full.Weights[i];
                activeCount++;
            }

            return active;
        }

        /// <summary>
        /// Counts the slots that LoadActiveBoard keeps: its 0-based tag is not in the list and its
        /// name is not empty.
        /// </summary>
        public static int CountSlotsForLaunch(PrizeBoard board, ICollection<string> cancelledTagsAsStored)
        {
            // Reads names from the board it is given, not from configuration, so it agrees with
            // LoadActiveBoard only after that board has been saved.
            int total = 0;
            for (int slot = 1; slot <= SlotCount; slot++)
            {
                bool cancelled = cancelledTagsAsStored.Contains((slot - 1).ToString());
                bool hasName = !string.IsNullOrEmpty(board.Names[slot - 1]);
                if (!cancelled && hasName)
                    total++;
            }

            return total;
        }

        public static void EnsureDefaultImagePaths(PrizeBoard board)
        {
            for (int i = 0; i < SlotCount; i++)
            {
                if (string.IsNullOrWhiteSpace(board.ImagePaths[i]))
                {
                    // Even positions get prize-b and odd positions get prize-a, so blank pictures
                    // alternate. On the packed board these are active positions, not original
                    // slots.
                    board.ImagePaths[i] = (i % 2 == 0)
                        ? "pack://application:,,,/Assets/Images/Prizes/prize-b.png"
                        : "pack://application:,,,/Assets/Images/Prizes/prize-a.png";
                }
            }
        }

        private static Configuration OpenConfig() =>
            ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

        /// <summary>
        /// A missing key reads as an empty string, never null.
        /// </summary>
        private static string Get(Configuration config, string key) =>
            config.AppSettings.Settings[key]?.Value ?? string.Empty;

        private static void Set(Configuration config, string key, string value)
        {
            // Adds the key when it is absent and updates it otherwise, so saving works on a config
            // file that lacks the entry.
            if (config.AppSettings.Settings[key] == null)
                config.AppSettings.Settings.Add(key, value);
            else
                config.AppSettings.Settings[key].Value = value;
        }

        private static void Save(Configuration config)
        {
            // Modified mode writes only changed settings. RefreshSection makes later
            // ConfigurationManager.AppSettings reads pick up the new values.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        private static int ParseInt16(string value, int fallback) =>
            short.TryParse(value, out short result) ? result : fallback;
    }
}
