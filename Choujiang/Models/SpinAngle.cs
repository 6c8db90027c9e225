using System.ComponentModel;

namespace Choujiang.Models
{
    /// <summary>
    /// The wheel's turn in degrees, clockwise; WheelWindow binds the wheel's rotation to it.
    /// </summary>
    public sealed class SpinAngle : INotifyPropertyChanged
    {
        private double _angle;

        public double Angle
        {
            get => _angle;
            set
            {
                _angle = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Angle)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
