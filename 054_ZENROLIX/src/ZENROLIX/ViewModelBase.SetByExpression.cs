using System;
using System.Linq.Expressions;

namespace ZENROLIX
{
    public partial class ViewModelBase
    {
        /// <summary>
        /// Set with the property named by an expression, as in Set(() => bShow, ref _bShow, value).
        /// </summary>
        public bool Set<T>(Expression<Func<T>> propertyExpression, ref T field, T newValue)
        {
            var member = propertyExpression?.Body as MemberExpression;
            return Set(member?.Member.Name, ref field, newValue);
        }
    }
}
