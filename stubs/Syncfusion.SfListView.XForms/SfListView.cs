// Stands in for Syncfusion's SfListView: one row per shown item, a tap on a row runs TapCommand with the item.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Syncfusion.XForms;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum AutoFitMode
    {
        None,
        Height,
        DynamicHeight
    }

    public enum TouchGesture
    {
        Tap,
        DoubleTap,
        Hold
    }

    public enum SelectionMode
    {
        None,
        Single,
        SingleDeselect,
        Multiple
    }

    /// <summary>Filters the list's rows: an item gets a row when Filter is unset or accepts it.</summary>
    public class DataSource
    {
        private readonly SfListView owner;

        internal DataSource(SfListView owner)
        {
            this.owner = owner;
        }

        public Predicate<object> Filter { get; set; }

        public void RefreshFilter() => owner.RefreshRows();
    }

    public class SfListView : TemplatedItemsView
    {
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(SfListView));
        public static readonly BindableProperty SelectionBackgroundColorProperty = BindableProperty.Create(nameof(SelectionBackgroundColor), typeof(Color), typeof(SfListView), Color.Default);
        public static readonly BindableProperty IsScrollBarVisibleProperty = BindableProperty.Create(nameof(IsScrollBarVisible), typeof(bool), typeof(SfListView), true);
        public static readonly BindableProperty FocusBorderThicknessProperty = BindableProperty.Create(nameof(FocusBorderThickness), typeof(Thickness), typeof(SfListView), default(Thickness));

        public SfListView()
        {
            DataSource = new DataSource(this);
        }

        public DataSource DataSource { get; }

        public ICommand TapCommand
        {
            get { return (ICommand)GetValue(TapCommandProperty); }
            set { SetValue(TapCommandProperty, value); }
        }

        public Color SelectionBackgroundColor
        {
            get { return (Color)GetValue(SelectionBackgroundColorProperty); }
            set { SetValue(SelectionBackgroundColorProperty, value); }
        }

        public bool IsScrollBarVisible
        {
            get { return (bool)GetValue(IsScrollBarVisibleProperty); }
            set { SetValue(IsScrollBarVisibleProperty, value); }
        }

        public Thickness FocusBorderThickness
        {
            get { return (Thickness)GetValue(FocusBorderThicknessProperty); }
            set { SetValue(FocusBorderThicknessProperty, value); }
        }

        /// <summary>
        /// These settings are stored but never read here: no swiping, auto-fit, spacing, selection
        /// or scrolling happens in this stub, unlike Syncfusion's list.
        /// </summary>
        public bool AllowSwiping { get; set; }
        public AutoFitMode AutoFitMode { get; set; }
        public Thickness ItemSpacing { get; set; }
        public TouchGesture SelectionGesture { get; set; }
        public SelectionMode SelectionMode { get; set; } = SelectionMode.Single;
        public double ItemSize { get; set; } = 40;
        public bool IsScrollingEnabled { get; set; } = true;

        protected override IEnumerable<object> ShownItems => base.ShownItems.Where(item => DataSource.Filter?.Invoke(item) ?? true);

        protected override View CreateRow(object item)
        {
            var row = base.CreateRow(item);
            row.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => { if (IsEnabled) TapCommand?.Execute(item); }) });
            return row;
        }

        internal void RefreshRows() => Rebuild();
    }
}
