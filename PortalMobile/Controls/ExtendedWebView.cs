using System.Globalization;
using Xamarin.Forms;

namespace PortalMobile.Controls
{
    /// <summary>
    /// WebView that grows to the height of its content, so the page around it scrolls as one.
    /// </summary>
    public class ExtendedWebView : WebView
    {
        public ExtendedWebView()
        {
            Navigated += async (sender, e) =>
            {
                var height = await EvaluateJavaScriptAsync("document.body.scrollHeight");
                if (double.TryParse(height, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                    HeightRequest = value;
            };
        }
    }
}
