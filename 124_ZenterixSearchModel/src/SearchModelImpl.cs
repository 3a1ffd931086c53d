/*
 * Hands out one shared SearchView, built on first request through a Lazy, so every caller receives
 * the same control instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.SearchModel
{
    public class SearchModelImpl
    {
        private static readonly Lazy<SearchView> lazySearchView = new Lazy<SearchView>(() => new SearchView());

        public SearchModelImpl()
        {

        }

        public static UserControl GetSearchViewInstance()
        {
            return lazySearchView.Value;
        }
    }
}
