/*
 * Second resource dictionary built the same way, with XAML compiled at build time and its members
 * kept by the linker.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Styles {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]
    public partial class EntryStyles : ResourceDictionary {
        public EntryStyles()
        {
            // Without this call the dictionary would stay empty.
            InitializeComponent();
        }
    }
}
