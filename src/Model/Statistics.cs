/*
 * Stores per-level results (best time, best turn count, games played and games won) in the
 * application's isolated storage settings, so they survive restarts, and raises a change
 * notification when a write goes through. Every property reads and writes the store directly
 * through GetValueOrDefault and AddOrUpdateValue instead of keeping a field, and each write saves
 * the store immediately. Times are kept as TimeSpan strings and parsed back on read; counts are
 * kept as ints. Reset writes the starting values back for all three levels.
 */
using System;
using System.ComponentModel;
using System.IO.IsolatedStorage;

namespace MemoryClassic
{
    /// <summary>
    /// The board updates the Beginner entries for Easy games, Intermediate for Normal and Advanced
    /// for Hard; Custom games write none of them.
    /// </summary>
    public class Statistics : INotifyPropertyChanged
    {
        /// <summary>
        /// Each of these constants is both the storage key and the property name used in change
        /// notifications.
        /// </summary>
        public const string BeginnerTimePropertyName = "BeginnerTime";

        public TimeSpan BeginnerTime
        {
            get
            {
                // With nothing stored, the default is 9999 seconds written as a TimeSpan string,
                // so the value goes through the same ToString and Parse round trip as a saved
                // time.
                return TimeSpan.Parse(GetValueOrDefault(BeginnerTimePropertyName, TimeSpan.FromSeconds(9999).ToString()));
            }
            set
            {
                if (AddOrUpdateValue(BeginnerTimePropertyName, value.ToString()))
                {
                    OnPropertyChanged(new PropertyChangedEventArgs(BeginnerTimePropertyName));
                }
            }
        }

        public const string BeginnerTurnsPropertyName = "BeginnerTurns";

        public int BeginnerTurns
        {
            get
            {
                // 9999 is the starting best turn count. The board records a new best only when a
                // win takes fewer turns, so the first win at a level normally sets it.
                return GetValueOrDefault(BeginnerTurnsPropertyName, 9999);
            }
            set
            {
                if (AddOrUpdateValue(BeginnerTurnsPropertyName, value))
                {
                    OnPropertyChanged(new PropertyChangedEventArgs(BeginnerTurnsPropertyName));
                }
            }
        }

        public const string BeginnerPlayedPropertyName = "BeginnerPlayed";

        public int BeginnerPlayed
        {
            get
            {
                // The played and won counts start at zero when no key exists yet.
                return GetValueOrDefault(BeginnerPlayedPropertyName, 0);
            }
            set
            {
                if (AddOrUpdateValue(BeginnerPlayedPropertyName, value))
                {
                    OnPropertyChanged(new PropertyChangedEventArgs(BeginnerPlayedPropertyName));
                }
            }
        }

        public const string BeginnerWonPropertyName = "BeginnerWon";

        public int BeginnerWon
        {
            get
            {
                return GetValueOrDefault(BeginnerWonPropertyName, 0);
            }
            set
            {
                if (AddOrUpdateValue(BeginnerWonPropertyName, value))
                {
                    OnPropertyChanged(new PropertyChangedEventArgs(BeginnerWonPropertyName));
                }
            }
        }

        public const string IntermediateTimePropertyName = "IntermediateTime";

        public TimeSpan IntermediateTime
        {
            get
            {
                return TimeSpan.Parse(GetValueOrDefault(IntermediateTimePropertyName, TimeSpan.FromSeconds(9999).ToString()));
            }
            set
            {
                if (AddOrUpdateValue(IntermediateTimePropertyName, value.ToString()))
                {
                    OnPropertyChanged(new PropertyChangedEventArgs(IntermediateTimePropertyName));
                }
            }
        }

        public const string IntermediateTurnsPropertyName = "IntermediateTurns";

        public int IntermediateTurns
        {
            get
            {
                return GetValueOrDefault(IntermediateTurnsPropertyName, 9999);
            }
            set
            {
                if (AddOrUpdateValue(IntermediateTurnsPropertyName, value))
                {
                    OnPropertyChanged(new PropertyChangedEventArgs(IntermediateTurnsPropertyName));
                }
            }
        }

        public const string IntermediatePlayedPropertyName = "IntermediatePlayed";

        public int IntermediatePlayed
        {
            get
            {
                return GetValueOrDefault(IntermediatePlayedPropertyName, 0);
            }
            set
            {
                if (AddOrUpdateValue(IntermediatePlayedPropertyName, value))
                {
                    OnPropertyChanged(new PropertyChangedEventArgs(IntermediatePlayedPropertyName));
                }
            }
        }

        public const string IntermediateWonPropertyName = "IntermediateWon";

        public int IntermediateWon
        {
            get
            {
                return GetValueOrDefault(IntermediateWonPropertyName, 0);
            }
            set
            {
                if (AddOrUpdateValue(IntermediateWonPropertyName, value))
                {
                    OnPropertyChanged(new PropertyChangedEventArgs(IntermediateWonPropertyName));
                }
            }
        }

        public const string AdvancedTimePropertyName = "AdvancedTime";
        public TimeSpan AdvancedTime
        {
            get
            {
                return TimeSpan.Parse(GetValueOrDefault(AdvancedTimePropertyName, TimeSpan.FromSeconds(9999).ToString()));
            }
            set
            {
                if (AddOrUpdateValue(AdvancedTimePropertyName, value.ToString()))
                {
                    OnPropertyChanged(new PropertyChangedEventArgs(AdvancedTimePropertyName));
                }
            }
        }

        public const string AdvancedTurnsPropertyName = "AdvancedTurns";

        public int AdvancedTurns
        {
            get
            {
                return GetValueOrDefault(AdvancedTurnsPropertyName, 9999);
            }
            set
            {
                if (AddOrUpdateValue(AdvancedTurnsPropertyName, value))
                {
                    OnPropertyChanged(new PropertyChangedEventArgs(AdvancedTurnsPropertyName));
                }
            }
        }

        public const string AdvancedPlayedPropertyName = "AdvancedPlayed";

        public int AdvancedPlayed
        {
            get
            {
                return GetValueOrDefault(AdvancedPlayedPropertyName, 0);
            }
            set
            {
                if (AddOrUpdateValue(AdvancedPlayedPropertyName, value))
                {
                    OnPropertyChanged(new PropertyChangedEventArgs(AdvancedPlayedPropertyName));
                }
            }
        }

        public const string AdvancedWonPropertyName = "AdvancedWon";

        public int AdvancedWon
        {
            get
            {
                return GetValueOrDefault(AdvancedWonPropertyName, 0);
            }
            set
            {
                if (AddOrUpdateValue(AdvancedWonPropertyName, value))
                {
                    OnPropertyChanged(new PropertyChangedEventArgs(AdvancedWonPropertyName));
                }
            }
        }

        /// <summary>
        /// Returns true when it wrote to the store, and the property setters use that result to
        /// decide whether to raise PropertyChanged. A missing key is added and saved. A present key
        /// is overwritten and saved when the stored object differs from value; otherwise nothing is
        /// written and false is returned.
        /// </summary>
        public bool AddOrUpdateValue(string Key, object value)
        {
            if (IsolatedStorageSettings.ApplicationSettings.Contains(Key))
            {
                if (IsolatedStorageSettings.ApplicationSettings[Key] != value)
                {
                    IsolatedStorageSettings.ApplicationSettings[Key] = value;
                    IsolatedStorageSettings.ApplicationSettings.Save();
                    return true;
                }
            }
            else
            {
                IsolatedStorageSettings.ApplicationSettings.Add(Key, value);
                IsolatedStorageSettings.ApplicationSettings.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the stored object cast to T, so the caller's T must match the type that was
        /// saved: a string for times, an int for counts. An absent key yields defaultValue without
        /// storing it.
        /// </summary>
        public T GetValueOrDefault<T>(string Key, T defaultValue)
        {
            if (IsolatedStorageSettings.ApplicationSettings.Contains(Key))
            {
                return (T)IsolatedStorageSettings.ApplicationSettings[Key];
            }
            return defaultValue;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is copied to a local first, so a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Each assignment already goes through AddOrUpdateValue, which saves on every write and
        /// raises PropertyChanged for each value it writes. The final Save flushes the store once
        /// more after all twelve values are set.
        /// </summary>
        internal void Reset()
        {
            // These values match the defaults the getters return for missing keys, so after a
            // reset the statistics read the same as they would with nothing stored.
            BeginnerTime = TimeSpan.FromSeconds(9999);
            BeginnerTurns = 9999;
            BeginnerPlayed = 0;
            BeginnerWon = 0;

            IntermediateTime = TimeSpan.FromSeconds(9999);
            IntermediateTurns = 9999;
            IntermediatePlayed = 0;
            IntermediateWon = 0;

            AdvancedTime = TimeSpan.FromSeconds(9999);
            AdvancedTurns = 9999;
            AdvancedPlayed = 0;
            AdvancedWon = 0;

            IsolatedStorageSettings.ApplicationSettings.Save();
        }
    }
}
