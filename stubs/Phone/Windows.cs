// Stand-in for Silverlight's System.Windows on Windows Phone: the application, its XAML loader,
// elements, events and message box, with only the members that NumberPuzzle calls.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        private static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        internal static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        //The app's package: its files stand beside its binaries, "/Assembly;component/" names the app's own
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            string path = Regex.Replace(new Uri(new Uri("file:///"), uriResource).AbsolutePath, "^/[^/]*;component/", "/");
            path = Path.Combine(AppContext.BaseDirectory, path.TrimStart('/'));
            return File.Exists(path) ? new StreamResourceInfo(File.OpenRead(path)) : null;
        }

        internal static XElement LoadXaml(Uri uri)
        {
            StreamResourceInfo info = GetResourceStream(uri) ?? throw new FileNotFoundException("No XAML file " + uri);
            using (info.Stream) return XDocument.Load(info.Stream).Root;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Build((FrameworkElement)component, component, LoadXaml(resourceLocator));
        }

        //Sets the element's properties, wires its events to the page's handlers and builds its children onto it
        private static void Build(FrameworkElement page, object element, XElement xaml)
        {
            // An attribute with no event or property of that name throws NotSupportedException in
            // this stub, where Silverlight's XAML parser throws XamlParseException.
            foreach (XAttribute attribute in xaml.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name != Xaml + "Class"))
            {
                EventInfo handler = element.GetType().GetEvent(attribute.Name.LocalName);
                PropertyInfo property = element.GetType().GetProperty(attribute.Name.LocalName);
                if (attribute.Name == Xaml + "Name") page.names[attribute.Value] = element;
                else if (handler != null) handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, page, attribute.Value));
                else if (property != null) property.SetValue(element, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, attribute.Value)
                    : Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture));
                else throw new NotSupportedException("XAML attribute not mapped: " + attribute.Name);
            }
            foreach (XElement child in xaml.Elements())
            {
                string[] attached = child.Name.LocalName.Split('.');
                if (attached.Length == 2) TypeOf(child.Name.Namespace, attached[0]).GetMethod("Set" + attached[1]).Invoke(null, new[] { element, Create(page, child.Elements().Single()) });
                else if (element is Panel panel) panel.Children.Add((UIElement)Create(page, child));
                else ((ContentControl)element).Content = Create(page, child);
            }
        }

        private static object Create(FrameworkElement page, XElement xaml)
        {
            object element = Activator.CreateInstance(TypeOf(xaml.Name.Namespace, xaml.Name.LocalName));
            Build(page, element, xaml);
            return element;
        }

        private static Type TypeOf(XNamespace xmlns, string name)
        {
            string clr = xmlns == Presentation ? "System.Windows.Controls" : Regex.Match(xmlns.NamespaceName, "^clr-namespace:([^;]+)").Groups[1].Value;
            return typeof(Application).Assembly.GetType(clr + "." + name) ?? throw new NotSupportedException("XAML element not mapped: " + xmlns + " " + name);
        }
    }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        /// <summary>
        /// Width and Height start at 0 in this stub; in Silverlight they start as NaN, so that
        /// layout sizes the element.
        /// </summary>
        public double Width { get; set; }

        public double Height { get; set; }

        public event RoutedEventHandler Loaded;

        public object FindName(string name) => names.TryGetValue(name, out object element) ? element : null;

        /// <summary>
        /// Only the frame calls this, on the page it shows, so Loaded reaches pages alone here;
        /// Silverlight raises it for each element as it enters the visual tree.
        /// </summary>
        internal void OnLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());
    }

    public enum Visibility { Visible, Collapsed }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public static class MessageBox
    {
        //The phone shows the box; here its caption and text go to the console and the answer is OK
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine(caption + ": " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }

    public enum MessageBoxButton { OK }

    public enum MessageBoxResult { OK }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; }
    }
}
