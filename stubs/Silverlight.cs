// Stand-in for the Silverlight runtime (System.Windows...): the application, its start and its
// errors, elements, focus, resources, visual states, the dispatcher and the page. No XAML
// engine, binding engine or renderer.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class StartupEventArgs : EventArgs
    {
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        private Exception _exceptionObject;
        private bool _handled;

        public ApplicationUnhandledExceptionEventArgs(Exception ex)
        {
            _exceptionObject = ex;
        }

        public Exception ExceptionObject
        {
            get { return _exceptionObject; }
        }

        public bool Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }
    }

    public class Application
    {
        private static Application _current;
        private UIElement _rootVisual;

        public Application()
        {
            _current = this;
        }

        public static Application Current
        {
            get { return _current; }
        }

        public UIElement RootVisual
        {
            get { return _rootVisual; }
            set { _rootVisual = value; }
        }

        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Finds the component's resource, throwing when there is none; applies no markup.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            OpenComponent(resourceLocator).Dispose();
        }

        /// <summary>
        /// Host side: raises Startup and runs a dispatcher pass, as the plug-in does.
        /// </summary>
        public void Start()
        {
            if (Startup != null)
                Startup(this, new StartupEventArgs());
            Deployment.Current.Dispatcher.Run();
        }

        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            if (UnhandledException != null)
                UnhandledException(this, e);
        }

        internal static Stream OpenComponent(Uri uri)
        {
            string[] parts = uri.OriginalString.TrimStart('/').Split(";component/");
            Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
            if (stream == null)
                throw new ArgumentException("No resource " + uri.OriginalString + ".");
            return stream;
        }
    }

    public class Deployment
    {
        private static Deployment _current = new Deployment();
        private Dispatcher _dispatcher = new Dispatcher();

        public static Deployment Current
        {
            get { return _current; }
        }

        public Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }
    }

    public class UIElement
    {
        public Dispatcher Dispatcher
        {
            get { return Deployment.Current.Dispatcher; }
        }
    }

    public class FrameworkElement : UIElement
    {
        private ResourceDictionary _resources = new ResourceDictionary();
        private Style _style;
        private object _dataContext;

        public ResourceDictionary Resources
        {
            get { return _resources; }
        }

        public Style Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public object DataContext
        {
            get { return _dataContext; }
            set { _dataContext = value; }
        }

        public event RoutedEventHandler Loaded;

        /// <summary>
        /// Host side: raises Loaded.
        /// </summary>
        public void RaiseLoaded()
        {
            if (Loaded != null)
                Loaded(this, new RoutedEventArgs());
        }
    }

    /// <summary>
    /// Holds the keyed Styles of the XAML file that Source names, then looks through
    /// MergedDictionaries; unknown keys give null.
    /// </summary>
    public class ResourceDictionary
    {
        private Dictionary<object, object> _entries = new Dictionary<object, object>();
        private List<ResourceDictionary> _mergedDictionaries = new List<ResourceDictionary>();
        private Uri _source;

        public IList<ResourceDictionary> MergedDictionaries
        {
            get { return _mergedDictionaries; }
        }

        public Uri Source
        {
            get { return _source; }
            set
            {
                _source = value;
                using (Stream stream = Application.OpenComponent(value))
                {
                    foreach (XElement element in XDocument.Load(stream).Root.Elements())
                    {
                        XAttribute key = element.Attribute(XName.Get("Key", "http://schemas.microsoft.com/winfx/2006/xaml"));
                        if (element.Name.LocalName == "Style" && key != null)
                            _entries[key.Value] = new Style();
                    }
                }
            }
        }

        public object this[object key]
        {
            get
            {
                object value;
                if (_entries.TryGetValue(key, out value))
                    return value;
                foreach (ResourceDictionary merged in _mergedDictionaries)
                {
                    value = merged[key];
                    if (value != null)
                        return value;
                }
                return null;
            }
        }
    }

    public class Style
    {
    }

    /// <summary>
    /// Keeps the state that each control went to last.
    /// </summary>
    public static class VisualStateManager
    {
        private static Dictionary<Control, string> _states = new Dictionary<Control, string>();

        public static bool GoToState(Control control, string stateName, bool useTransitions)
        {
            // Any state name is recorded and true returned, even with no template or no such
            // state; Silverlight's GoToState returns false when the state cannot be found.
            _states[control] = stateName;
            return true;
        }

        public static string CurrentState(Control control)
        {
            string state;
            _states.TryGetValue(control, out state);
            return state;
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        private static Control _focused;

        internal static Control Focused
        {
            get { return _focused; }
        }

        public event RoutedEventHandler GotFocus;
        public event RoutedEventHandler LostFocus;

        /// <summary>
        /// Gives this control the focus: LostFocus on the one that had it, then GotFocus here.
        /// </summary>
        public bool Focus()
        {
            // Any control takes the focus here, even one outside a visual tree or disabled;
            // Silverlight's Focus returns false for a control that cannot take focus.
            Control previous = _focused;
            if (previous == this)
                return true;
            _focused = this;
            if (previous != null && previous.LostFocus != null)
                previous.LostFocus(previous, new RoutedEventArgs());
            if (GotFocus != null)
                GotFocus(this, new RoutedEventArgs());
            return true;
        }
    }

    public class ContentControl : Control
    {
        private object _content;

        public object Content
        {
            get { return _content; }
            set { _content = value; }
        }
    }

    public class UserControl : Control
    {
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private Queue<Action> _queue = new Queue<Action>();

        /// <summary>
        /// Queued work runs only when Run is called; Silverlight's dispatcher runs queued work by
        /// itself and returns a DispatcherOperation.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            _queue.Enqueue(a);
        }

        /// <summary>
        /// Host side: runs the work queued before this pass. An exception goes to the current
        /// Application's UnhandledException and is thrown again unless marked Handled.
        /// </summary>
        public void Run()
        {
            int count = _queue.Count;
            for (int i = 0; i < count; i++)
            {
                Action action = _queue.Dequeue();
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(exception);
                    if (Application.Current != null)
                        Application.Current.OnUnhandledException(e);
                    if (!e.Handled)
                        throw;
                }
            }
        }
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public class BindingExpression
    {
    }
}

namespace System.Windows.Markup
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ContentPropertyAttribute : Attribute
    {
        /// <summary>
        /// The name is dropped; the library attribute keeps it in its Name property.
        /// </summary>
        public ContentPropertyAttribute(string name)
        {
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        private static HtmlWindow _window = new HtmlWindow();

        public static HtmlWindow Window
        {
            get { return _window; }
        }
    }

    /// <summary>
    /// The page's window: scripts handed to it go to standard error, as a script console shows
    /// them, and are kept in Scripts.
    /// </summary>
    public class HtmlWindow
    {
        private List<string> _scripts = new List<string>();

        public IList<string> Scripts
        {
            get { return _scripts; }
        }

        public object Eval(string code)
        {
            _scripts.Add(code);
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
