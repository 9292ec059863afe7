/*
 * Lets a button inside an item template invoke a page-level command. When attached to a Button it
 * subscribes to Clicked. On a click it runs Command with the button's BindingContext, which inside
 * a templated row is that row's item, so one command can serve every row.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace PortalMobile.Behaviors
{
    /// <summary>
    /// Runs Command with the item of the button's row when the button is clicked.
    /// </summary>
    public class ItemTemplateButtonBehavior : Behavior<Button>
    {
        /// <summary>
        /// A bindable property, so the template can bind Command to a command on the page's view
        /// model instead of on the row's item.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ItemTemplateButtonBehavior));

        public static readonly BindableProperty ParentElementProperty = BindableProperty.Create(nameof(ParentElement), typeof(object), typeof(ItemTemplateButtonBehavior));

        public static readonly BindableProperty ChildElementProperty = BindableProperty.Create(nameof(ChildElement), typeof(object), typeof(ItemTemplateButtonBehavior));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object ParentElement
        {
            get { return GetValue(ParentElementProperty); }
            set { SetValue(ParentElementProperty, value); }
        }

        public object ChildElement
        {
            get { return GetValue(ChildElementProperty); }
            set { SetValue(ChildElementProperty, value); }
        }

        protected override void OnAttachedTo(Button bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Clicked += OnClicked;
        }

        private void OnClicked(object sender, EventArgs e)
        {
            // With no command bound the click does nothing; the row item reaches the command as
            // its parameter.
            Command?.Execute(((Button)sender).BindingContext);
        }
    }
}
