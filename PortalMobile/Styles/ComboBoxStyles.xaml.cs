/*
 * Code-behind for a build-time-compiled XAML resource dictionary whose members the linker keeps.
 */
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Styles
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComboBoxStyles : ResourceDictionary
    {
        public ComboBoxStyles()
        {
            // Loads the paired XAML resources into this dictionary.
            InitializeComponent();
        }
    }
}
