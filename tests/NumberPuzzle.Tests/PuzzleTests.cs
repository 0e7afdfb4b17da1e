/*
 * xUnit tests that drive the app as a user would: each test starts on the manifest's start page,
 * taps buttons by their x:Name, sends drags to the board's gesture listener and reads the Piece
 * tiles in board order. Tap, Board and FreePlace all read frame.Content, so they follow whichever
 * page was shown last. When a puzzle is solved, each piece's Number equals its Content, so the
 * free place belongs at Number 0, the last child, as the shuffle test checks.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Xunit;

namespace NumberPuzzle.Tests
{
    //One class: the app, its frame and the console are the process's own, so these tests run one after another
    public class PuzzleTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a new App, and its
        /// constructor resets the static Application.Current that page types are looked up through.
        /// </summary>
        private readonly PhoneApplicationFrame frame = (PhoneApplicationFrame)new App().RootVisual;

        public PuzzleTests()
        {
            //As the phone starts the app: on the start page that the manifest names
            XNamespace deployment = "http://schemas.microsoft.com/windowsphone/2009/deployment";
            string start = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml"))
                .Descendants(deployment + "DefaultTask").Single().Attribute("NavigationPage").Value;
            frame.Navigate(new Uri("/" + start, UriKind.Relative));
        }

        /// <summary>
        /// A name that the current page lacks gives null from FindName, the cast lets null through,
        /// and OnClick then throws NullReferenceException.
        /// </summary>
        private void Tap(string button) => ((Button)((FrameworkElement)frame.Content).FindName(button)).OnClick();

        private WrapPanel Board => (WrapPanel)((FrameworkElement)frame.Content).FindName("PuzzleContainer");

        /// <summary>
        /// Single throws unless exactly one piece shows Content 0; the result is that piece's place
        /// number, not its coordinates.
        /// </summary>
        private int FreePlace => Board.Children.Cast<Piece>().Single(pc => pc.Content == 0).Number;

        //Opens a puzzle from the menu and sets every tile home but the last one, which stands in the free place
        private void OpenNearlySolved(string menuButton, int tiles)
        {
            Tap(menuButton);
            // For 3 x 3 (tiles 8), place 8 gets the free place, place 0 gets tile 8, and places 1
            // to 7 keep their own tiles, so one slide to the left solves the board.
            foreach (Piece pc in Board.Children) pc.Content = pc.Number == tiles ? 0 : pc.Number == 0 ? tiles : pc.Number;
        }

        [Fact]
        public void StartsOnTheMenu()
        {
            Assert.IsType<MainPage>(frame.Content);
        }

        [Theory]
        [InlineData("first", typeof(First), 8)]
        [InlineData("page2", typeof(Page2), 15)]
        public void MenuOpensAShuffledPuzzle(string menuButton, Type page, int tiles)
        {
            Tap(menuButton);
            Assert.IsType(page, frame.Content);
            Assert.Equal(Enumerable.Range(0, tiles + 1), Board.Children.Cast<Piece>().Select(pc => pc.Content).OrderBy(n => n));
            Assert.Equal(0, ((Piece)Board.Children.Last()).Content);
            //With the free place home, only an even number of tile pairs out of order can be solved; a new board each opening
            for (int opened = 0; opened < 20; opened++)
            {
                int[] tileOrder = Board.Children.Cast<Piece>().Take(tiles).Select(pc => pc.Content).ToArray();
                // For each tile, this counts the later tiles with a smaller number; for the order
                // 2, 1, 3 the count is 1, which would fail.
                Assert.Equal(0, tileOrder.SelectMany((n, i) => tileOrder.Skip(i + 1).Where(m => m < n)).Count() % 2);
                // Going back and tapping again opens a new page, so twenty boards are checked.
                frame.GoBack();
                Thread.Sleep(2);
                Tap(menuButton);
            }
        }

        [Theory]
        [InlineData("first", 8, 3)]
        [InlineData("page2", 15, 4)]
        public void ArrowButtonsSlideTheTileNextToTheFreePlace(string menuButton, int tiles, int columns)
        {
            OpenNearlySolved(menuButton, tiles);
            // The free place starts in the bottom row, so there is no tile below it to slide up,
            // and it stays at place 8 or 15.
            Tap("up");
            Assert.Equal(tiles, FreePlace);
            // Down slides the tile above into the free place, so the free place moves one row up:
            // 8 - 3 = 5 on 3 x 3.
            Tap("down");
            Assert.Equal(tiles - columns, FreePlace);
            Assert.Equal(tiles - columns, Board.Children.Cast<Piece>().Single(pc => pc.Number == tiles).Content);
            // Right slides the tile to the left of the free place, so the free place moves one
            // place back: 5 - 1 = 4.
            Tap("right");
            Assert.Equal(tiles - columns - 1, FreePlace);
            Tap("left");
            Tap("up");
            Assert.Equal(tiles, FreePlace);
            Assert.All(Board.Children.Cast<Piece>().Where(pc => pc.Number != tiles && pc.Number != 0), pc => Assert.Equal(pc.Number, pc.Content));
        }

        [Fact]
        public void AtTheEdgeNothingMoves()
        {
            OpenNearlySolved("first", 8);
            // On 3 x 3 the free place goes 8, 5, 2, and left then slides tile 3 from place 3 into
            // place 2, leaving the free place at 3 in the top row at the right edge.
            foreach (string button in new[] { "down", "down", "left" }) Tap(button);
            Assert.Equal(3, FreePlace);
            // With no row above and no column to the right of place 3, neither button finds a tile
            // to move.
            Tap("down");
            Tap("left");
            Assert.Equal(3, FreePlace);
        }

        [Theory]
        [InlineData("first", 8, 3)]
        [InlineData("page2", 15, 4)]
        public void SwipingSlidesTheTileTheLargerWay(string menuButton, int tiles, int columns)
        {
            OpenNearlySolved(menuButton, tiles);
            GestureListener listener = GestureService.GetGestureListener(Board);
            // Vertical speed 900 outweighs horizontal speed 100 and is positive, so this acts as
            // down; the next drag's -900 outweighs -100 and acts as left.
            listener.CompleteDrag(100, 900);
            Assert.Equal(tiles - columns, FreePlace);
            listener.CompleteDrag(-900, -100);
            Assert.Equal(tiles - columns + 1, FreePlace);
        }

        [Theory]
        [InlineData("first", 8)]
        [InlineData("page2", 15)]
        public void SolvingShowsTheWinAndGoesBackToTheMenu(string menuButton, int tiles)
        {
            OpenNearlySolved(menuButton, tiles);
            var console = new StringWriter();
            Console.SetOut(console);
            Tap("left");
            // The message box stub writes the caption, a colon and the text on one line, so this
            // checks the page's caption, its text with its line break, and a count of one move.
            Assert.Equal("Puzzle complete: You win! " + Environment.NewLine + "your moves: 1" + Environment.NewLine, console.ToString());
            Assert.IsType<MainPage>(frame.Content);
        }

        [Fact]
        public void BackButtonReturnsToTheMenu()
        {
            MainPage menu = (MainPage)frame.Content;
            Tap("first");
            Tap("button1");
            // Assert.Same holds because going back shows the MainPage object kept on the frame's
            // back stack, not a new one.
            Assert.Same(menu, frame.Content);
        }
    }
}
