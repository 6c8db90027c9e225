/*
 * Holds five bindable strings, and each setter notifies listeners through PropertyChanged. A
 * separate static class holds one string and raises StaticPropertyChanged with a null sender. Both
 * only store values and announce changes, and callers decide what goes in.
 */
using System.ComponentModel;

namespace DrabeRia
{
    public class ShareDatas : INotifyPropertyChanged
    {
        /// <summary>
        /// Each slot reads "0" until it is first set.
        /// </summary>
        private string _text1 = "0";
        private string _text2 = "0";
        private string _text3 = "0";
        private string _text4 = "0";
        private string _text5 = "0";

        /// <summary>
        /// The setter notifies on every assignment, even when the new value equals the old one.
        /// </summary>
        public string Text1 { get => _text1; set { _text1 = value; OnPropertyChanged(nameof(Text1)); } }
        public string Text2 { get => _text2; set { _text2 = value; OnPropertyChanged(nameof(Text2)); } }
        public string Text3 { get => _text3; set { _text3 = value; OnPropertyChanged(nameof(Text3)); } }
        public string Text4 { get => _text4; set { _text4 = value; OnPropertyChanged(nameof(Text4)); } }
        public string Text5 { get => _text5; set { _text5 = value; OnPropertyChanged(nameof(Text5)); } }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class StaticShareDatas
    {
        private static string _menuName = "系统设置";

        /// <summary>
        /// Static, and raised with a null sender, as WPF static-property binding expects.
        /// </summary>
        public static string MenuName { get => _menuName; set { _menuName = value; StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(nameof(MenuName))); } }

        public static event PropertyChangedEventHandler StaticPropertyChanged;
    }
}
