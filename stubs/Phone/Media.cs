// Stand-in for Silverlight's System.Windows.Media and Media.Imaging: brushes hold their image's address, nothing is drawn.
namespace System.Windows.Media
{
    public class Brush { }

    public class ImageSource { }

    /// <summary>
    /// Silverlight has three more values.
    /// </summary>
    public enum Stretch { Fill }

    public class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }

        public Stretch Stretch { get; set; }
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; }
    }
}
