// Stand-in for the phone platform's Xamarin.Forms set-up (what Forms.Init does on Android): platform services, device info, resources.
using System;
using System.IO;
using System.Diagnostics.Metrics;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Melretix.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Melretix.Host
{
    public static class HostPlatform
    {
        static readonly object gate = new object();
        static bool done;
        static MainThread main;
        static long httpActive;
        static MeterListener httpListener;

        /// <summary>The main thread app code runs on (a new one for each TextScreen.Start).</summary>
        public static MainThread Main
        {
            get
            {
                lock (gate)
                {
                    return main ?? (main = new MainThread());
                }
            }
        }

        /// <summary>HTTP requests the app has in flight (from HttpClient's active-requests metric).</summary>
        public static long HttpInFlight => Interlocked.Read(ref httpActive);

        /// <summary>Puts the platform services and the platform's DependencyService parts in place (once).</summary>
        public static void Init()
        {
            lock (gate)
            {
                if (done)
                {
                    return;
                }
                done = true;
            }
            httpListener = new MeterListener();
            httpListener.InstrumentPublished = (instrument, listener) =>
            {
                if (instrument.Meter.Name == "System.Net.Http" && instrument.Name == "http.client.active_requests")
                {
                    listener.EnableMeasurementEvents(instrument);
                }
            };
            httpListener.SetMeasurementEventCallback<long>((instrument, value, tags, state) => Interlocked.Add(ref httpActive, value));
            httpListener.Start();
            Device.PlatformServices = new PlatformServices();
            Device.Info = new HostDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            Device.SetFlags(Array.Empty<string>());
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
            DependencyService.RegisterSingleton<IImageChecker>(new ImageChecker());
            DependencyService.RegisterSingleton<ICloseApplication>(new CloseApplication());
            DependencyService.RegisterSingleton<IBlueToothPrinter>(new BlueToothPrinter());
            DependencyService.RegisterSingleton<ISecureStorage>(new SecureStorage());
        }

        /// <summary>Replaces the main thread with a fresh one; the old one stops.</summary>
        internal static MainThread NewMain()
        {
            lock (gate)
            {
                main?.Stop();
                main = new MainThread();
                return main;
            }
        }
    }

    sealed class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !HostPlatform.Main.IsCurrent;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// This is always Light, whereas Android reports the device's current light or dark mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => HostPlatform.Main.Enqueue(action);

        public Ticker CreateTicker() => new HostTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                var sb = new StringBuilder();
                foreach (var b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        // Android's default text sizes, in device-independent units.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new System.Net.Http.HttpClient())
            {
                var bytes = await client.GetByteArrayAsync(uri, cancellationToken);
                return new MemoryStream(bytes);
            }
        }

        /// <summary>
        /// This throws on this host, where the Android platform returns an isolated store for the
        /// app.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("no isolated storage on this host");

        /// <summary>
        /// Android hands the URI to a browser or other app; here every call throws instead.
        /// </summary>
        public void OpenUriAction(Uri uri) => throw new NotSupportedException("no browser on this host: " + uri);

        // Nothing is drawn here, so a view's native size is only its requested size.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(Math.Max(view.WidthRequest, 0), Math.Max(view.HeightRequest, 0)));
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var main = HostPlatform.Main;
            Timer timer = null;
            timer = new Timer(_ => main.Enqueue(() =>
            {
                if (callback())
                {
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                }
                else
                {
                    timer.Dispose();
                }
            }), null, interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication() => CloseApplication.Close();
    }

    // A phone screen of 1080x1920 pixels at 420 dpi.
    sealed class HostDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(411.43, 731.43);

        public override double ScalingFactor => 2.625;
    }

    sealed class SystemResources : ISystemResourcesProvider
    {
        /// <summary>
        /// The dictionary is empty, so the device styles that Android supplies under the
        /// Device.Styles keys, such as TitleStyle, are not defined on this host.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    // Animation frames, about 60 a second, run on the main thread.
    sealed class HostTicker : Ticker
    {
        Timer timer;

        protected override void EnableTimer()
        {
            var main = HostPlatform.Main;
            timer = new Timer(_ => main.Enqueue(() => SendSignals(16)), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }
}
