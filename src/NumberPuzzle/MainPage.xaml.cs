/*
 * The start menu: InitializeComponent builds its buttons from XAML, and each click handler has the
 * frame navigate to a puzzle page, which puts this menu on the back stack so that Back returns to
 * it.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;

namespace NumberPuzzle
{
    public partial class MainPage : PhoneApplicationPage
    {
        public MainPage()
        {
            InitializeComponent();
        }

        //Opening 3 x 3 puzzle
        private void first_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/First.xaml", UriKind.Relative));
        }

        //Opening 4 x 4 puzzle
        private void page2_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Page2.xaml", UriKind.Relative));
        }
    }
}
