/*
 * Builds the settings screen in code rather than XAML. InitializeComponent sets a
 * SettingsPageViewModel as the binding context, then stacks section headers, tappable option rows,
 * separators and a notification switch row into a scrolling layout. Every row shares the same
 * three-column grid from CreateColumns: an icon, a stretching title and a trailing element. Colors
 * are applied as dynamic resources, so they follow later changes to the resource dictionary.
 * Styles and icon strings are read once from the application resources at build time, so those
 * keys must exist before the page is created.
 */
using Syncfusion.XForms.Buttons;
using PortalMobile.Controls;
using PortalMobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
    [Preserve(AllMembers = true)]
    public partial class SettingsPage : ContentPage
    {
		/// <summary>
		/// The binding context set here is inherited by every row added below, so each row's
		/// command path resolves against SettingsPageViewModel.
		/// </summary>
		private void InitializeComponent()
		{
			settingPage = this;
			SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-100");
			NavigationPage.SetHasNavigationBar(this, false);
			BindingContext = new SettingsPageViewModel();

			var layout = new StackLayout { Spacing = 0 };
			layout.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-100");

			layout.Children.Add(CreateSectionLabel("ΓΛΩΣΣΑ", new Thickness(16, 24, 0, 16)));
			layout.Children.Add(CreateOptionRow("EditProfileCommand", "FlashSale", "Ελληνικά"));
			layout.Children.Add(CreateSeparator());
			layout.Children.Add(CreateOptionRow("ChangePasswordCommand", "FlashSale", "Αγγλικά"));
			layout.Children.Add(CreateSeparator());
			layout.Children.Add(CreateOptionRow("LinkAccountCommand", "Share", "Link Account"));
			layout.Children.Add(CreateSeparator());
			layout.Children.Add(CreateSectionLabel("NOTIFICATIONS", new Thickness(16, 40, 0, 16)));
			layout.Children.Add(CreateNotificationRow());
			layout.Children.Add(CreateSeparator());

			Content = new ScrollView { Content = layout };
		}

		private static Label CreateSectionLabel(string text, Thickness margin)
		{
			// Only Android gets a 1.25 line-height multiplier; -1 leaves other platforms at their
			// default line height.
			var label = new Label
			{
				Margin = margin,
				FontFamily = "Roboto-Medium",
				FontSize = 12,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				LineHeight = Device.RuntimePlatform == Device.Android ? 1.25 : -1,
				Text = text,
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			label.SetDynamicResource(Label.TextColorProperty, "Gray-800");
			return label;
		}

		private static TapAnimationGrid CreateOptionRow(string commandPath, string iconKey, string title)
		{
			var row = new TapAnimationGrid
			{
				ColumnDefinitions = CreateColumns(),
				ColumnSpacing = 0,
				RowSpacing = 0
			};
			row.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-Bg");
			// The path names a property on the inherited binding context, for example
			// "LinkAccountCommand", rather than a command instance.
			row.SetBinding(TapAnimationGrid.CommandProperty, commandPath);
			row.SetValue(TapAnimationGrid.TappedProperty, false);

			row.Children.Add(CreateIconLabel(0, new Thickness(16, 0, 0, 0), iconKey));
			row.Children.Add(CreateTitleLabel(title));
			row.Children.Add(CreateIconLabel(2, new Thickness(16, 8), "Next"));
			return row;
		}

		private static Grid CreateNotificationRow()
		{
			var row = new Grid
			{
				ColumnDefinitions = CreateColumns(),
				ColumnSpacing = 0,
				RowSpacing = 0
			};
			row.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-Bg");

			row.Children.Add(CreateIconLabel(0, new Thickness(16, 0, 0, 0), "Notification"));
			row.Children.Add(CreateTitleLabel("Notifications"));

			var notificationSwitch = new SfSwitch
			{
				Margin = new Thickness(8, 0),
				HeightRequest = 28
			};
			// Column 2 is the trailing auto-width column, so the switch sizes to itself and sits
			// after the stretching title.
			Grid.SetColumn(notificationSwitch, 2);
			notificationSwitch.SetValue(SfSwitch.AllowIndeterminateStateProperty, false);
			notificationSwitch.SetValue(SfSwitch.VisualTypeProperty, VisualType.Cupertino);

			var onSettings = new CupertinoSwitchSettings<OnState>();
			SetDynamicColor(onSettings, CupertinoSwitchSettings<OnState>.ThumbBorderColorProperty, "Gray-White");
			SetDynamicColor(onSettings, CupertinoSwitchSettings<OnState>.ThumbColorProperty, "Gray-White");
			SetDynamicColor(onSettings, CupertinoSwitchSettings<OnState>.TrackBorderColorProperty, "Gray-200");
			SetDynamicColor(onSettings, CupertinoSwitchSettings<OnState>.TrackColorProperty, "PrimaryColor");

			var onState = new VisualState { Name = "On" };
			onState.Setters.Add(new Setter { Property = SfSwitch.SwitchSettingsProperty, Value = onSettings });

			var offSettings = new CupertinoSwitchSettings<OffState>();
			SetDynamicColor(offSettings, CupertinoSwitchSettings<OffState>.ThumbBorderColorProperty, "Gray-300");
			SetDynamicColor(offSettings, CupertinoSwitchSettings<OffState>.ThumbColorProperty, "Gray-White");
			SetDynamicColor(offSettings, CupertinoSwitchSettings<OffState>.TrackBorderColorProperty, "Gray-300");
			SetDynamicColor(offSettings, CupertinoSwitchSettings<OffState>.TrackColorProperty, "Gray-300");

			var offState = new VisualState { Name = "Off" };
			offState.Setters.Add(new Setter { Property = SfSwitch.SwitchSettingsProperty, Value = offSettings });

			// The switch applies these settings by the state names "On" and "Off" in
			// "CommonStates"; the indeterminate state is turned off above, so only these two
			// states are supplied.
			var commonStates = new VisualStateGroup { Name = "CommonStates" };
			commonStates.States.Add(onState);
			commonStates.States.Add(offState);
			VisualStateManager.GetVisualStateGroups(notificationSwitch).Add(commonStates);

			row.Children.Add(notificationSwitch);
			return row;
		}

		private static Label CreateIconLabel(int column, Thickness margin, string textKey)
		{
			var label = new Label { Margin = margin };
			Grid.SetColumn(label, column);
			label.Style = GetStaticResource<Style>("IconLabelStyle");
			// textKey is a resource key, not display text; "Next" resolves to the glyph for the
			// trailing arrow.
			label.Text = GetStaticResource<string>(textKey);
			return label;
		}

		private static Label CreateTitleLabel(string text)
		{
			var label = new Label
			{
				Margin = new Thickness(16, 12),
				FontFamily = "Roboto-Medium",
				HorizontalOptions = LayoutOptions.Start
			};
			Grid.SetColumn(label, 1);
			// Margin and font set in the initializer are local values, so they win over any
			// matching setters in this style even though the style is assigned afterwards.
			label.Style = GetStaticResource<Style>("TitleLabelStyle");
			label.Text = text;
			label.VerticalOptions = LayoutOptions.Center;
			return label;
		}

		private static BoxView CreateSeparator()
		{
			return new BoxView { Style = GetStaticResource<Style>("HorizontalSeparatorStyle") };
		}

		private static ColumnDefinitionCollection CreateColumns()
		{
			return new ColumnDefinitionCollection
			{
				new ColumnDefinition { Width = GridLength.Auto },
				new ColumnDefinition { Width = GridLength.Star },
				new ColumnDefinition { Width = GridLength.Auto }
			};
		}

		/// <summary>
		/// The switch settings are set through the IDynamicResourceHandler interface; a target that
		/// doesn't implement it throws InvalidCastException.
		/// </summary>
		private static void SetDynamicColor(BindableObject target, BindableProperty property, string key)
		{
			((IDynamicResourceHandler)target).SetDynamicResource(property, key);
		}

		/// <summary>
		/// A missing key makes the indexer throw KeyNotFoundException, and a value of the wrong
		/// type fails the cast, so the page cannot be built until the resources are loaded.
		/// </summary>
		private static T GetStaticResource<T>(string key)
		{
			return (T)Application.Current.Resources[key];
		}
    }
}
