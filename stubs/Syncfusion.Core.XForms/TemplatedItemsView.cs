// Stands in for the item-generation core that Syncfusion's list and rotator share: one view per item.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.XForms
{
    public abstract class TemplatedItemsView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(TemplatedItemsView),
            propertyChanged: (b, o, n) => ((TemplatedItemsView)b).OnItemsSourceChanged(o as INotifyCollectionChanged, n as INotifyCollectionChanged));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(TemplatedItemsView),
            propertyChanged: (b, o, n) => ((TemplatedItemsView)b).Rebuild());

        private readonly StackLayout rows = new StackLayout { Spacing = 0 };

        protected TemplatedItemsView()
        {
            Content = rows;
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        /// <summary>The items that get a row, in order.</summary>
        protected virtual IEnumerable<object> ShownItems => ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>();

        protected virtual View CreateRow(object item)
        {
            var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
            var content = template.CreateContent();
            var view = content is ViewCell cell ? cell.View : (View)content;
            view.BindingContext = item;
            return view;
        }

        /// <summary>
        /// Every change to the source, template or filter rebuilds all rows from scratch, and rows
        /// sit in a plain StackLayout with no scrolling or reuse, unlike Syncfusion's list, which
        /// virtualizes and scrolls its rows.
        /// </summary>
        protected void Rebuild()
        {
            rows.Children.Clear();
            if (ItemTemplate == null)
                return;
            foreach (var item in ShownItems.ToList())
                rows.Children.Add(CreateRow(item));
        }

        private void OnItemsSourceChanged(INotifyCollectionChanged oldItems, INotifyCollectionChanged newItems)
        {
            if (oldItems != null)
                oldItems.CollectionChanged -= OnCollectionChanged;
            if (newItems != null)
                newItems.CollectionChanged += OnCollectionChanged;
            Rebuild();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();
    }
}
