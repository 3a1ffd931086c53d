/*
 * Base for view models that implement INotifyPropertyChanged; Set assigns a backing field and
 * raises PropertyChanged only when the value actually changes.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ZENROLIX
{
    public partial class ViewModelBase : INotifyPropertyChanged
    {
        #region 基础功能
        public event PropertyChangedEventHandler PropertyChanged;


        protected internal virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Uses EqualityComparer&lt;T&gt;.Default, so setting an equal value returns false with no
        /// event. If a PropertyChanged handler throws, the field is already assigned but false is
        /// returned.
        /// </summary>
        public bool Set<T>(string propertyName, ref T field, T newValue = default(T))
        {
            try
            {
                if (!EqualityComparer<T>.Default.Equals(field, newValue))
                {
                    field = newValue;
                    this.RaisePropertyChanged(propertyName);
                    return true;
                }
            }
            catch
            { }
            return false;
        }
        #endregion
    }
}
