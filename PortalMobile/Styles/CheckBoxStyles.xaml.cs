/*
 * Compiled XAML resource dictionary whose constructor loads its markup-defined resources through
 * the generated InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace PortalMobile.Styles
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CheckBoxStyles : Xamarin.Forms.ResourceDictionary
	{
		public CheckBoxStyles () {
			InitializeComponent ();
		}
	}
}
