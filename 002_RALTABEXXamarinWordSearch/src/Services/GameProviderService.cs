/*
 * Builds a random word-search grid. Generate uppercases the words and places them longest first,
 * each through ProcessWord. ProcessWord draws a random direction and a start from
 * GetRandomPositions, and PlaceWord passes both to one of the eight CanBePlaced methods. Each of
 * those methods scans its run of cells and writes the word only if every cell is empty ('\0') or
 * already holds the same letter, so words may cross. When a word finds no spot, the board is
 * cleared and refilled from the first word; after too many restarts Generate returns null.
 * Leftover empty cells then get random letters.
 */
using RALTABEX.Xamarin.WordSearch.Enums;
using RALTABEX.Xamarin.WordSearch.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALTABEX.Xamarin.WordSearch.Services
{
    public class GameProviderService : IGameProviderService
    {
        /// <summary>
        /// Upper bound on the random direction and start draws that ProcessWord makes for one word
        /// before it reports failure.
        /// </summary>
        private const int NumberOfAttemptToPlaceWord = 1000;
        /// <summary>
        /// Limit on whole-board restarts in Generate. The check uses &gt;, so failures 1 to 20 each
        /// restart the board and the 21st failed word returns null, giving at most 21 passes over
        /// the word list.
        /// </summary>
        private const int NumberOfAttemptsToPlaceBoard = 20;
        /// <summary>
        /// Shared by the direction, position and filler-letter draws, and replaced with a new
        /// instance on each restart in Generate.
        /// </summary>
        private Random _random;

        public GameProviderService()
        {
            _random = new Random();
        }

        /// <summary>
        /// Returns an x by y grid holding every word, or null when placement keeps failing. A null
        /// entry in words, or a word longer than a side it may be drawn along, can end in an
        /// exception from w.Length, Random.Next or array indexing.
        /// </summary>
        public char[,] Generate(int x, int y, IEnumerable<string> words)
        {
            if (words == null)
            {
                throw new ArgumentNullException(nameof(words));
            }

            char[,] array = new char[x, y];

            // Longest words have the fewest valid starts, so they are placed first, while the grid
            // is emptiest. Sorting uses the original strings; ToUpper is applied to each word
            // below.
            List<string> wordsOrdered = words.OrderByDescending(w => w.Length).ToList();

            int counterFailed = 0;


            for (int i = 0; i < wordsOrdered.Count; i++)
            {
                string word = wordsOrdered[i].ToUpper();
                bool done = ProcessWord(array, word);
                if (!done)
                {
                    counterFailed++;
                    if (counterFailed > NumberOfAttemptsToPlaceBoard)
                    {
                        return null;
                    }
                    // A fresh array drops every word already placed, so the board is rebuilt from
                    // scratch instead of keeping earlier words that may block the failed one.
                    array = new char[x, y];
                    // Set to -1 so that the loop's i++ brings the next pass back to the longest
                    // word at index 0.
                    i = -1;
                    _random = new Random();
                }
            }

            // Reached only after every word is placed; a null return skips filling.
            FillEmptySpaces(array);
            return array;
        }


        /// <summary>
        /// Tries random placements until one succeeds or NumberOfAttemptToPlaceWord draws are
        /// spent. A failed draw leaves the grid unchanged, because each CanBePlaced method writes
        /// only after its full scan passes. A false result makes Generate restart the board.
        /// </summary>
        private bool ProcessWord(char[,] array, string word)
        {
            bool done = false;
            int counterTry = 0;
            do
            {
                // Checked before the increment, so at most 1000 draws are made.
                if (counterTry == NumberOfAttemptToPlaceWord)
                {
                    break;
                }
                counterTry++;
                //rnd world direction
                Direction direction = GetRandomDirection();
                (int positionX, int positionY) = GetRandomPositions(array, word, direction);
                done = PlaceWord(array, word, direction, positionX, positionY);
            } while (!done);

            return done;
        }

        /// <summary>
        /// '\0' is the default value of a new char array, so a cell still holding it was not used
        /// by any word. Each such cell gets a letter from 'A' to 'Z', since Next(26) yields 0 to
        /// 25.
        /// </summary>
        private void FillEmptySpaces(char[,] array)
        {
            for (int i = 0; i < array.GetLength(0); i++)
            {
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    if (array[i, j].Equals('\0'))
                    {
                        array[i, j] = (char)('A' + _random.Next(26));
                    }
                }
            }
        }

        /// <summary>
        /// A Direction value that no case matches leaves placed false, so that draw counts as one
        /// failed attempt in ProcessWord.
        /// </summary>
        private bool PlaceWord(char[,] array, string word, Direction direction, int positionX, int positionY)
        {
            bool placed = false;

            switch (direction)
            {
                case Direction.Right:
                    placed = CanBePlacedToRight(array, word, positionX, positionY);
                    break;
                case Direction.Left:
                    placed = CanBePlacedToLeft(array, word, positionX, positionY);
                    break;
                case Direction.Down:
                    placed = CanBePlacedToDown(array, word, positionX, positionY);
                    break;
                case Direction.Up:
                    placed = CanBePlacedUp(array, word, positionX, positionY);
                    break;
                case Direction.RightDown:
                    placed = CanBePlacedRightDown(array, word, positionX, positionY);
                    break;
                case Direction.LeftDown:
                    placed = CanBePlacedLeftDown(array, word, positionX, positionY);
                    break;
                case Direction.LeftUp:
                    placed = CanBePlacedLeftUp(array, word, positionX, positionY);
                    break;
                case Direction.RightUp:
                    placed = CanBePlacedRightUp(array, word, positionX, positionY);
                    break;
            }

            return placed;
        }

        /// <summary>
        /// Walks up and to the right: x rises while y falls, and the letter index is positionY -
        /// indexY. Example: CAT from (1,4) fills (1,4)=C, (2,3)=A, (3,2)=T. A cell blocks only if
        /// it holds a different letter, and every cell is checked before any write, so a rejected
        /// word leaves no partial letters.
        /// </summary>
        private bool CanBePlacedRightUp(char[,] array, string word, int positionX, int positionY)
        {
            bool canBe = true;
            bool done = false;
            //check the row for position ocupaction
            int indexY = positionY;
            for (int x = positionX; x < positionX + word.Length; x++)
            {
                char letter = word[positionY - indexY];
                if (!array[x, indexY].Equals('\0') && !array[x, indexY].Equals(letter))
                {
                    canBe = false;
                    break;
                }
                indexY--;
            }

            //put the word if canbe
            if (canBe)
            {
                for (int x = positionX, indexY1 = positionY; x < positionX + word.Length; x++, indexY1--)
                {
                    array[x, indexY1] = word[positionY - indexY1];
                }
                done = true;
            }

            return done;
        }

        /// <summary>
        /// Walks up and to the left: x and y both fall by one per letter, and the letter index is
        /// positionX - x. Example: CAT from (4,4) fills (4,4)=C, (3,3)=A, (2,2)=T.
        /// </summary>
        private bool CanBePlacedLeftUp(char[,] array, string word, int positionX, int positionY)
        {
            bool canBe = true;
            bool done = false;
            //check the row for position ocupaction
            int indexY = positionY;
            for (int x = positionX; x > positionX - word.Length; x--)
            {
                char letter = word[positionX - x];
                if (!array[x, indexY].Equals('\0') && !array[x, indexY].Equals(letter))
                {
                    canBe = false;
                    break;
                }
                indexY--;
            }

            //put the word if canbe
            if (canBe)
            {
                for (int x = positionX, indexY1 = positionY; x > positionX - word.Length; x--, indexY1--)
                {
                    array[x, indexY1] = word[positionX - x];
                }
                done = true;
            }

            return done;
        }

        /// <summary>
        /// Walks down and to the left: x falls while y rises, and the letter index is indexY -
        /// positionY. GetRandomPositions keeps x at least length-1 and y at most height-length, so
        /// every cell is in range.
        /// </summary>
        private bool CanBePlacedLeftDown(char[,] array, string word, int positionX, int positionY)
        {
            bool canBe = true;
            bool done = false;
            //check the row for position ocupaction
            int indexY = positionY;
            for (int x = positionX; x > positionX - word.Length; x--)
            {
                char letter = word[indexY - positionY];
                if (!array[x, indexY].Equals('\0') && !array[x, indexY].Equals(letter))
                {
                    canBe = false;
                    break;
                }
                indexY++;
            }

            //put the word if canbe
            if (canBe)
            {
                for (int x = positionX, indexY1 = positionY; x > positionX - word.Length; x--, indexY1++)
                {
                    array[x, indexY1] = word[indexY1 - positionY];
                }
                done = true;
            }

            return done;
        }

        /// <summary>
        /// Walks down and to the right: both coordinates rise by one per letter, and the letter
        /// index is x - positionX.
        /// </summary>
        private bool CanBePlacedRightDown(char[,] array, string word, int positionX, int positionY)
        {
            bool canBe = true;
            bool done = false;
            //check the row for position ocupaction
            int indexY = positionY;
            for (int x = positionX; x < positionX + word.Length; x++)
            {
                char letter = word[x - positionX];
                if (!array[x, indexY].Equals('\0') && !array[x, indexY].Equals(letter))
                {
                    canBe = false;
                    break;
                }
                indexY++;
            }

            //put the word if canbe
            if (canBe)
            {
                for (int x = positionX, indexY1 = positionY; x < positionX + word.Length; x++, indexY1++)
                {
                    array[x, indexY1] = word[x - positionX];
                }
                done = true;
            }

            return done;
        }

        /// <summary>
        /// Vertical run toward smaller y in column positionX: word[k] goes to (positionX, positionY
        /// - k).
        /// </summary>
        private bool CanBePlacedUp(char[,] array, string word, int positionX, int positionY)
        {
            bool canBe = true;
            bool done = false;
            //check the row for position ocupaction
            for (int y = positionY; y > positionY - word.Length; y--)
            {
                char letter = word[positionY - y];
                if (!array[positionX, y].Equals('\0') && !array[positionX, y].Equals(letter))
                {
                    canBe = false;
                    break;
                }
            }

            //put the word if canbe
            if (canBe)
            {
                for (int y = positionY; y > positionY - word.Length; y--)
                {
                    array[positionX, y] = word[positionY - y];
                }
                done = true;
            }

            return done;
        }

        /// <summary>
        /// Horizontal run toward smaller x in row positionY, so the word reads backwards along the
        /// row: word[k] goes to (positionX - k, positionY).
        /// </summary>
        private bool CanBePlacedToLeft(char[,] array, string word, int positionX, int positionY)
        {
            bool canBe = true;
            bool done = false;
            //check the row for position ocupaction
            for (int x = positionX; x > positionX - word.Length; x--)
            {
                char letter = word[positionX - x];
                if (!array[x, positionY].Equals('\0') && !array[x, positionY].Equals(letter))
                {
                    canBe = false;
                    break;
                }
            }

            //put the word if canbe
            if (canBe)
            {
                for (int x = positionX; x > positionX - word.Length; x--)
                {
                    array[x, positionY] = word[positionX - x];
                }
                done = true;
            }

            return done;
        }

        /// <summary>
        /// Vertical run toward larger y: word[k] goes to (positionX, positionY + k).
        /// </summary>
        private bool CanBePlacedToDown(char[,] array, string word, int positionX, int positionY)
        {
            bool canBe = true;
            bool done = false;
            //check the row for position ocupaction
            for (int y = positionY; y < positionY + word.Length; y++)
            {
                char letter = word[y - positionY];
                if (!array[positionX, y].Equals('\0') && !array[positionX, y].Equals(letter))
                {
                    canBe = false;
                    break;
                }
            }

            //put the word if canbe
            if (canBe)
            {
                for (int y = positionY; y < positionY + word.Length; y++)
                {
                    array[positionX, y] = word[y - positionY];
                }
                done = true;
            }

            return done;

        }

        /// <summary>
        /// Horizontal run toward larger x: word[k] goes to (positionX + k, positionY). A matching
        /// letter already in a cell is accepted, which is how words cross, so a duplicate word can
        /// be written exactly over its earlier copy.
        /// </summary>
        private bool CanBePlacedToRight(char[,] array, string word, int positionX, int positionY)
        {
            bool canBe = true;
            bool done = false;
            //check the row for position ocupaction
            for (int x = positionX; x < positionX + word.Length; x++)
            {
                char letter = word[x - positionX];
                if (!array[x, positionY].Equals('\0') && !array[x, positionY].Equals(letter))
                {
                    canBe = false;
                    break;
                }
            }

            //put the word if canbe
            if (canBe)
            {
                for (int x = positionX; x < positionX + word.Length; x++)
                {
                    array[x, positionY] = word[x - positionX];
                }
                done = true;
            }

            return done;
        }

        /// <summary>
        /// Chooses a start so that the whole word stays inside the grid for the given direction;
        /// the upper bound of Random.Next is exclusive. Dimension 0 bounds x and dimension 1 bounds
        /// y. Example for a width of 7 and a 4-letter word: Right uses Next(0, 4), so x is 0 to 3
        /// and the last letter lands at most at 6. Left uses Next(3, 7), so x is 3 to 6 and the
        /// last letter lands at least at 0.
        /// </summary>
        private (int positionX, int positionY) GetRandomPositions(char[,] array, string word, Direction direction)
        {
            int positionX;
            int positionY;
            switch (direction)
            {
                case Direction.Right:
                    positionX = _random.Next(0, array.GetLength(0) - word.Length + 1);
                    positionY = _random.Next(0, array.GetLength(1));
                    break;
                case Direction.Left:
                    positionX = _random.Next(word.Length - 1, array.GetLength(0));
                    positionY = _random.Next(0, array.GetLength(1));
                    break;
                case Direction.Down:
                    positionX = _random.Next(0, array.GetLength(0));
                    positionY = _random.Next(0, array.GetLength(1) - word.Length + 1);
                    break;
                case Direction.Up:
                    positionX = _random.Next(0, array.GetLength(0));
                    positionY = _random.Next(word.Length - 1, array.GetLength(1));
                    break;
                case Direction.LeftDown:
                    positionX = _random.Next(word.Length - 1, array.GetLength(0));
                    positionY = _random.Next(0, array.GetLength(1) - word.Length + 1);
                    break;
                case Direction.RightDown:
                    positionX = _random.Next(0, array.GetLength(0) - word.Length + 1);
                    positionY = _random.Next(0, array.GetLength(1) - word.Length + 1);
                    break;
                case Direction.LeftUp:
                    positionX = _random.Next(word.Length - 1, array.GetLength(0));
                    positionY = _random.Next(word.Length - 1, array.GetLength(1));
                    break;
                case Direction.RightUp:
                    positionX = _random.Next(0, array.GetLength(0) - word.Length + 1);
                    positionY = _random.Next(word.Length - 1, array.GetLength(1));
                    break;
                default:
                    positionX = _random.Next(0, array.GetLength(0) - word.Length);
                    positionY = _random.Next(word.Length - 1, array.GetLength(1));
                    break;
            }
            return (positionX, positionY);
        }

        /// <summary>
        /// Picks uniformly among all the values that Enum.GetValues returns for Direction.
        /// </summary>
        private Direction GetRandomDirection()
        {
            var values = Enum.GetValues(typeof(Direction));
            return (Direction)values.GetValue(_random.Next(values.Length));
        }
    }
}
