/*
 * Holds one static menu caption that starts with a Chinese label and raises the static change
 * event, which WPF bindings to static properties listen for, whenever it is set.
 */
using System.ComponentModel;

namespace ScoreBoard
{
    public class StaticShareDatas
    {
        private static string _menuName = "系统设置";
        public static string MenuName
        {
            get { return _menuName; }
            set
            {
                _menuName = value;
                StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(nameof(MenuName)));
            }
        }
        public static event PropertyChangedEventHandler StaticPropertyChanged;
    }
}
