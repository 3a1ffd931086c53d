using System;
using System.Collections.Generic;
using System.Reflection;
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

        /// <summary>
        /// Set for a property whose getter reads the backing field "_Name" or "_name": the field is
        /// found by the calling property's name, then set as by Set(name, ref field, value).
        /// </summary>
        protected bool Set<T>(T value, [CallerMemberName] string propertyName = null)
        {
            var field = FindBackingField(propertyName);
            if (field == null)
                throw new MissingFieldException(GetType().Name, "_" + propertyName);
            if (EqualityComparer<T>.Default.Equals((T)field.GetValue(this), value))
                return false;
            field.SetValue(this, value);
            RaisePropertyChanged(propertyName);
            return true;
        }

        private FieldInfo FindBackingField(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return null;
            string camel = "_" + char.ToLowerInvariant(propertyName[0]) + propertyName.Substring(1);
            for (var type = GetType(); type != null && type != typeof(ViewModelBase); type = type.BaseType)
            {
                var field = type.GetField("_" + propertyName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    ?? type.GetField(camel, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                    return field;
            }
            return null;
        }
    }
}
