/*
 * Binds the high scores view to a Statistics object and clears the scores once the user confirms.
 */
using System;
using System.Windows;

namespace MemoryClassic
{
    public partial class HighScores
    {
        private Statistics _statistics = new Statistics();

        public HighScores()
        {
            InitializeComponent();

            DataContext = _statistics;
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            // Only OK resets; Cancel leaves the stored scores as they are.
            if (MessageBox.Show("Are you sure you want to reset the high scores", "Reset", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                _statistics.Reset();
            }
        }
    }
}
