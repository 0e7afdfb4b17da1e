using System.Windows.Controls;

namespace NumberPuzzle
{
    //Piece of puzzle: a tile with its picture number, or the free place
    public class Piece : Grid
    {
        //Number of place where the piece is, when puzzle is done it equals Content
        public int Number { get; set; }

        //Coordinates of piece on puzzle
        public int X { get; set; }
        /// <summary>
        /// Y is 0 on the top row and falls by one per row down; X grows to the right.
        /// </summary>
        public int Y { get; set; }

        //Picture number shown on piece, 0 for free place
        public int Content { get; set; }
    }
}
