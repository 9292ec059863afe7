/*
 * Filters the list's rows by title as SearchText changes: the property's change callback calls
 * FilterRows, which sets or clears a case-insensitive substring predicate on DataSource. While
 * text is set, rows that are not ArticleViewModel or have a null title are hidden.
 */
using System;
using PortalMobile.ViewModels;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace PortalMobile.Controls
{
    /// <summary>
    /// List of articles that shows only those whose title contains SearchText, ignoring case.
    /// </summary>
    public class SearchableDocumentsList : SfListView
    {
        public static readonly BindableProperty SearchTextProperty = BindableProperty.Create(nameof(SearchText), typeof(string), typeof(SearchableDocumentsList), null,
            propertyChanged: (bindable, oldValue, newValue) => ((SearchableDocumentsList)bindable).FilterRows());

        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        private void FilterRows()
        {
            // An empty text shows every row.
            if (string.IsNullOrEmpty(SearchText))
                DataSource.Filter = null;
            else
                DataSource.Filter = item => (item as ArticleViewModel)?.ArticleTitle?.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0;
            // Reapplies the predicate to the current items. For example, "news" keeps "Local
            // NEWS", where IndexOf gives 6.
            DataSource.RefreshFilter();
        }
    }
}
