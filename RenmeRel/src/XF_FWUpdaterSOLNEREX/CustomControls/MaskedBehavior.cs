/*
 * An Entry behavior that inserts the literal characters of a mask as the user types and limits the
 * text to the mask length.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace XF_FWUpdaterSOLNEREX.CustomControls
{
    public class MaskedBehavior : Behavior<Entry>
    {
        public string Mask
        {
            get { return _mask; }
            set
            {
                _mask = value;
                // Positions are rebuilt on every set, so a new mask takes effect at the next
                // keystroke.
                SetPositions();
            }
        }

        /// <summary>
        /// Maps each index of a non-'X' mask character to that literal; null when the mask is
        /// empty, which turns the behavior off.
        /// </summary>
        IDictionary<int, char> _positions;
        string _mask = "";

        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        void SetPositions()
        {
            if (string.IsNullOrEmpty(Mask))
            {
                _positions = null;
                return;
            }

            var positions = new Dictionary<int, char>();

            for (int i = 0; i < Mask.Length; i++)
            {
                // 'X' marks a free slot; any other character is a literal. For mask "XX-XX" the
                // only entry is 2 → '-'.
                if (Mask[i] != 'X')
                {
                    positions.Add(i, Mask[i]);
                }
            }

            _positions = positions;
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            var entry = sender as Entry;
            var text = entry.Text;

            if (string.IsNullOrWhiteSpace(text) || _positions == null)
            {
                return;
            }

            // Only one character is removed; setting Text raises TextChanged again, and that call
            // checks the length again.
            if (text.Length > _mask.Length)
            {
                // Text is longer than mask
                entry.Text = text.Remove(text.Length - 1);
                return;
            }

            foreach (var position in _positions)
            {
                // A literal is checked only once the text reaches its index. With mask "XX-XX",
                // typing "123" puts '3' at index 2, so '-' is inserted and the text becomes
                // "12-3".
                if (text.Length >= position.Key + 1)
                {
                    var value = position.Value.ToString();
                    if (text.Substring(position.Key, 1) != value)
                    {
                        text = text.Insert(position.Key, value);
                    }
                }
            }

            // Text is written only when it changed, so the TextChanged event raised by the write
            // does not start an endless loop.
            if (entry.Text != text)
            {
                entry.Text = text;
            }
        }
    }
}
