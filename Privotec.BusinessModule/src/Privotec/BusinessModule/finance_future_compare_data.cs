/*
 * Exposes one shared instance with a receive_data_changed event; the class holds no data and
 * raises nothing itself.
 */
using Privotec.Core;

namespace Privotec.BusinessModule
{
    public class finance_future_compare_data
    {
        public static finance_future_compare_data instance = new finance_future_compare_data();
        private finance_future_compare_data()
        {
        }
        public event stocklist_changed_handler? receive_data_changed;
    }
}
