/*
 * WPF one-way converter that shows a DiyLeg as its DisplayStr.
 */
using Jalsavan.Sdk.DiyArbitrage;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Privotec.BusinessModule
{
    public class LegSecurityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DiyLeg leg)
            {
                return leg.DisplayStr;
            }
            // Any other value, including null, passes through unchanged.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back always throws, so bindings must be one-way.
            throw new NotImplementedException();
        }
    }
}
