/*
 * A WPF user control that suggests completions from a static word dictionary, shared by every
 * instance, for the word under the caret in the inner text box txt. On first load it builds a
 * popup whose list box is bound to Predictions and two-way bound to SelectedPrediction, then
 * listens to key-up on txt. Each ordinary key-up finds the space-delimited current word, refills
 * Predictions with matching dictionary entries and places the popup under that word. Up and Down
 * move the selection, and Enter or a mouse-down on a prediction hands the chosen word to
 * ReplaceCurrentWord, which rewrites Text and closes the popup.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;

namespace GardeVex.UI.Controls
{
    /// <summary>
    ///     Interaction logic for PredictiveTextBox.xaml
    /// </summary>
    public partial class PredictiveTextBox : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Two-way bound to the popup list's SelectedItem, so arrow-key changes made here highlight
        /// in the list and clicks in the list update this value.
        /// </summary>
        public static readonly DependencyProperty SelectedPredictionProperty = DependencyProperty.Register("SelectedPrediction", typeof(PredictiveString), typeof(PredictiveTextBox), new PropertyMetadata(null));
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(PredictiveTextBox), new PropertyMetadata(""));

        /// <summary>
        /// Static, so every PredictiveTextBox searches the same array; it stays empty, giving no
        /// predictions, until SetDictionary runs.
        /// </summary>
        public static PredictiveString[] Dictionary = new PredictiveString[0];
        private string _selectedWord;
        private readonly FastObservableCollection<PredictiveString> _predictions = new FastObservableCollection<PredictiveString>();
        /// <summary>
        /// Caps how many matches one key-up collects; the setter raises PropertyChanged through
        /// ChangedProperty.
        /// </summary>
        private int _maxPredictions = 7;
        internal Popup Popup;
        public PredictiveTextBox() {
            InitializeComponent();
            Loaded += PredictiveTextBoxLoaded;
        }
        public int MaxPredictions {
            get { return _maxPredictions; }
            set {
                _maxPredictions = value;
                ChangedProperty("MaxPredictions");
            }
        }
        public string SelectedWord {
            get { return _selectedWord; }
            set {
                _selectedWord = value;
                ChangedProperty("SelectedWord");
            }
        }
        public PredictiveString SelectedPrediction {
            get { return (PredictiveString)GetValue(SelectedPredictionProperty); }
            set { SetValue(SelectedPredictionProperty, value); }
        }

        public string Text {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public FastObservableCollection<PredictiveString> Predictions {
            get { return _predictions; }
        }

        /// <summary>
        /// The popup and key handler are created only once the control is loaded, so Popup is null
        /// before then. Loaded comes again after each unload (a tab switch); they are made on the
        /// first load only.
        /// </summary>
        private void PredictiveTextBoxLoaded(object sender, RoutedEventArgs e) {
            if (Popup != null) {
                return;
            }
            Popup = new Popup();
            var lbxPredictions = new ListBox();
            // An explicit Source of this makes both bindings independent of the list box's
            // DataContext.
            lbxPredictions.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(Predictions)) {Source = this});
            lbxPredictions.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(SelectedPrediction)) { Source = this, Mode = BindingMode.TwoWay });
            Popup.Child = lbxPredictions;
            txt.KeyUp += Txt_OnKeyUp;
        }

        /// <summary>
        /// Walks the space-split pieces while index tracks each piece's start offset, and returns
        /// the first piece whose span, end inclusive, holds the caret. For "ab cd" with the caret
        /// at 3, "ab" covers 0..2, so index becomes 3 and "cd" is returned with index 3; a caret at
        /// 2 returns "ab". A double space yields an empty piece, so the caret there gives "".
        /// </summary>
        private string GetCurrentWord(out int index) {
            var text = Text;
            var found = "";
            var caretPos = txt.CaretIndex;
            var split = text.Split(' ');
            index = 0; //index of current word
            for (var i = 0; i < split.Length; i++) {
                var current = split[i];
                var wordLength = current.Length;
                if (caretPos >= index && caretPos <= index + wordLength) {
                    found = current;
                    break;
                }
                index += wordLength + 1;
            }
            return found;
        }

        private void Txt_OnKeyUp(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                if (Predictions.Count > 0 && SelectedPrediction != null) {
                    ReplaceCurrentWord(SelectedPrediction.Value);
                }
                return;
            }

            // Moves the selection one step and clamps at both ends without wrapping: with three
            // predictions and the last selected, Down leaves it there. Returning early keeps arrow
            // keys from rebuilding the list.
            if (e.Key == Key.Up || e.Key == Key.Down) {
                if (SelectedPrediction != null) {
                    var currentIndex = Predictions.IndexOf(SelectedPrediction);
                    var newIndex = currentIndex;
                    var up = e.Key == Key.Up;
                    if (currentIndex >= 0) {
                        if (up) {
                            if (currentIndex > 0) {
                                newIndex = currentIndex - 1;
                            }
                        } else {
                            if (currentIndex < Predictions.Count - 1) {
                                newIndex = currentIndex + 1;
                            }
                        }
                        if (currentIndex != newIndex) {
                            SelectedPrediction = Predictions[newIndex];
                        }
                    }
                }
                return;
            }

            var word = GetCurrentWord(out var index);
            if (string.IsNullOrEmpty(word)) {
                Popup.IsOpen = false;
                // As in ReplaceCurrentWord, so a later Enter inserts no hidden suggestion.
                Predictions.Clear();
                SelectedPrediction = null;
                return;
            }
            Predictions.Clear();
            //foreach prediction in the dictionary
            for (var i = 0; i < Dictionary.Length; i++) {
                var prediction = Dictionary[i];
                var inputWord = prediction.Value;
                // Keeps entries that start with the typed word but are not equal to it, so a fully
                // typed word offers no prediction of itself: "gar" matches "garden" but not "gar".
                if (inputWord.StartsWith(word) && inputWord != word) {
                    Predictions.Add(prediction);
                    // Because the dictionary is sorted, the kept matches are the alphabetically
                    // first ones. The check runs only after an add, so a MaxPredictions of zero or
                    // less still yields one prediction.
                    if (Predictions.Count >= MaxPredictions) {
                        break;
                    }
                }
            }

            //set the position of the popup somewhere near the current word in the textbox, so it's not in the textbox itself --> will get inputs pressed 
            //set horizontal position to current word
            if (Predictions.Count > 0) {
                // Keeps the earlier choice while it is still listed; otherwise the first match
                // becomes the default that Enter would insert.
                if (SelectedPrediction == null || !Predictions.Contains(SelectedPrediction)) {
                    SelectedPrediction = Predictions[0];
                }

                // With AbsolutePoint placement the offsets are screen coordinates, so the text
                // box's screen origin is the base.
                var relativePopup = txt.PointToScreen(new Point(0, 0));

                Popup.IsOpen = true;
                Popup.StaysOpen = true;
                Popup.PlacementTarget = txt;
                Popup.Placement = PlacementMode.AbsolutePoint;
                var rectFromCharacterIndex = txt.GetRectFromCharacterIndex(index);

                // Aligns the popup's left edge with the current word's first character and its top
                // with the bottom edge of the text box.
                Popup.HorizontalOffset = relativePopup.X + rectFromCharacterIndex.X;
                Popup.VerticalOffset = relativePopup.Y + txt.ActualHeight;
            } else {
                Popup.IsOpen = false;
            }
        }

        /// <summary>
        /// Replaces the dictionary with the given values, sorted alphabetically.
        /// </summary>
        /// <param name="values">The words that can be predicted.</param>
        public static void SetDictionary(System.Collections.Generic.IEnumerable<string> values) {
            // Sorted with the default string comparer; duplicates are kept, and the previous
            // dictionary is dropped entirely.
            var strings = values.OrderBy(p => p).ToArray();
            Dictionary = new PredictiveString[strings.Length];
            for (var i = 0; i < strings.Length; i++) {
                Dictionary[i] = new PredictiveString { Value = strings[i] };
            }
        }

        private void TxtPredictive_OnMouseDown(object sender, MouseButtonEventArgs e) {
            // Acts only when the clicked element's DataContext is a PredictiveString, as for an
            // item of the prediction list.
            if (((FrameworkElement)sender).DataContext is PredictiveString prediction) {
                ReplaceCurrentWord(prediction.Value);
            }
        }

        private void ReplaceCurrentWord(string value) {
            var currentWord = GetCurrentWord(out var index);

            // A trailing hyphen is dropped before insertion, so "pre-" inserts "pre".
            if (value[value.Length - 1] == '-') {
                value = value.Substring(0, value.Length - 1);
            }

            //replace only a particular occurrence
            var rtn = Text;
            // Works at the index GetCurrentWord found, so only the word under the caret is
            // replaced and equal words elsewhere stay.
            rtn = rtn.Remove(index, currentWord.Length);
            rtn = rtn.Insert(index, value);

            Text = rtn;

            // Places the caret one character past the inserted word: replacing "ga" in "ga x" with
            // "garden" puts it at 7, after the space.
            txt.CaretIndex = index + value.Length + 1;
            Popup.IsOpen = false;
            // Clearing the list and selection stops a later Enter from inserting a prediction that
            // is no longer shown.
            Predictions.Clear();
            SelectedPrediction = null;
        }

        /// <summary>
        /// The field target puts NonSerialized on the event's compiler-generated backing field.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name) {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// Wraps one dictionary word; ToString returns Value, so a list box without an item template
    /// shows the word itself.
    /// </summary>
    public class PredictiveString {
        public string Value { get; set; }

        public override string ToString() {
            return Value;
        }
    }
}
