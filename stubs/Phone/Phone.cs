// Stand-in for Windows Phone's pages, frame and navigation (Microsoft.Phone) and the Toolkit's WrapPanel and gestures.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace System.Windows.Navigation
{
    public sealed class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source) => frame.Navigate(source);

        public void GoBack() => frame.GoBack();
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        public NavigationService NavigationService { get; internal set; }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();

        public bool CanGoBack => backStack.Count > 0;

        //Creates the page class that the XAML names (x:Class) and shows it
        public bool Navigate(Uri source)
        {
            // Navigation runs at once here, so the page is created, shown and sent Loaded before
            // Navigate returns; Silverlight's frame navigates asynchronously.
            string pageClass = Application.LoadXaml(source).Attribute(Application.Xaml + "Class").Value;
            var page = (PhoneApplicationPage)Activator.CreateInstance(Application.Current.GetType().Assembly.GetType(pageClass, true));
            if (Content != null) backStack.Push((PhoneApplicationPage)Content);
            Show(page);
            return true;
        }

        public void GoBack() => Show(backStack.Pop());

        private void Show(PhoneApplicationPage page)
        {
            page.NavigationService = new NavigationService(this);
            Content = page;
            page.OnLoaded();
        }
    }

    public class WrapPanel : Panel { }

    public static class GestureService
    {
        private static readonly ConditionalWeakTable<UIElement, GestureListener> listeners = new ConditionalWeakTable<UIElement, GestureListener>();

        //The stand-in's listener is only the one that XAML sets, else null
        public static GestureListener GetGestureListener(UIElement obj) => listeners.TryGetValue(obj, out GestureListener listener) ? listener : null;

        public static void SetGestureListener(UIElement obj, GestureListener value) => listeners.AddOrUpdate(obj, value);
    }

    public class GestureListener
    {
#pragma warning disable CS0067 // no tap is made on the stand-in's board
        public event EventHandler<GestureEventArgs> Tap;
#pragma warning restore CS0067

        public event EventHandler<DragCompletedGestureEventArgs> DragCompleted;

        //Stands in for the touch input: a drag that ends with these velocities
        public void CompleteDrag(double horizontalVelocity, double verticalVelocity)
        {
            DragCompleted?.Invoke(this, new DragCompletedGestureEventArgs { HorizontalVelocity = horizontalVelocity, VerticalVelocity = verticalVelocity });
        }
    }

    public class GestureEventArgs : EventArgs { }

    public class DragCompletedGestureEventArgs : GestureEventArgs
    {
        public double HorizontalVelocity { get; internal set; }

        public double VerticalVelocity { get; internal set; }
    }
}
