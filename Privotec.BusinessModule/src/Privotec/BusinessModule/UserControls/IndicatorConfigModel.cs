/*
 * One indicator offered by the indicator selector: its ids, its display name, whether it is drawn
 * on the main chart, whether it belongs to the intraday chart group and whether it is ticked.
 * IsSelected notifies its change so the bound check box follows it.
 */
using System.ComponentModel;

namespace Privotec.BusinessModule.UserControls
{
    public class IndicatorConfigModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string OriginalIndicatorKey { get; set; }
        public string IndicatorId { get; set; }
        public string IndicatorKey { get; set; }
        public string IndicatorName { get; set; }
        public bool IsMain { get; set; }
        public bool IsTrendChartgroup { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
                }
            }
        }
    }
}
