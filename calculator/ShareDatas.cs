/*
 * Holds the values the window binds to and notifies WPF when one changes. Each setter stores the
 * new value and then raises PropertyChanged with the property's own name, so bound controls
 * re-read it. It raises even when the value is unchanged. The main window creates one instance,
 * makes it the DataContext, and overwrites fontsize1, fontsize2 and tuichu with the same base
 * numbers divided by the display ratio.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace calculator
{
    public class ShareDatas : INotifyPropertyChanged
    {
        /// <summary>
        /// These are the unscaled sizes. At a display ratio of 1.5 the window replaces 32 with
        /// about 21.3 and 64 with about 42.7.
        /// </summary>
        private double _fontsize1 = 32;
        private double _fontsize2 = 64;
        private double _tuichu = 40;
        /// <summary>
        /// Scale factor, 1 divided by the display ratio, so 1 means no scaling.
        /// </summary>
        private double _FontScale = 1;
        /// <summary>
        /// Text fields start empty rather than null, so bound text shows nothing until it is set.
        /// </summary>
        private string _str1 = "";
        private string _str2 = "";
        private string _str3 = "";
        private string _str4 = "";
        private string _sum = "";
        public event PropertyChangedEventHandler PropertyChanged;

        public double fontsize1
        {
            get { return _fontsize1; }
            set
            {
                _fontsize1 = value;
                OnPropertyChanged(nameof(fontsize1));
            }
        }
        public double fontsize2
        {
            get { return _fontsize2; }
            set
            {
                _fontsize2 = value;
                OnPropertyChanged(nameof(fontsize2));
            }
        }
        public double tuichu
        {
            get { return _tuichu; }
            set
            {
                _tuichu = value;
                OnPropertyChanged(nameof(tuichu));
            }
        }
        public double FontScale
        {
            get { return _FontScale; }
            set
            {
                _FontScale = value;
                OnPropertyChanged(nameof(FontScale));
            }
        }
        public string Str1
        {
            get { return _str1; }
            set
            {
                _str1 = value;
                OnPropertyChanged(nameof(Str1));
            }
        }
        public string Str2
        {
            get { return _str2; }
            set
            {
                _str2 = value;
                OnPropertyChanged(nameof(Str2));
            }
        }
        public string Str3
        {
            get { return _str3; }
            set
            {
                _str3 = value;
                OnPropertyChanged(nameof(Str3));
            }
        }
        public string Str4
        {
            get { return _str4; }
            set
            {
                _str4 = value;
                OnPropertyChanged(nameof(Str4));
            }
        }
        public string Sum
        {
            get { return _sum; }
            set
            {
                _sum = value;
                OnPropertyChanged(nameof(Sum));
            }
        }
        //启动实例属性改变事件程序集
        protected virtual void OnPropertyChanged(string propertyName)
        {
            //2。通过调用PropertyChanged事件并传入参数
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
