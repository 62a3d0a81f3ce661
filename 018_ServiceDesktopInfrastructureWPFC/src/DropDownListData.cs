/*
 * Holds one text value for a drop-down entry and raises PropertyChanged whenever it is assigned,
 * so WPF bindings refresh; ToString returns that text for list display.
 */
using System.ComponentModel;

namespace ServiceDesktop.Infrastructure.WPFControls
{
    /// <summary>
    /// 下拉菜单数据
    /// </summary>
    public class DropDownListData : INotifyPropertyChanged
    {
        private string _text;
        public string  Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;

                // Raised on every assignment, even when the new value equals the old one.
                NotifyPropertyChanged("Text");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;//实现通知接口

        public void NotifyPropertyChanged(string propName)//需要增加此方法，用于通知属性改变
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this,new PropertyChangedEventArgs(propName));//需将自身对象传入方法
            }
        }

        /// <summary>
        /// Overrides the ToString
        /// </summary>
        public override string ToString()
        {
            if (Text != null)
            {
                return Text;
            }
            // Falls back to the type name from object.ToString when no text has been set.
            return base.ToString();
        }
    }
}
