// Stand-in for First.g.cs, which the Windows Phone build generates from First.xaml.
namespace NumberPuzzle
{
    public partial class First
    {
        internal Microsoft.Phone.Controls.WrapPanel PuzzleContainer;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/NumberPuzzle;component/First.xaml", System.UriKind.Relative));
            PuzzleContainer = (Microsoft.Phone.Controls.WrapPanel)FindName("PuzzleContainer");
        }
    }
}
