using System;
using System.Windows.Threading;
using Choujiang.Models;

namespace Choujiang.Services
{
    /// <summary>
    /// Picks a prize by weight and turns the wheel so that its sector stops under the pointer at
    /// the top, slowing down as it goes.
    /// </summary>
    public static class WheelSpinner
    {
        private const int Turns = 5;
        private static readonly TimeSpan Duration = TimeSpan.FromSeconds(4);
        private static readonly Random Random = new Random();
        private static DispatcherTimer _timer;

        public static void Spin(PrizeBoard board, int activeCount, SpinAngle angle)
        {
            if (activeCount < 1 || (_timer != null && _timer.IsEnabled))
                return;

            int prize = PickByWeight(board, activeCount);
            if (prize < 0)
                return;

            // Turning the wheel clockwise by θ moves a sector centred at a to a + θ, so the
            // prize is at the top when θ is a whole number of turns minus its angle.
            double start = angle.Angle % 360;
            double end = start + Turns * 360 + ((720 - board.SectorAngles[prize] - start) % 360);
            DateTime began = DateTime.Now;

            _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(16) };
            _timer.Tick += (_, _) =>
            {
                double t = Math.Min(1, (DateTime.Now - began).TotalMilliseconds / Duration.TotalMilliseconds);
                // Ease out: fast at first, slowing to a stop.
                angle.Angle = start + (end - start) * (1 - Math.Pow(1 - t, 3));
                if (t >= 1)
                    _timer.Stop();
            };
            _timer.Start();
        }

        /// <summary>
        /// Index of one of the first activeCount prizes, each as likely as its weight; -1 when no
        /// prize has a positive weight.
        /// </summary>
        private static int PickByWeight(PrizeBoard board, int activeCount)
        {
            int total = 0;
            for (int i = 0; i < activeCount; i++)
                total += Math.Max(0, board.Weights[i]);
            if (total == 0)
                return -1;

            int roll = Random.Next(total);
            for (int i = 0; i < activeCount; i++)
            {
                roll -= Math.Max(0, board.Weights[i]);
                if (roll < 0)
                    return i;
            }
            return -1;
        }
    }
}
