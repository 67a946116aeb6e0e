/*
 * Holds the board size and the pair time-out for a game, with difficulty presets that fill them
 * in, and raises a change notification for each property. Setting Difficulty writes Rows, then
 * Columns, then PairMatchTimeOut. The Rows and Columns setters adjust each other so the card count
 * stays even and every card can have a partner.
 */
using System.ComponentModel;

namespace MemoryClassic
{
    public class Settings : INotifyPropertyChanged
    {
        public const string RowsPropertyName = "Rows";

        private const int _defaultRows = 4;

        private int _rows;

        public int Rows
        {
            get { return _rows; }
            set
            {
                _rows = value;
                // If the new row count makes the card total odd, one column is added. For example,
                // switching from Easy (5 columns) to Normal sets Rows to 5, giving 25 cards, so
                // Columns becomes 6 and the board holds 30.
                if ((_rows * Columns) % 2 != 0) { Columns += 1; }
                OnPropertyChanged(new PropertyChangedEventArgs(RowsPropertyName));
            }
        }

        public const string ColumnsPropertyName = "Columns";

        private const int _defaultColumns = 5;

        private int _columns;

        public int Columns
        {
            get { return _columns; }
            set
            {
                _columns = value;
                // This mirrors the Rows rule: an odd total adds a row. Adding one to either factor
                // of an odd product makes it even, so a change triggers at most one extra
                // adjustment.
                if ((Rows * _columns) % 2 != 0) { Rows += 1; }
                OnPropertyChanged(new PropertyChangedEventArgs(ColumnsPropertyName));
            }
        }

        public const string PairMatchTimeOutPropertyName = "PairMatchTimeOut";

        private const int _defaultPairMatchTimeOut = 20;

        private int _pairMatchTimeOut;

        public int PairMatchTimeOut
        {
            get { return _pairMatchTimeOut; }
            set
            {
                _pairMatchTimeOut = value;
                OnPropertyChanged(new PropertyChangedEventArgs(PairMatchTimeOutPropertyName));
            }
        }

        public const string DifficultyPropertyName = "Difficulty";

        private const Difficulty _defaultDifficulty = Difficulty.Easy;

        private Difficulty _difficulty;
        public Difficulty Difficulty
        {
            get { return _difficulty; }
            set
            {
                _difficulty = value;
                // Custom leaves the current size and time-out untouched, so they keep whatever
                // values were set before.
                switch (value)
                {
                    case Difficulty.Easy:
                        Rows = _defaultRows;
                        Columns = _defaultColumns;
                        PairMatchTimeOut = _defaultPairMatchTimeOut;
                        break;
                    case Difficulty.Normal:
                        Rows = 5;
                        Columns = 6;
                        PairMatchTimeOut = 40;
                        break;
                    case Difficulty.Hard:
                        Rows = 6;
                        Columns = 7;
                        PairMatchTimeOut = 80;
                        break;
                    case Difficulty.Custom:
                        break;
                    default:
                        break;
                }
                OnPropertyChanged(new PropertyChangedEventArgs(DifficultyPropertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
