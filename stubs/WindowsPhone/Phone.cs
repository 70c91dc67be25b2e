// Stand-in for the Windows Phone SDK (Microsoft.Phone): pages, the navigating frame, app bar, lifetime, tasks, network.
using System.Windows;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public FrameworkElement Content { get; set; }
        public Shell.ApplicationBar ApplicationBar { get; set; }
        public NavigationService NavigationService { get; internal set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e) { }
        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e) { }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();
        public PhoneApplicationPage Content { get; private set; }
        public bool CanGoBack => backStack.Count > 0;
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>
        /// Creates the page and raises its navigation events before returning, while the phone's
        /// frame navigates asynchronously.
        /// </summary>
        public void Navigate(Uri source)
        {
            var assembly = Application.Current.GetType().Assembly;
            var view = Xaml.Read(assembly, source.OriginalString);
            if (view == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return;
            }
            var page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(view.Attributes().First(a => a.Name.LocalName == "Class").Value));
            page.NavigationService = new NavigationService { frame = this };
            if (Content != null)
                backStack.Push(Content);
            Show(page, NavigationMode.New);
        }

        public void GoBack() => Show(backStack.Pop(), NavigationMode.Back);

        void Show(PhoneApplicationPage page, NavigationMode mode)
        {
            var e = new NavigationEventArgs { NavigationMode = mode };
            Content?.OnNavigatedFrom(e);
            Content = page;
            page.OnNavigatedTo(e);
            Navigated?.Invoke(this, e);
        }
    }

    public class WebBrowser : FrameworkElement
    {
        public Uri Source { get; private set; }

        /// <summary>
        /// Only records the address and loads nothing, unlike the phone's WebBrowser, which fetches
        /// and shows the page.
        /// </summary>
        public void Navigate(Uri uri) => Source = uri;
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Disabled }
    public class LaunchingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { }
    public class DeactivatedEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }

    public class ApplicationBar
    {
        public List<ApplicationBarIconButton> Buttons { get; } = new List<ApplicationBarIconButton>();
    }

    public class ApplicationBarIconButton
    {
        public string Text { get; set; }
        public event EventHandler Click;

        public void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        public void OnLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());
        public void OnClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }
}

namespace Microsoft.Phone.Tasks
{
    public class WebBrowserTask
    {
        public Uri Uri { get; set; }

        /// <summary>
        /// Prints the address instead of opening the phone's browser.
        /// </summary>
        public void Show() => Console.WriteLine("[browser opens] " + Uri);
    }
}

namespace Microsoft.Phone.Net.NetworkInformation
{
    public static class DeviceNetworkInformation
    {
        /// <summary>
        /// Settable and true by default, whereas the SDK property is read-only and reflects the
        /// device's connection.
        /// </summary>
        public static bool IsNetworkAvailable { get; set; } = true;
    }
}

namespace Microsoft.Phone.Data.Linq { public class DatabaseSchemaUpdater { } }
namespace Microsoft.Phone.Data.Linq.Mapping { public class IndexAttribute : Attribute { } }
