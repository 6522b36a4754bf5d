/*
 * Keeps a history of the texts entered in each registered textbox, stores it per user as an XML
 * string list in isolated storage, and lets optional previous and next buttons step through it.
 * All four dictionaries are keyed by the textbox's Name, so Initialize must run for a textbox
 * before any other call on it. Initialize loads the stored list, puts the position on the last
 * entry and wires the button clicks. SaveItems appends the current text and rewrites the whole
 * file. Each move changes the position first, then refreshes button states and the textbox text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace Norrovia.Ecommerce.Integration.ConnectorTestTool
{
    // Provides recall functionality with the next and previous buttons.
    public class RecallManager
    {
        /// <summary>
        /// Index of the entry shown in each textbox, or -1 when its history is empty.
        /// </summary>
        private readonly Dictionary<string, int> _currentPositions = new Dictionary<string, int>();
        private readonly Dictionary<string, List<string>> _savedItems = new Dictionary<string, List<string>>();

        /// <summary>
        /// Entries may hold null, because Initialize accepts missing buttons.
        /// </summary>
        private readonly Dictionary<string, Button> _previousButtons = new Dictionary<string, Button>();
        private readonly Dictionary<string, Button> _nextButtons = new Dictionary<string, Button>();


        // Saves the items in a textbox to file.
        public void SaveItems(TextBox textBox)
        {
            // Text equal to the entry at the current position is not saved again, so saving a
            // recalled entry adds no duplicate. With history ["a","b"] at position 0, saving "a"
            // returns here, while saving "c" appends it and moves the position to 2.
            if (_savedItems[textBox.Name].Count > 0 && _savedItems[textBox.Name][_currentPositions[textBox.Name]] == textBox.Text)
            {
                return;
            }
            _savedItems[textBox.Name].Add(textBox.Text);
            _currentPositions[textBox.Name] = _savedItems[textBox.Name].Count - 1;
            // The store is scoped to the user and assembly, and GetListFromStorage reads from the
            // same scope.
            IsolatedStorageFile userStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
            // FileMode.Create truncates the file, so the full list is written out on each save.
            using (StreamWriter streamWriter = new StreamWriter(new IsolatedStorageFileStream(GetFileName(textBox), FileMode.Create, userStore)))
            {
                XmlSerializer writer = new XmlSerializer(typeof(List<string>));
                writer.Serialize(streamWriter, _savedItems[textBox.Name]);
                streamWriter.Close();
            }

            // The position now sits on the last entry, so next is disabled and previous is enabled
            // once there are two or more entries.
            SetButtonEnablement(textBox);
        }

        // Setup the RecallManager for a given textbox.
        public void Initialize(TextBox textBox, Button previousButton, Button nextButton)
        {
            // A second registration under the same Name would share every dictionary entry, so it
            // is rejected.
            if (_savedItems.ContainsKey(textBox.Name))
            {
                throw new Exception("Textbox " + textBox.Name + " was already initialized");
            }

            _savedItems.Add(textBox.Name, GetListFromStorage(textBox));
            // An empty history gives -1 here, which SetTextboxText treats as nothing to show.
            _currentPositions.Add(textBox.Name, _savedItems[textBox.Name].Count-1);

            _previousButtons.Add(textBox.Name, previousButton);
            _nextButtons.Add(textBox.Name, nextButton);
            // The lambdas capture this textbox, so each button pair only moves through its own
            // history.
            previousButton?.AddHandler(Button.ClickEvent, new RoutedEventHandler((sender, args) => PreviousEntry(textBox)));
            nextButton?.AddHandler(Button.ClickEvent, new RoutedEventHandler((sender, args) => NextEntry(textBox)));

            SetButtonEnablement(textBox);
            SetTextboxText(textBox);

        }

        // Returns a list with recalled entries from storage.
        private List<string> GetListFromStorage(TextBox textBox)
        {
            IsolatedStorageFile userStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
            // The file name is used as a search pattern. No match means no history yet.
            List<string> fileList = userStore.GetFileNames(GetFileName(textBox)).ToList();
            if (!fileList.Any())
            {
                return new List<string>();
            }

            // Any read or deserialize failure yields an empty history. The next SaveItems then
            // overwrites the unreadable file.
            try
            {
                using (StreamReader streamReader = new StreamReader(new IsolatedStorageFileStream(GetFileName(textBox), FileMode.Open, userStore)))
                {
                    XmlSerializer reader = new System.Xml.Serialization.XmlSerializer(typeof(List<string>));
                    return reader.Deserialize(streamReader) as List<string> ?? new List<string>();
                }
            }
            catch
            {
                return new List<string>();
            }
        }

        // Goes to the previous entry.
        private void PreviousEntry(TextBox textBox)
        {
            // Position 0 is the oldest entry, so there is nothing earlier to show.
            if (_currentPositions[textBox.Name] == 0)
            {
                return;
            }

            _currentPositions[textBox.Name]--;
            _previousButtons[textBox.Name].IsEnabled = _currentPositions[textBox.Name] > 0;

            SetButtonEnablement(textBox);
            SetTextboxText(textBox);
        }

        // Goes to the next entry.
        private void NextEntry(TextBox textBox)
        {
            // Already on the newest entry. With 3 entries, position 2 stops here.
            if (_currentPositions[textBox.Name] >= _savedItems[textBox.Name].Count - 1)
            {
                return;
            }

            _currentPositions[textBox.Name]++;

            SetButtonEnablement(textBox);
            SetTextboxText(textBox);
        }

        // Sets the text value in the textbox.
        private void SetTextboxText(TextBox textBox)
        {
            // Leaves the textbox text unchanged when there is no entry to show.
            if (_currentPositions[textBox.Name] < 0)
            {
                return;
            }

            textBox.Text = _savedItems[textBox.Name][_currentPositions[textBox.Name]];
        }

        // Sets button enablement.
        private void SetButtonEnablement(TextBox textBox)
        {
            // With 3 entries, position 0 enables only next, position 1 enables both, and position
            // 2 enables only previous.
            if (_previousButtons[textBox.Name] != null)
                _previousButtons[textBox.Name].IsEnabled = _currentPositions[textBox.Name] > 0;
            if (_nextButtons[textBox.Name] != null)
                _nextButtons[textBox.Name].IsEnabled = _currentPositions[textBox.Name] < _savedItems[textBox.Name].Count - 1;
        }

        private static string GetFileName(TextBox textBox)
        {
            // Including the textbox Name gives each textbox its own file. The content is XML
            // despite the extension.
            return "DW_ConnectorTestTool_" + textBox.Name + ".txt";
        }
    }
}
