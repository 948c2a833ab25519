// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the Windows 8 charms assignment and its list of charms.
using System;
using System.Collections.Generic;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// One Windows 8 charm the button can open.
    /// </summary>
    [Serializable]
    public class Windows8Charms
    {
        /// <summary>
        /// Position of the charm in the host's charms table.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The shown (localized) name of the charm.
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// The button opens a Windows 8 charm.
    /// </summary>
    [Serializable]
    public class Windows8CharmsModel : ObservableObjectModel, IBaseModel
    {
        /// <summary>
        /// The charms by Id. The host's table has no entry 11.
        /// </summary>
        private static readonly LocalizedTable CharmsTable = new LocalizedTable
        {
            { 0, Windows8CharmsAssignmentType.Search },
            { 1, Windows8CharmsAssignmentType.Share },
            { 2, Windows8CharmsAssignmentType.Start },
            { 3, Windows8CharmsAssignmentType.DevicesSearch },
            { 4, Windows8CharmsAssignmentType.Settings },
            { 5, Windows8CharmsAssignmentType.ChooseDistributed },
            { 6, Windows8CharmsAssignmentType.Launch_Reserved1 },
            { 7, Windows8CharmsAssignmentType.Launch_Reserved2 },
            { 8, Windows8CharmsAssignmentType.Launch_Reserved3 },
            { 9, Windows8CharmsAssignmentType.Launch_Reserved4 },
            { 10, Windows8CharmsAssignmentType.Launch_Reserved5 },
            { 12, Windows8CharmsAssignmentType.Launch_Reserved6 },
            { 13, Windows8CharmsAssignmentType.Launch_Reserved7 }
        };

        private List<Windows8Charms> charmsList;
        private Windows8Charms selectedCharm;

        /// <summary>
        /// Fills the charms list and selects its first entry.
        /// </summary>
        public Windows8CharmsModel()
        {
            charmsList = new List<Windows8Charms>();
            foreach (KeyValuePair<int, Enum> entry in CharmsTable)
            {
                charmsList.Add(new Windows8Charms { Id = entry.Key, Name = CharmsTable.TextOf(entry.Key) });
            }
            selectedCharm = charmsList[0];
        }

        /// <summary>
        /// The charms offered.
        /// </summary>
        public List<Windows8Charms> CharmsList
        {
            get { return charmsList; }
            set { SetProperty(ref charmsList, value); }
        }

        /// <summary>
        /// The chosen charm.
        /// </summary>
        public Windows8Charms SelectedCharm
        {
            get { return selectedCharm; }
            set { SetProperty(ref selectedCharm, value); }
        }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is Windows8CharmsModel model && model.SelectedCharm?.Id == SelectedCharm?.Id;
        }

        /// <summary>
        /// Renames every listed charm in the current language.
        /// </summary>
        public void UpdateTranslations()
        {
            foreach (Windows8Charms charm in charmsList)
            {
                charm.Name = CharmsTable.TextOf(charm.Id) ?? charm.Name;
            }
            OnPropertyChanged(nameof(CharmsList));
        }
    }
}
