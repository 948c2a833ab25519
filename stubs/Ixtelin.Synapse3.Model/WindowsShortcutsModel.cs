// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the Windows-shortcut assignment and its list of shortcuts.
using System;
using System.Collections.Generic;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// One Windows shortcut the button can send.
    /// </summary>
    [Serializable]
    public class WindowsShortcut
    {
        /// <summary>
        /// The shown (localized) name of the shortcut.
        /// </summary>
        public string Shourtcut { get; set; }

        /// <summary>
        /// Position of the shortcut in the host's shortcut table.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The untranslated key of the shortcut.
        /// </summary>
        public string Key { get; set; }
    }

    /// <summary>
    /// The button sends a Windows shortcut.
    /// </summary>
    [Serializable]
    public class WindowsShortcutsModel : ObservableObjectModel, IBaseModel
    {
        /// <summary>
        /// The shortcuts by Id. Ids 15 to 18 are left to the zoom shortcuts the panel adds itself.
        /// </summary>
        private static readonly LocalizedTable ShortcutsTable = new LocalizedTable
        {
            { 1, WindowsShortcutAssignmentType.Cut },
            { 2, WindowsShortcutAssignmentType.Copy },
            { 3, WindowsShortcutAssignmentType.Paste },
            { 4, WindowsShortcutAssignmentType.Previous },
            { 5, WindowsShortcutAssignmentType.Next },
            { 6, WindowsShortcutAssignmentType.Undo },
            { 7, WindowsShortcutAssignmentType.Source },
            { 8, WindowsShortcutAssignmentType.Target },
            { 9, WindowsShortcutAssignmentType.Reserved1 },
            { 10, WindowsShortcutAssignmentType.Reserved2 },
            { 11, WindowsShortcutAssignmentType.Reserved3 },
            { 12, WindowsShortcutAssignmentType.Reserved4 },
            { 13, WindowsShortcutAssignmentType.Reserved5 },
            { 14, WindowsShortcutAssignmentType.LaunchLockWorkStation },
            { 19, WindowsShortcutAssignmentType.LaunchHMC },
            { 20, WindowsShortcutAssignmentType.LaunchMail },
            { 21, WindowsShortcutAssignmentType.LaunchPik3 },
            { 22, WindowsShortcutAssignmentType.LaunchPik2 },
            { 23, WindowsShortcutAssignmentType.LaunchPik1 },
            { 24, WindowsShortcutAssignmentType.LaunchCalculator },
            { 25, WindowsShortcutAssignmentType.LaunchWebBrowser }
        };

        private List<WindowsShortcut> shortcutsList;
        private WindowsShortcut selectedShortcut;

        /// <summary>
        /// Fills the shortcut list and selects its first entry.
        /// </summary>
        public WindowsShortcutsModel()
        {
            shortcutsList = new List<WindowsShortcut>();
            foreach (KeyValuePair<int, Enum> entry in ShortcutsTable)
            {
                shortcutsList.Add(new WindowsShortcut { Id = entry.Key, Key = entry.Value.ToString(), Shourtcut = ShortcutsTable.TextOf(entry.Key) });
            }
            selectedShortcut = shortcutsList[0];
        }

        /// <summary>
        /// The shortcuts offered.
        /// </summary>
        public List<WindowsShortcut> ShortcutsList
        {
            get { return shortcutsList; }
            set { SetProperty(ref shortcutsList, value); }
        }

        /// <summary>
        /// The chosen shortcut.
        /// </summary>
        public WindowsShortcut SelectedShortcut
        {
            get { return selectedShortcut; }
            set { SetProperty(ref selectedShortcut, value); }
        }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is WindowsShortcutsModel model && model.SelectedShortcut?.Id == SelectedShortcut?.Id;
        }

        /// <summary>
        /// Renames the table's shortcuts in the current language; shortcuts added by the panel keep their text.
        /// </summary>
        public void UpdateTranslations()
        {
            foreach (WindowsShortcut shortcut in shortcutsList)
            {
                shortcut.Shourtcut = ShortcutsTable.TextOf(shortcut.Id) ?? shortcut.Shourtcut;
            }
            OnPropertyChanged(nameof(ShortcutsList));
        }
    }
}
