namespace Choujiang.Helpers
{
    /// <summary>
    /// The wheel pictures compiled into the app, one of each per style.
    /// </summary>
    public static class AssetPaths
    {
        private const string WheelFolder = "pack://application:,,,/Assets/Images/Wheel/";

        public static string WheelPointer(bool style2) => WheelFolder + (style2 ? "pointer-2.png" : "pointer-1.png");

        public static string WheelBase(bool style2) => WheelFolder + (style2 ? "base-2.png" : "base-1.png");

        public static string WheelBackground(bool style2) => WheelFolder + (style2 ? "background-2.png" : "background-1.png");
    }
}
