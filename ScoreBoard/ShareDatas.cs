/*
 * Holds five string values for data binding. Each starts as "0" and reports every assignment
 * through PropertyChanged under its own property name.
 */
using log4net;
using Microsoft.Win32;
using ScoreBoard.Lang;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ScoreBoard
{
    public class ShareDatas : INotifyPropertyChanged
    {
        private string _text1 = "0";
        public string Text1
        {
            get { return _text1; }
            set
            {
                // The setter does not compare with the old value, so assigning the same string
                // still notifies bound controls.
                _text1 = value;
                OnPropertyChanged(nameof(Text1));
            }
        }
        private string _text2 = "0";
        public string Text2
        {
            get { return _text2; }
            set
            {
                _text2 = value;
                OnPropertyChanged(nameof(Text2));
            }
        }
        private string _text3 = "0";
        public string Text3
        {
            get { return _text3; }
            set
            {
                _text3 = value;
                OnPropertyChanged(nameof(Text3));
            }
        }
        private string _text4 = "0";
        public string Text4
        {
            get { return _text4; }
            set
            {
                _text4 = value;
                OnPropertyChanged(nameof(Text4));
            }
        }
        private string _text5 = "0";
        public string Text5
        {
            get { return _text5; }
            set
            {
                _text5 = value;
                OnPropertyChanged(nameof(Text5));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Listeners receive the changed property's name; with no subscribers, the null-conditional
        /// call does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
