#pragma warning disable 1591

namespace BraviTia.Droid {
	
	
	/// <summary>AUTO-GENERATED Resource class. DO NOT EDIT!</summary>
	public partial class Resource {

		public partial class Style {
			static Style() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
