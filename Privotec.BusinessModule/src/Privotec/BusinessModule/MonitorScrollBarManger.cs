/*
 * Holds scroll state for the monitor view and raises PropertyChanged for bindings. _maximum stores
 * the total content height and viewport_size the visible height. maximum exposes their difference
 * as the scrollable range, and value is clamped into that range. visibility shows the bar only
 * when the content is taller than the view.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace Privotec.BusinessModule
{
    public class MonitorScrollBarManger : DependencyObject, INotifyPropertyChanged
    {

        double _value = 0;

        /// <summary>
        /// static property
        /// </summary>
        double _maximum;

        /// <summary>
        /// for dyanmic calculate maximum
        /// </summary>
        double _viewport_size;

        public Visibility visibility => _maximum > viewport_size ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        ///  offset of visible view from top to bottom.
        /// </summary>
        public double value
        {
            get
            {
                return _value;
            }
            set
            {
                // With a total of 1000 and a viewport of 300 the range is 700: assigning 900
                // stores 700, and assigning -5 stores 0.
                _value = System.Math.Max(0, System.Math.Min(value, maximum));
                on_property_changed(nameof(value));
            }
        }
        /// <summary>
        /// view of height.
        /// </summary>
        public double viewport_size
        {
            get { return _viewport_size; }
            set
            {
                _viewport_size = value;
                on_property_changed(nameof(viewport_size));
                on_property_changed(nameof(maximum)); // update maximum, maximum computated by reset.
                on_property_changed(nameof(visibility));

                // The stored offset is re-clamped into the new range here, which also notifies
                // bindings of value.
                this.value = _value;// update offset
            }
        }

        /// <summary>
        /// all view of height.
        /// </summary>
        public double maximum
        {
            // Never negative: content shorter than the viewport gives 0.
            get { return System.Math.Max(_maximum - viewport_size, 0); }
            set
            {
                _maximum = value;

                on_property_changed(nameof(maximum));
                on_property_changed(nameof(visibility));

                this.value = _value;
            }
        }

        /// <summary>
        /// actually maximum of this scrollbar manager in a longtime.
        /// </summary>
        public int actual_maximum
        {
            get { return (int)(_maximum); }
        }

        /// <summary>
        /// Returns the distance actually moved after clamping. At 690 of a 700 range, next(30)
        /// moves to 700 and returns 10; prior returns a negative count the same way.
        /// </summary>
        public int next(int v)
        {
            var old_value = value;
            value += v;
            return (int)(value - old_value);
        }

        public int prior(int v)
        {
            var old_value = value;
            value -= v;
            return (int)(value - old_value);
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void on_property_changed(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
