// Stand-in for the phone's Silverlight runtime: only the types and members that PasswordChecker
// and its XAML use. It builds each component from its embedded XAML and draws nothing.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Xml.Linq;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            names.TryGetValue(name, out object element);
            return element;
        }

        internal void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Application
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        /// <summary>
        /// This stub never raises UnhandledException.
        /// </summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // Builds the component from the XAML that "/Assembly;component/File.xaml" names.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using (var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
            {
                Build(component, XElement.Load(stream), component);
            }
        }

        private static void Build(object element, XElement xaml, object component)
        {
            Type type = element.GetType();
            foreach (XAttribute attribute in xaml.Attributes())
            {
                EventInfo handler = type.GetEvent(attribute.Name.LocalName);
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)component).names[attribute.Value] = element;
                }
                else if (attribute.Name.Namespace != XNamespace.None)
                {
                    // x:Class and attached properties such as shell:SystemTray.IsVisible.
                }
                else if (handler != null)
                {
                    MethodInfo method = component.GetType().GetMethod(attribute.Value,
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, component, method));
                }
                else if (property != null && (property.PropertyType == typeof(string) || property.PropertyType == typeof(object)))
                {
                    property.SetValue(element, attribute.Value);
                }
            }
            foreach (XElement child in xaml.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    // Only list-valued property elements are filled; the rest, such as
                    // Grid.RowDefinitions, are not modeled.
                    if (type.GetProperty(name.Substring(name.IndexOf('.') + 1))?.GetValue(element) is IList list)
                    {
                        foreach (XElement item in child.Elements())
                            list.Add(Create(item, component));
                    }
                }
                else if (element is Panel panel)
                {
                    panel.Children.Add((UIElement)Create(child, component));
                }
                else
                {
                    ((ContentControl)element).Content = Create(child, component);
                }
            }
        }

        private static object Create(XElement xaml, object component)
        {
            string name = xaml.Name.LocalName;
            Type type;
            if (xaml.Name.NamespaceName.StartsWith("clr-namespace:"))
            {
                string[] parts = xaml.Name.NamespaceName.Substring("clr-namespace:".Length).Split(";assembly=");
                type = Assembly.Load(parts[1]).GetType(parts[0] + "." + name);
            }
            else
            {
                Assembly runtime = typeof(Application).Assembly;
                type = runtime.GetType("System.Windows.Controls." + name) ?? runtime.GetType("System.Windows." + name);
            }
            object element = Activator.CreateInstance(type);
            Build(element, xaml, component);
            return element;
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
        /// <summary>
        /// The value is only stored, since this stub draws nothing; on the phone, true shows
        /// frame-rate counters on screen.
        /// </summary>
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Input
{
    public static class FocusManager
    {
        internal static object focused;

        public static object GetFocusedElement()
        {
            return focused;
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        /// <summary>
        /// This stub always takes focus and returns true; Silverlight returns false and leaves
        /// focus where it was when the control cannot take focus, for example when it is disabled
        /// or not visible.
        /// </summary>
        public bool Focus()
        {
            FocusManager.focused = this;
            return true;
        }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        // The host's tap on the button.
        public void Tap()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class PasswordBox : Control
    {
        private string password = "";

        public event RoutedEventHandler PasswordChanged;

        public string Password
        {
            get { return password; }
            set
            {
                if (value == password)
                    return;
                password = value;
                PasswordChanged?.Invoke(this, new RoutedEventArgs());
            }
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }
}
