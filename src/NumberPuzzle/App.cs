using System.Windows;
using Microsoft.Phone.Controls;

namespace NumberPuzzle
{
    public partial class App : Application
    {
        /// <summary>
        /// Only the frame is made here; the first page comes from navigation.
        /// </summary>
        public App()
        {
            //Frame where pages are shown, the phone navigates it to the start page
            RootVisual = new PhoneApplicationFrame();
        }
    }
}
