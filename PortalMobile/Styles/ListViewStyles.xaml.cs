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
	public partial class ListViewStyles : ResourceDictionary
	{
		public ListViewStyles ()
		{
			// Fills the dictionary from its XAML markup.
			InitializeComponent ();
		}
	}
}
