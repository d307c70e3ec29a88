/*
 * View model for one event in a subscription snapshot tree. Each property setter raises
 * PropertyChanged with the property's name, even when the value is unchanged, so bound WPF views
 * refresh. DelegateDic groups subscriber delegate info by declaring-type key and event name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Privotec.BusinessModule
{
    public class EventSnapshot : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        //TreeView 是否选中
        private bool _isSelect = false;
        public bool IsSelect
        {
            get => this._isSelect;
            set
            {
                this._isSelect = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.IsSelect)));
            }
        }

        //保存所有的事件名
        private string _name = String.Empty;
        public string Name
        {
            get => this._name;
            set
            {
                this._name = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Name)));
            }
        }

        //事件的订阅时间
        private string _time = String.Empty;
        public string Time
        {
            get => this._time;
            set
            {
                this._time = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Time)));
            }
        }

        /// <summary>
        /// Key:DeclaringTypeFullNameHash+RuntimeMethodInfo+MethodName
        /// Value<Key:EventName,Value<方法体>>
        /// </summary>
        public Dictionary<string, Dictionary<string, List<DelegateInfo>>> DelegateDic
            = new Dictionary<string, Dictionary<string, List<DelegateInfo>>>();

        /// <summary>
        /// 一个事件对应的订阅方法数量
        /// </summary>
        private int _delegateCount = 0;
        /// <summary>
        /// This class sets the count only through this setter and never derives it from
        /// DelegateDic; whoever fills the dictionary must also set the count.
        /// </summary>
        public int DelegateCount
        {
            get => this._delegateCount;
            set
            {
                this._delegateCount = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.DelegateCount)));
            }
        }
    }
}
