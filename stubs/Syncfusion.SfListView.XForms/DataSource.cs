// Stand-in for Syncfusion's DataSource (Syncfusion.DataSource.Portable): the filter of a list view's items.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Syncfusion.DataSource
{
    public class DataSource
    {
        readonly Action refresh;

        public DataSource(Action refresh)
        {
            this.refresh = refresh;
        }

        public Predicate<object> Filter { get; set; }

        public void RefreshFilter() => refresh();
    }
}

namespace Syncfusion.DataSource.Extensions
{
    public static class DataSourceExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source) => new ObservableCollection<T>(source);
    }
}
