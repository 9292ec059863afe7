// Stands in for Xamarin.Essentials' device features: each action is reported to the phone's screen through DeviceActions.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>The hook through which the phone shows what the device was asked to do.</summary>
    public static class DeviceActions
    {
        public static event Action<string> Requested;

        public static void Report(string text) => Requested?.Invoke(text);
    }

    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            DeviceActions.Report("Browser: " + uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(Uri uri) => OpenAsync(uri.ToString());
    }

    public static class PhoneDialer
    {
        public static void Open(string number) => DeviceActions.Report("Dialer: " + number);
    }

    public class ShareTextRequest
    {
        public string Uri { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            DeviceActions.Report("Share: " + request.Title + " " + request.Uri);
            return Task.CompletedTask;
        }
    }

    public static class FileSystem
    {
        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PortalMobile-cache")).FullName;
    }
}
