// Stand-in for the phone: it starts NumberPuzzle's App on the start page that the manifest names,
// shows the screen as text and takes taps, swipes and the Back key from standard input, one command a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using NumberPuzzle;

var frame = (PhoneApplicationFrame)new App().RootVisual;
XNamespace deployment = "http://schemas.microsoft.com/windowsphone/2009/deployment";
string start = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml"))
    .Descendants(deployment + "DefaultTask").Single().Attribute("NavigationPage").Value;
frame.Navigate(new Uri("/" + start, UriKind.Relative));

//Velocities of a swipe as the phone reports them: left and up are negative
var swipes = new Dictionary<string, (double Horizontal, double Vertical)>
{
    ["left"] = (-1000, 0), ["right"] = (1000, 0), ["up"] = (0, -1000), ["down"] = (0, 1000),
};
var buttons = new List<Button>();
GestureListener listener = null;
Show(frame);
for (string line; (line = Console.ReadLine()) != null && line != "quit";)
{
    string[] words = line.Split(' ', 2);
    string argument = words.Length == 2 ? words[1] : "";
    if (words[0] == "tap" && buttons.FirstOrDefault(b => b.Content as string == argument) is Button button) button.OnClick();
    else if (words[0] == "swipe" && listener != null && swipes.TryGetValue(argument, out var swipe)) listener.CompleteDrag(swipe.Horizontal, swipe.Vertical);
    else if (line == "back" && !frame.CanGoBack) break;
    else if (line == "back") frame.GoBack();
    else
    {
        Console.WriteLine("Not on this screen: " + line);
        continue;
    }
    Show(frame);
}

//Writes the screen: text as it reads, buttons in brackets, the board's tiles in rows as its width wraps them
void Show(UIElement element)
{
    if (element is PhoneApplicationFrame)
    {
        Console.WriteLine("----------------");
        buttons.Clear();
        listener = null;
    }
    listener = GestureService.GetGestureListener(element) ?? listener;
    switch (element)
    {
        case TextBlock text:
            Console.WriteLine(text.Text);
            break;
        case Button button:
            Console.WriteLine("[" + button.Content + "]");
            buttons.Add(button);
            break;
        case WrapPanel board:
            double x = 0;
            foreach (Piece tile in board.Children)
            {
                if (x > 0 && x + tile.Width > board.Width)
                {
                    Console.WriteLine();
                    x = 0;
                }
                Console.Write(Picture(tile).PadLeft(8));
                x += tile.Width;
            }
            Console.WriteLine();
            break;
        case Panel panel:
            panel.Children.ForEach(Show);
            break;
        case ContentControl control:
            Show((UIElement)control.Content);
            break;
    }
}

//The tile's picture by its file name, or "missing" where the file is not there
string Picture(Piece tile)
{
    Uri source = ((BitmapImage)((ImageBrush)tile.Background).ImageSource).UriSource;
    var file = Application.GetResourceStream(source);
    file?.Stream.Dispose();
    return file == null ? "missing" : Path.GetFileNameWithoutExtension(source.OriginalString);
}
