/*
 * Represents one letter of the board: its character, its grid indexes and its layout rectangle (X,
 * Y, Width, Height). Hit testing and the center point, used for path drawing and nearest-cell
 * search, are derived from that rectangle. The center is cached, and the cache is cleared whenever
 * a geometry setter changes a value.
 */
using RALTABEX.Core.MVVM;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.ViewModels
{
    public class CellViewModel : ViewModelBase
    {
        private double _fontSize;
        private int _indexX;
        private int _indexY;
        /// <summary>
        /// Cached center. Point.Zero means not yet computed, so a cell whose real center is (0, 0)
        /// is simply recomputed on each call.
        /// </summary>
        private Point _center = Point.Zero;
        private char _value;

        private double _x;
        private double _y;
        private double _height;
        private double _width;
        private bool _isHighlighted;

        /// <summary>
        /// IndexX is the grid's first dimension and IndexY the second, matching how
        /// BoardGridViewModel fills its array.
        /// </summary>
        public CellViewModel(char value, int indexX, int indexY)
        {
            Value = value;
            IndexX = indexX;
            IndexY = indexY;
        }

        public double FontSize
        {
            get
            {
                return _fontSize;
            }

            set
            {
                if (_fontSize == value)
                {
                    return;
                }

                _fontSize = value;

                NotifyPropertyChanged();
            }
        }

        public int IndexX
        {
            get
            {
                return _indexX;
            }

            set
            {
                if (_indexX == value)
                {
                    return;
                }

                _indexX = value;

                NotifyPropertyChanged();
            }
        }

        public int IndexY
        {
            get
            {
                return _indexY;
            }

            set
            {
                if (_indexY == value)
                {
                    return;
                }

                _indexY = value;

                NotifyPropertyChanged();
            }
        }

        public char Value
        {
            get
            {
                return _value;
            }

            set
            {
                if (_value == value)
                {
                    return;
                }

                _value = value;

                NotifyPropertyChanged();
            }
        }

        public double X
        {
            get
            {
                return _x;
            }

            set
            {
                if (_x == value)
                {
                    return;
                }

                // When Set returns true, the cached center is cleared so the next GetCenter call
                // uses the new position; Y, Height and Width follow the same pattern.
                if (Set(ref _x, value))
                {
                    ResetPoint();
                }
                NotifyPropertyChanged();
            }
        }

        public double Y
        {
            get
            {
                return _y;
            }

            set
            {
                if (_y == value)
                {
                    return;
                }

                if (Set(ref _y, value))
                {
                    ResetPoint();
                }
                NotifyPropertyChanged();
            }
        }

        public double Height
        {
            get
            {
                return _height;
            }

            set
            {
                if (_height == value)
                {
                    return;
                }

                if (Set(ref _height, value))
                {
                    ResetPoint();
                }

                NotifyPropertyChanged();
            }
        }

        public double Width
        {
            get
            {
                return _width;
            }

            set
            {
                if (_width == value)
                {
                    return;
                }

                if (Set(ref _width, value))
                {
                    ResetPoint();
                }

                NotifyPropertyChanged();
            }
        }

        public bool IsPointInside(Point point)
        {
            // Bounds are inclusive on all sides: with X = 0 and Width = 50, both x = 0 and x = 50
            // count as inside, so neighbouring cells share their border.
            return point.X >= X && point.X <= X + Width && point.Y >= Y && point.Y <= Y + Height;
        }

        public Point GetCenter()
        {
            if (_center == Point.Zero)
            {
                // The center is the rectangle's midpoint: X = 10, Width = 40, Y = 20, Height = 60
                // gives (30, 50). Width and Height are cast to float before halving.
                _center = new Point((float)Width / 2 + X, (float)Height / 2 + Y);
            }

            return _center;
        }

        public double GetCenterX()
        {
            return GetCenter().X;
        }

        public double GetCenterY()
        {
            return GetCenter().Y;
        }

        public bool IsHighlighted
        {
            get
            {
                return _isHighlighted;
            }

            set
            {
                if (_isHighlighted == value)
                {
                    return;
                }

                _isHighlighted = value;

                NotifyPropertyChanged();
            }
        }

        private void ResetPoint()
        {
            _center = Point.Zero;
        }
    }
}
