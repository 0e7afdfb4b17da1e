// Stand-in for Silverlight's System.Windows.Controls: the elements that NumberPuzzle's pages and XAML use.
using System.Collections.Generic;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        public Brush Background { get; set; }
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    /// <summary>
    /// OnClick is public here; Silverlight's is protected.
    /// </summary>
    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        //Stands in for a touch on the button
        public void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }
}
