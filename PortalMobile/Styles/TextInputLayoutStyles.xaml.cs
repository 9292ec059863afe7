/*
 * Backs a XAML resource dictionary, compiled at build time and protected from linker trimming.
 */
using Xamarin.Forms.Xaml;

namespace PortalMobile.Styles
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class TextInputLayoutStyles : Xamarin.Forms.ResourceDictionary
    {
        public TextInputLayoutStyles()
        {
            // Fills this dictionary with the entries declared in its paired XAML markup.
            InitializeComponent();
        }
    }
}
