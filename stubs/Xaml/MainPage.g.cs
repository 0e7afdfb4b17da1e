// Stand-in for MainPage.g.cs, which the Windows Phone build generates from MainPage.xaml.
namespace NumberPuzzle
{
    public partial class MainPage
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/NumberPuzzle;component/MainPage.xaml", System.UriKind.Relative));
        }
    }
}
