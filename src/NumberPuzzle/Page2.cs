/*
 * Runs a 4x4 sliding number puzzle on a phone page, with fifteen numbered pieces and one free
 * place. The grid's x runs from -1 to 2, left to right, and its y runs from 0 at the top row down
 * to -3. Each Piece keeps its home slot in Number, X and Y, and only its Content, the number whose
 * image it shows, changes. Loading shuffles the contents, and each swipe or button adds a move and
 * calls a Move method. ChangeGrids then copies the neighbour's content into the free place, clears
 * the source to 0, and asks afterMove whether every numbered slot shows its own number.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;

namespace NumberPuzzle
{
    public partial class Page2 : PhoneApplicationPage
    {
        //Counter, how many moves user spent while completing puzzle
        private static int moves;

        public Page2()
        {
            InitializeComponent();
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            AddInitializePuzzle();
            moves = 0;
        }

        //initialization of puzzle 
        public void AddInitializePuzzle()
        {
            List<int> ContentNumbers = randomContentNumbers();
            int num_count = 0;
            // Walks the rows from the top (y 0) down and each row from x -1 to 2, numbering the
            // cells 1..16. For example, (x 2, y 0) is home 4 and (x -1, y -1) is home 5. Cell 16,
            // (x 2, y -3), gets no piece because it is the free place's home.
            for (int y = 0; y >= -3; y--)
            {
                for (int x = -1; x <= 2; x++)
                {
                    num_count++;
                    if (num_count < 16)
                    {
                        Piece pc = new Piece();
                        pc.Width = 120;
                        pc.Height = 190;
                        pc.Number = num_count;
                        pc.X = x;
                        pc.Y = y;
                        BitmapImage bimg = new BitmapImage(new Uri("../Numbers/" + ContentNumbers[num_count - 1] + ".png", UriKind.Relative));
                        pc.Content = ContentNumbers[num_count - 1];
                        ImageBrush ibrush = new ImageBrush();
                        ibrush.Stretch = Stretch.Fill;
                        ibrush.ImageSource = bimg;
                        pc.Background = ibrush;
                        pc.Visibility = Visibility.Visible;
                        PuzzleContainer.Children.Add(pc);
                        PuzzleContainer.Visibility = Visibility.Visible;
                    }
                }
            }
            // Added last, so the loop in isSet, which stops before the last child, leaves it out.
            // No Number or Content is set on it here.
            Piece freepiece = new Piece();
            freepiece.Width = 120;
            freepiece.Height = 190;
            freepiece.X = 2;
            freepiece.Y = -3;
            BitmapImage free_img = new BitmapImage(new Uri("../Numbers/free.png", UriKind.Relative));
            ImageBrush free_ibrush = new ImageBrush();
            free_ibrush.Stretch = Stretch.Fill;
            free_ibrush.ImageSource = free_img;
            freepiece.Background = free_ibrush;
            PuzzleContainer.Children.Add(freepiece);
        }

        //Generating picture numbers which will be placed on puzzle
        public List<int> randomContentNumbers()
        {
            List<int> ContentNumbers = new List<int>();
            // UnSort only swaps entries, so the shuffled list still holds 1..15 exactly once each.
            for (int i = 1; i <= 15; i++)
            {
                ContentNumbers.Add(i);
            }
            ContentNumbers = UnSort(ContentNumbers);
            return ContentNumbers;
        }

        //Helper function for function randomContentNumbers 
        public List<int> UnSort(List<int> numbers)
        {
            Random rd = new Random(DateTime.Now.Millisecond);
            // Runs 4, 5 or 6 passes, because Next excludes its upper bound. Each pass swaps every
            // index in 0..14 with a random index in 0..6.
            for (int i = rd.Next(4, 7); i > 0; i--)
            {
                for (int j = 0; j < 15; j++)
                {
                    int randnum = rd.Next(0, 7);
                    int tmp = numbers[randnum];
                    numbers[randnum] = numbers[j];
                    numbers[j] = tmp;
                }

            }
            //The free place starts home, so only an even number of pairs out of order can be solved: swap two numbers if it is odd
            int inversions = 0;
            // Swapping the first two entries is an adjacent swap, which changes the inversion
            // count by exactly one; for example, 13 becomes 12 or 14. With the free place in its
            // home corner, this leaves the order with an even count.
            for (int i = 0; i < numbers.Count; i++)
                for (int j = i + 1; j < numbers.Count; j++)
                    if (numbers[i] > numbers[j]) inversions++;
            if (inversions % 2 == 1)
            {
                int tmp = numbers[0];
                numbers[0] = numbers[1];
                numbers[1] = tmp;
            }
            return numbers;
        }

        //Checking when puzzle is done
        public bool isSet()
        {
            bool SortOk = true;
            // Walks the fifteen numbered pieces in the order they were added and stops at the
            // first one whose shown number differs from its home number.
            for (int i = 0; i < PuzzleContainer.Children.Count - 1; i++)
            {
                Piece pc = (Piece)PuzzleContainer.Children[i];
                if (pc.Number != pc.Content)
                {
                    SortOk = false;
                    break;
                }
            }
            return SortOk;
        }

        //Return piece according designated number 
        public Piece GetPiece(int number)
        {
            // When nothing matches, this returns a fresh Piece that is not on the board rather
            // than null.
            Piece ret = new Piece();
            foreach (Piece pc in PuzzleContainer.Children)
            {
                if (pc.Number == number)
                {
                    ret = pc;
                    break;
                }
            }
            return ret;
        }

        //Return piece according designated x- and y-coordinates
        public Piece GetPiece(int x, int y)
        {
            // When no child sits at (x, y), this returns a fresh Piece that is not on the board.
            // The Move methods bound-check first, so they only ask for slots on the grid.
            Piece ret = new Piece();
            foreach (Piece pc in PuzzleContainer.Children)
            {
                if (pc.X == x && pc.Y == y)
                {
                    ret = pc;
                    break;
                }
            }
            return ret;
        }

        //Return empty place
        public Piece getFreePiece()
        {
            // The free place is the first child showing 0, which is what ChangeGrids leaves in the
            // slot a piece just left.
            Piece ret = new Piece();
            foreach (Piece pc in PuzzleContainer.Children)
            {
                if (pc.Content == 0)
                {
                    ret = pc;
                    break;
                }
            }
            return ret;
        }

        //Move down
        public void MoveDown()
        {
            Piece freepiece = getFreePiece();
            // y is 0 at the top row, so the piece above the free place (y+1) slides down into it.
            // Nothing happens when the free place is already in the top row.
            if (freepiece.Y + 1 <= 0)
            {
                Piece wherefrom = GetPiece(freepiece.X, freepiece.Y + 1);
                ChangeGrids(wherefrom, freepiece);
            }
        }

        //Move up
        public void MoveUp()
        {
            Piece freepiece = getFreePiece();
            // The piece below the free place slides up into it; -3 is the bottom row of this
            // board.
            if (freepiece.Y - 1 >= -3)
            {
                Piece wherefrom = GetPiece(freepiece.X, freepiece.Y - 1);
                ChangeGrids(wherefrom, freepiece);
            }
        }

        //Move right
        public void MoveRight()
        {
            Piece freepiece = getFreePiece();
            // The piece to the left of the free place (x-1) slides right into it; -1 is the
            // leftmost column.
            if (freepiece.X - 1 >= -1)
            {
                Piece wherefrom = GetPiece(freepiece.X - 1, freepiece.Y);
                ChangeGrids(wherefrom, freepiece);
            }
        }

        //Move left
        public void MoveLeft()
        {
            Piece freepiece = getFreePiece();
            // The piece to the right of the free place (x+1) slides left into it; 2 is the
            // rightmost column of this board.
            if (freepiece.X + 1 <= 2)
            {
                Piece wherefrom = GetPiece(freepiece.X + 1, freepiece.Y);
                ChangeGrids(wherefrom, freepiece);
            }
        }

        //Changing places of pieces
        public void ChangeGrids(Piece moveFrom, Piece moveTo)
        {
            // Read moveFrom's content before clearing it to 0; clearing first would copy 0 into
            // both slots. The cleared slot becomes the free place for the next move.
            moveTo.Content = moveFrom.Content;
            getNumberImage(moveTo);
            moveFrom.Content = 0;
            getNumberImage(moveFrom);
            //Checking when puzzle is done
            afterMove();
        }

        //Loading images of pieces
        public void getNumberImage(Piece pc)
        {

            // The image is picked by Content, so the slot that was just emptied shows the image
            // for 0.
            BitmapImage bimg = new BitmapImage(new Uri("../Numbers/" + pc.Content + ".png", UriKind.Relative));
            ImageBrush ibrush = new ImageBrush();
            ibrush.Stretch = Stretch.Fill;
            ibrush.ImageSource = bimg;
            pc.Background = ibrush;

        }

        //Helper function for for getting direction while swiping
        public double MakeMePositive(double value)
        {
            if (value < 0) value = value * -1;
            return value;
        }
        public bool verticalMove(double ver, double hor)
        {
            // Compares absolute speeds. Vertical wins only when strictly faster, so ties are
            // handled as horizontal swipes.
            ver = MakeMePositive(ver);
            hor = MakeMePositive(hor);
            if (ver > hor) return true;
            return false;
        }

        //Swiping
        private void onMove(object sender, DragCompletedGestureEventArgs e)
        {
            // A swipe is counted before direction is checked, even when it has zero velocity or no
            // piece can move that way. Negative horizontal speed calls MoveLeft, and positive
            // vertical speed calls MoveDown.
            moves++;
            if (!verticalMove(e.VerticalVelocity, e.HorizontalVelocity))
            {
                if (e.HorizontalVelocity < 0) MoveLeft();
                else if (e.HorizontalVelocity > 0) MoveRight();

            }
            else
            {
                if (e.VerticalVelocity > 0) MoveDown();
                else if (e.VerticalVelocity < 0) MoveUp();

            }
        }

        //Checking when game is over
        public void afterMove()
        {
            if (isSet())
            {
                // The total includes the winning move, since it was counted before the move ran.
                // After the box is closed, the page navigates back.
                MessageBox.Show("You win! " + Environment.NewLine + "your moves: " + moves, "Puzzle complete", MessageBoxButton.OK);
                NavigationService.GoBack();
            }
        }

        //Buttons
        private void up_Click(object sender, RoutedEventArgs e)
        {
            // Each button counts a move before trying it, including presses at the board's edge
            // where nothing slides.
            moves++;
            MoveUp();
        }

        private void down_Click(object sender, RoutedEventArgs e)
        {
            moves++;
            MoveDown();
        }

        private void left_Click(object sender, RoutedEventArgs e)
        {
            moves++;
            MoveLeft();
        }

        private void right_Click(object sender, RoutedEventArgs e)
        {
            moves++;
            MoveRight();
        }
    }
}
