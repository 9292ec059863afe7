/*
 * Code-behind for a XAML resource dictionary whose markup is compiled at build time and kept from
 * linker trimming.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Styles
{
	[Preserve(AllMembers = true)]
	[Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class RadioButtonStyles : ResourceDictionary
	{
		public RadioButtonStyles ()
		{
			// Until this runs, the dictionary holds none of its XAML-declared resources.
			InitializeComponent ();
		}
	}
}
