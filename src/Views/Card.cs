/*
 * A button for one memory card that shows its number only while face up. A click on a face-down
 * card whose Enabled is true turns it over and raises CardFlipped.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MemoryClassic
{
    public class Card : Button
    {
        private int _value;
        private bool _faceDown;

        public Card(int value)
        {
            _value = value;
            Padding = new Thickness(0);
            // Enabled is a plain property here and only decides whether OnClick may flip the card.
            Enabled = true;
            FaceDown = true;
        }

        public int Value
        {
            get { return _value; }
        }

        public int Row { get; set; }

        public int Column { get; set; }

        public bool Enabled { get; set; }

        public bool FaceDown
        {
            get { return _faceDown; }
            set
            {
                _faceDown = value;
                // Face down clears the content, so the value stays hidden until the card is
                // turned.
                Content = _faceDown ? String.Empty : _value.ToString();
            }
        }

        public event EventHandler CardFlipped;

        protected override void OnClick()
        {
            base.OnClick();
            // A click on a face-up card, or one with Enabled false, changes nothing.
            if (_faceDown && Enabled)
            {
                FaceDown = false;
                // The handler is copied first so one removed between the check and the call cannot
                // cause a null call.
                EventHandler handler = CardFlipped;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
    }
}
