/*
 * Runs one game of matching pairs on a grid. Navigation picks the difficulty, and Reset deals a
 * shuffled deck and counts a game as played. Each flipped card reports back through
 * card_CardFlipped, and two flips make a turn: a match goes to CheckWin, while a mismatch locks
 * the board until a one-second timer turns both cards face down. The current pair lives in _cardA
 * and _cardB, shared by the flip handler, the timer and Reset. When every card is matched, the
 * result is saved and a fresh game is dealt.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MemoryClassic
{
    public partial class Board
    {
        private List<Card> _cards = new List<Card>();
        /// <summary>
        /// One-shot timer: it is started on a mismatch and stopped first thing in its own tick, so
        /// each mismatch produces a single reset.
        /// </summary>
        private DispatcherTimer _resetCards = new DispatcherTimer();
        private List<Card> _pairs = new List<Card>();
        private Settings _settings = new Settings();
        private Statistics _statistics = new Statistics();

        private Card _cardA;
        private Card _cardB;

        private DateTime _startGameTime;
        private bool _gameOn;
        private int _turns;

        public Board()
        {
            InitializeComponent();

            _resetCards.Interval = TimeSpan.FromMilliseconds(1000);
            _resetCards.Tick += new EventHandler(_resetCards_Tick);
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            string value = String.Empty;
            if (NavigationContext.QueryString.TryGetValue(typeof(Difficulty).Name, out value))
            {
                // The key and value come from MainPage's query string, and parsing ignores case;
                // with no key the difficulty is left unchanged.
                _settings.Difficulty = (Difficulty)Enum.Parse(typeof(Difficulty), value, true);
            }

            Reset();
        }

        private void Reset()
        {
            _turns = 0; // reset turns
            _gameOn = false;
            // Stopping the timer keeps a pending mismatch tick from acting on the new deal, and
            // clearing the pair makes the next flip start a new turn.
            _resetCards.Stop();
            _cardA = null;
            _cardB = null;
            ShuffleCards();
            SetBoard();
        }

        private void ShuffleCards()
        {
            _cards.Clear();
            _pairs.Clear();

            // The card count is Rows times Columns, which Settings keeps even, so the list holds
            // exactly two of each value.
            List<int> randomList = RandomNumberList(_settings.Rows * _settings.Columns);

            // Create rows
            ContentPanel.RowDefinitions.Clear();
            for (int row = 0; row < _settings.Rows; row++)
            {
                ContentPanel.RowDefinitions.Add(new RowDefinition());
            }

            // Create columns
            ContentPanel.ColumnDefinitions.Clear();
            for (int col = 0; col < _settings.Columns; col++)
            {
                ContentPanel.ColumnDefinitions.Add(new ColumnDefinition());
            }

            int index = 0;
            for (int r = 0; r < _settings.Rows; r++)
            {
                for (int c = 0; c < _settings.Columns; c++)
                {
                    // Cards fill the grid row by row, taking values from the shuffled list in
                    // order; on a 4 by 5 board the index runs from 0 to 19.
                    Card card = new Card(randomList[index]) { Column = c, Row = r };
                    card.SetValue(Grid.RowProperty, r);
                    card.SetValue(Grid.ColumnProperty, c);
                    card.CardFlipped += new EventHandler(card_CardFlipped);
                    _cards.Add(card);
                    index++;
                }
            }
        }

        /// <summary>
        /// Generate list of random numbers of a given length
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private List<int> RandomNumberList(int length)
        {
            List<int> list = new List<int>(length);
            List<int> values = new List<int>(length);

            for (int n = 0; n < length / 2; n++) // adding two numbers at a time
            {
                values.Add(n);
                values.Add(n); // add it a second time for pairing
            }

            Random random = new Random();
            int num;

            // Drawing a random index and removing it each time shuffles without repeats. For
            // values 0,0,1,1, a draw of index 2 takes a 1 and leaves 0,0,1.
            for (int i = 0; i < length; i++)
            {
                num = random.Next(values.Count);
                list.Add(values[num]);
                values.RemoveAt(num);
            }

            return list;
        }

        private void SetBoard()
        {
            ContentPanel.Children.Clear();
            foreach (Card card in _cards)
            {
                ContentPanel.Children.Add(card);
            }

            _pairs.Clear();

            // The start time is taken when the cards are placed. The played count rises with every
            // deal, including restarts and the automatic deal after a win; Custom games add
            // nothing.
            _startGameTime = DateTime.Now;
            _gameOn = true;

            switch (_settings.Difficulty)
            {
                case Difficulty.Easy:
                    _statistics.BeginnerPlayed += 1;
                    break;
                case Difficulty.Normal:
                    _statistics.IntermediatePlayed += 1;
                    break;
                case Difficulty.Hard:
                    _statistics.AdvancedPlayed += 1;
                    break;
                case Difficulty.Custom:
                    break;
                default:
                    break;
            }
        }

        private void card_CardFlipped(object sender, EventArgs e)
        {
            if (_cardA == null)
            {
                _cardA = sender as Card;
                return;
            }

            _cardB = sender as Card;
            _turns++;


            // On a match, both cards are left as they are and the pair is cleared at once, so play
            // continues without waiting for the timer.
            if (_cardA.Value == _cardB.Value)
            {
                CheckWin(_cardA, _cardB);
                _cardA = null;
                _cardB = null;
                return;
            }

            // On a mismatch, every card is disabled so no third card can be flipped while the two
            // wrong ones are still showing.
            foreach (Card card in _cards)
            {
                card.Enabled = false;
            }
            _resetCards.Start();
        }

        private void _resetCards_Tick(object sender, EventArgs e)
        {
            _resetCards.Stop();
            _cardA.FaceDown = true;
            _cardB.FaceDown = true;
            _cardA = null;
            _cardB = null;

            foreach (Card card in _cards)
            {
                card.Enabled = true;
            }
        }

        /// <summary>
        /// Check to see if the user has won the game
        /// </summary>
        /// <param name="cardA"></param>
        /// <param name="cardB"></param>
        private void CheckWin(Card cardA, Card cardB)
        {
            _pairs.Add(cardA);
            _pairs.Add(cardB);

            // Two cards are added per match, so the counts meet only after the last pair; on a 4
            // by 5 board that is the tenth match.
            if (_pairs.Count == _cards.Count)
            {
                // Win
                DateTime endTime = DateTime.Now;
                TimeSpan timeToWin = endTime.Subtract(_startGameTime);
                bool hasNewHighScore = false;
                // The time and turns are copied before Reset runs below, because Reset sets _turns
                // back to zero.
                int turns = _turns;

                // save high score data
                switch (_settings.Difficulty)
                {
                    case Difficulty.Easy:
                        _statistics.BeginnerWon += 1;
                        // Fewer turns beats the stored best, and the time is stored with it, so
                        // the best time is the time of the game with the fewest turns rather than
                        // the fastest game.
                        if (turns < _statistics.BeginnerTurns) // Got higher score
                        {
                            hasNewHighScore = true;
                            _statistics.BeginnerTime = timeToWin;
                            _statistics.BeginnerTurns = turns;
                        }
                        break;
                    case Difficulty.Normal:
                        _statistics.IntermediateWon += 1;
                        if (turns < _statistics.IntermediateTurns) // Got higher score
                        {
                            hasNewHighScore = true;
                            _statistics.IntermediateTime = timeToWin;
                            _statistics.IntermediateTurns = turns;
                        }
                        break;
                    case Difficulty.Hard:
                        _statistics.AdvancedWon += 1;
                        if (turns < _statistics.AdvancedTurns) // Got higher score
                        {
                            hasNewHighScore = true;
                            _statistics.AdvancedTime = timeToWin;
                            _statistics.AdvancedTurns = turns;
                        }
                        break;
                    case Difficulty.Custom:
                        break;
                    default:
                        break;
                }

                // The next game is dealt before the message box, so the board is ready if the
                // player stays; choosing OK then leaves for the high scores page.
                Reset(); // Play again

                if (MessageBox.Show(String.Format("You Win! {2}\n\nTime: {0} seconds\nTurns: {1}\n\nDo you wish to view the High Scores?",
                    timeToWin.TotalSeconds, turns, hasNewHighScore ? "New High Score!" : String.Empty),
                    "Congratulations!", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    NavigationService.Navigate(new Uri("/HighScores.xaml", UriKind.Relative));
                }
            }
        }

        private void NewButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to restart", "Restart", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Reset();
            }
        }
    }
}
