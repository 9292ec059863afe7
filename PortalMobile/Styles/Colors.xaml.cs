/*
 * Backs a compiled XAML resource dictionary; constructing it runs InitializeComponent to fill its
 * resources from markup.
 */
using Xamarin.Forms.Xaml;

namespace PortalMobile.Styles
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class Colors : Xamarin.Forms.ResourceDictionary
	{
		public Colors () {
			InitializeComponent ();
		}
	}
}
