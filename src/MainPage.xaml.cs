/*
 * Main menu: each difficulty button opens the board page with that difficulty as a query
 * parameter, and the last button opens the high scores page.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;

namespace MemoryClassic
{
    public partial class MainPage
    {
        /// <summary>
        /// The query key is the enum's type name, so the board page can look it up the same way;
        /// for example, Easy gives /Board.xaml?Difficulty=Easy.
        /// </summary>
        private static string BoardPage = "/Board.xaml?" + typeof(Difficulty).Name + "={0}";

        public MainPage()
        {
            InitializeComponent();
        }

        private void EasyButton_Click(Object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri(String.Format(BoardPage, Difficulty.Easy.ToString()), UriKind.Relative));
        }

        private void NormalButton_Click(Object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri(String.Format(BoardPage, Difficulty.Normal.ToString()), UriKind.Relative));
        }

        private void HardButton_Click(Object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri(String.Format(BoardPage, Difficulty.Hard.ToString()), UriKind.Relative));
        }

        private void HighScoresButton_Click(Object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/HighScores.xaml", UriKind.Relative));
        }
    }
}
