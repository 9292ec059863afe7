// Stands in for Xamarin.Forms.Platform.Android: Forms.Init and the services Xamarin.Forms asks of the platform.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices(activity.MainLooper);
            Device.Info = new AndroidDeviceInfo();
            // Every device counts as a phone here, whereas Xamarin.Forms on Android picks the
            // idiom from the screen, so a tablet or TV gets its own.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
        }
    }

    class AndroidPlatformServices : IPlatformServices
    {
        readonly SynchronizationContext looper;

        public AndroidPlatformServices(SynchronizationContext looper) => this.looper = looper;

        public bool IsInvokeRequired => SynchronizationContext.Current != looper;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// Always Light here, whereas Android reports Dark when the device is in night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => looper.Post(_ => action(), null);
        public Ticker CreateTicker() => new AndroidTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);
        /// <summary>
        /// Only reports the address through DeviceActions; the Android platform opens it in a
        /// browser.
        /// </summary>
        public void OpenUriAction(Uri uri) => DeviceActions.Report("Browser: " + uri);

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            NamedSize.Body or NamedSize.Subtitle => 16,
            NamedSize.Caption => 12,
            NamedSize.Header => 96,
            NamedSize.Title => 24,
            _ => 14,
        };

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => BeginInvokeOnMainThread(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new AppFiles();
        /// <summary>
        /// These three throw here, while on Android they resolve a named colour, measure the native
        /// view and finish the activity.
        /// </summary>
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
    }

    /// <summary>The app's own files, in a folder of the machine's temp folder.</summary>
    class AppFiles : IIsolatedStorageFile
    {
        readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PortalMobile-files")).FullName;

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Path.Combine(root, path)));
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Path.Combine(root, path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Path.Combine(root, path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult<DateTimeOffset>(File.GetLastWriteTimeUtc(Path.Combine(root, path)));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Path.Combine(root, path), mode, access, share));
    }

    /// <summary>Runs the animations to their end on each turn of the UI thread while any is running.</summary>
    class AndroidTicker : Ticker
    {
        bool running;

        protected override void EnableTimer()
        {
            running = true;
            Device.BeginInvokeOnMainThread(Tick);
        }

        protected override void DisableTimer() => running = false;

        void Tick()
        {
            if (!running)
                return;
            SendFinish();
            Device.BeginInvokeOnMainThread(Tick);
        }
    }

    class AndroidDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// One fixed screen here, whereas Android reads the real display's size and density.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 2340);
        public override Size ScaledScreenSize => new Size(411, 891);
        public override double ScalingFactor => 2.625;
    }

    class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            foreach (var (key, size) in new[] { (Device.Styles.TitleStyleKey, NamedSize.Title), (Device.Styles.SubtitleStyleKey, NamedSize.Subtitle),
                (Device.Styles.BodyStyleKey, NamedSize.Body), (Device.Styles.CaptionStyleKey, NamedSize.Caption),
                (Device.Styles.ListItemTextStyleKey, NamedSize.Default), (Device.Styles.ListItemDetailTextStyleKey, NamedSize.Small) })
                resources[key] = new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size, typeof(Label)) } } };
            return resources;
        }
    }
}
