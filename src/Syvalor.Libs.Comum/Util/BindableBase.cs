using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Syvalor.Libs.Comum.Util
{
    /// <summary>
    /// Base of the bindable settings and view models: every form of NotifyPropertyChanged raises
    /// PropertyChanged with the name of the property that the expression reads.
    /// </summary>
    public class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected void NotifyPropertyChanged<T, TProperty>(T sender, Expression<Func<T, TProperty>> property) => NotifyPropertyChanged(PropertyName(property));

        protected void NotifyPropertyChanged<TProperty>(Expression<Func<TProperty>> property) => NotifyPropertyChanged(PropertyName(property));

        /// <summary>
        /// Stores the value in the field and notifies each name given.
        /// </summary>
        protected void SetAndNotifyProperties<T>(ref T field, T value, params string[] propertyNames)
        {
            field = value;
            foreach (var name in propertyNames)
                NotifyPropertyChanged(name);
        }

        internal static string PropertyName(LambdaExpression property) => ((MemberExpression)property.Body).Member.Name;
    }

    public static class BindableBaseExt
    {
        public static void NotifyPropertyChanged<T, TProperty>(this T source, Expression<Func<T, TProperty>> property) where T : BindableBase
            => source.NotifyPropertyChanged(BindableBase.PropertyName(property));
    }
}
