/*
 * WPF converter that enables an order leg unless SecurityHelper says its security must be
 * filtered. Any value other than a DiyArbitrageSendOrderArgVM converts to true.
 */
using Jalsavan.Sdk;
using Jalsavan.Sdk.DiyArbitrage;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Privotec.BusinessModule
{
    public class LegEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DiyArbitrageSendOrderArgVM orderArg)
            {
                var result = SecurityHelper.IsNeedFilterSecurity(orderArg.Security);
                if (result)
                    return false;
                else return true;
            }
            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way binding works, because conversion back always throws.
            throw new NotImplementedException();
        }
    }
}
