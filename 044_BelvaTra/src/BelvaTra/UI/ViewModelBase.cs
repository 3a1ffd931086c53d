using System.Runtime.CompilerServices;

namespace BelvaTra.UI
{
    /// <summary>
    /// Base of the view models. Set and RaisePropertyChanged come from MvvmLight; SetProperty is the
    /// name part of the callers use for the same thing.
    /// </summary>
    public class ViewModelBase : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Stores the value and raises PropertyChanged only when it differs from the current one.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            return Set(propertyName, ref field, value);
        }
    }
}
