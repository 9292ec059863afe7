/*
 * Resource dictionary whose entries come from its XAML, compiled at build time; Preserve keeps its
 * members through linking.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Styles {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]
    public partial class EditorStyles : ResourceDictionary {
        public EditorStyles()
        {
            // Fills this dictionary from the paired XAML markup.
            InitializeComponent();
        }
    }
}
