// Stand-in for the Silverlight runtime (System.Windows): the members the app calls, and views read from its resources.
using System.Collections;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Interop;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public FrameworkElement RootVisual { get; set; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.Fill(component, Xaml.Read(component.GetType().Assembly, resourceLocator.OriginalString.Split("component")[1]), component, null);
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }
    public class RoutedEventArgs : EventArgs { }
    public enum TextAlignment { Center }
    public enum TextWrapping { Wrap }
    public enum MessageBoxButton { OK }

    public class FrameworkElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();
        public string Name { get; set; }
        public Dispatcher Dispatcher { get; } = new Dispatcher();

        public object FindName(string name) => names.GetValueOrDefault(name);
    }

    public static class MessageBox
    {
        /// <summary>
        /// Only prints the caption and text and returns nothing, whereas the Silverlight
        /// MessageBox.Show waits for the user and returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText, string caption, MessageBoxButton button) => Console.WriteLine("[message box] " + caption + ": " + messageBoxText);
    }

    public class DataTemplate
    {
        internal XElement content;
        internal object root;

        public object LoadContent(object item) => Xaml.Build(content, root, item);
    }

    static class Xaml
    {
        internal static XElement Read(Assembly assembly, string path)
        {
            using var stream = assembly.GetManifestResourceStream(path.TrimStart('/'));
            return stream == null ? null : XElement.Load(stream);
        }

        internal static object Build(XElement element, object root, object item)
        {
            var ns = element.Name.NamespaceName;
            var name = (ns.StartsWith("clr-namespace:") ? ns[14..].Split(';')[0] : "System.Windows.Controls") + "." + element.Name.LocalName;
            var o = Activator.CreateInstance(typeof(Xaml).Assembly.GetType(name) ?? typeof(DataTemplate));
            Fill(o, element, root, item);
            return o;
        }

        internal static void Fill(object o, XElement element, object root, object item)
        {
            if (o is DataTemplate template)
            {
                template.content = element.Elements().Single();
                template.root = root;
                return;
            }
            foreach (var a in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.LocalName != "Class"))
            {
                var e = o.GetType().GetEvent(a.Name.LocalName);
                var p = o.GetType().GetProperty(a.Name.LocalName);
                if (e != null)
                    e.AddEventHandler(o, Delegate.CreateDelegate(e.EventHandlerType, root, a.Value));
                else if (a.Value.StartsWith("{Binding "))
                    p.SetValue(o, item.GetType().GetProperty(a.Value[9..^1]).GetValue(item).ToString());
                else
                    p.SetValue(o, p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, a.Value) : a.Value);
                if (a.Name.LocalName == "Name")
                    ((FrameworkElement)root).names[a.Value] = o;
            }
            foreach (var child in element.Elements())
            {
                var parts = child.Name.LocalName.Split('.');
                var p = parts.Length > 1 ? o.GetType().GetProperty(parts[1])
                    : new[] { "Content", "Children", "Buttons", "ApplicationLifetimeObjects" }.Select(n => o.GetType().GetProperty(n)).First(n => n != null);
                foreach (var c in parts.Length > 1 ? child.Elements() : new[] { child })
                {
                    var value = Build(c, root, item);
                    if (p.GetValue(o) is IList list)
                        list.Add(value);
                    else
                        p.SetValue(o, value);
                }
            }
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        /// <summary>
        /// Runs the action at once on the calling thread, whereas the Silverlight Dispatcher queues
        /// it to run later on the UI thread.
        /// </summary>
        public void BeginInvoke(Action a) => a();
    }
}

namespace System.Windows.Controls
{
    public enum Orientation { Vertical, Horizontal }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }
        public event EventHandler<RoutedEventArgs> Click;

        public void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public TextWrapping TextWrapping { get; set; }
    }

    public class StackPanel : FrameworkElement
    {
        public Orientation Orientation { get; set; }
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class ListBox : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
        public DataTemplate ItemTemplate { get; set; }
    }
}

namespace System.Windows.Navigation
{
    public enum NavigationMode { New, Back }
    public class NavigationFailedEventArgs : EventArgs { }

    public class NavigationEventArgs : EventArgs
    {
        public NavigationMode NavigationMode { get; init; }
    }

    public class NavigationService
    {
        internal Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        public void Navigate(Uri source) => frame.Navigate(source);
    }
}

namespace System.Windows.Media.Animation { public class Storyboard { } }
namespace System.Windows.Documents { public class Run { } }
namespace System.Windows.Ink { public class Stroke { } }
