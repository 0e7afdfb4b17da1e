// Stand-in for Page2.g.cs, which the Windows Phone build generates from Page2.xaml.
namespace NumberPuzzle
{
    public partial class Page2
    {
        internal Microsoft.Phone.Controls.WrapPanel PuzzleContainer;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/NumberPuzzle;component/Page2.xaml", System.UriKind.Relative));
            PuzzleContainer = (Microsoft.Phone.Controls.WrapPanel)FindName("PuzzleContainer");
        }
    }
}
