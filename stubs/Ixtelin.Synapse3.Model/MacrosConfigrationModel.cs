// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the macro assignment and its playback options.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Contract.MacroLib;
using Contract.MappingsLib;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// One way of playing a macro.
    /// </summary>
    [Serializable]
    public class PlaybackOption
    {
        /// <summary>
        /// The option's MacroPlaybackOption value.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The shown (localized) text of the option.
        /// </summary>
        public string Option { get; set; }
    }

    /// <summary>
    /// The button plays a macro in a chosen way.
    /// </summary>
    [Serializable]
    public class MacrosConfigrationModel : ObservableObjectModel, IBaseModel
    {
        /// <summary>
        /// The playback options by Id. Id 4 (play once) belongs to continuous macros and is added by the panel.
        /// </summary>
        private static readonly LocalizedTable PlaybackTable = new LocalizedTable
        {
            { (int)MacroPlaybackOption.Default, PlayBackOptionsEnum.Default },
            { (int)MacroPlaybackOption.RepeatCount, PlayBackOptionsEnum.RepeatCount },
            { (int)MacroPlaybackOption.RepeatWhileHeldDown, PlayBackOptionsEnum.RepeatWhileHeldDown },
            { (int)MacroPlaybackOption.ToggleOn, PlayBackOptionsEnum.ToggleOn },
            { (int)MacroPlaybackOption.ToggleOff, PlayBackOptionsEnum.ToggleOff },
            { (int)MacroPlaybackOption.RepeatWhileHeldDownInvert, PlayBackOptionsEnum.RepeatWhileHeldDownInverse }
        };

        #region Fields

        private Macro selectedMacro;
        private Macro newMacro;
        private List<Macro> availableMacros = new List<Macro>();
        private ObservableCollection<PlaybackOption> playbackOptions;
        private PlaybackOption selectedPlybackOption;
        private int repeatCount = 1;

        #endregion

        /// <summary>
        /// Fills the playback options and selects the first; the macro is played once.
        /// </summary>
        public MacrosConfigrationModel()
        {
            playbackOptions = new ObservableCollection<PlaybackOption>();
            foreach (KeyValuePair<int, Enum> entry in PlaybackTable)
            {
                playbackOptions.Add(new PlaybackOption { Id = entry.Key, Option = PlaybackTable.TextOf(entry.Key) });
            }
            selectedPlybackOption = playbackOptions[0];
        }

        #region Properties

        /// <summary>
        /// The macro played.
        /// </summary>
        public Macro SelectedMacro
        {
            get { return selectedMacro; }
            set { SetProperty(ref selectedMacro, value); }
        }

        /// <summary>
        /// A macro just recorded for this button; setting it tells the panel to assign it.
        /// </summary>
        public Macro NewMacro
        {
            get { return newMacro; }
            set { SetProperty(ref newMacro, value); }
        }

        /// <summary>
        /// The macros that can be chosen.
        /// </summary>
        public List<Macro> AvailableMacros
        {
            get { return availableMacros; }
            set { SetProperty(ref availableMacros, value); }
        }

        /// <summary>
        /// The playback options offered.
        /// </summary>
        public ObservableCollection<PlaybackOption> PlaybackOptions
        {
            get { return playbackOptions; }
            set { SetProperty(ref playbackOptions, value); }
        }

        /// <summary>
        /// The chosen playback option.
        /// </summary>
        public PlaybackOption SelectedPlybackOption
        {
            get { return selectedPlybackOption; }
            set { SetProperty(ref selectedPlybackOption, value); }
        }

        /// <summary>
        /// How many times the macro is played with the repeat-count option.
        /// </summary>
        public int RepeatCount
        {
            get { return repeatCount; }
            set { SetProperty(ref repeatCount, value); }
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is MacrosConfigrationModel model
                && model.SelectedMacro?.Guid == SelectedMacro?.Guid
                && model.SelectedPlybackOption?.Id == SelectedPlybackOption?.Id
                && model.RepeatCount == RepeatCount;
        }

        /// <summary>
        /// Renames the listed playback options in the current language; options added by the panel keep their text.
        /// </summary>
        public void UpdateTranslations()
        {
            foreach (PlaybackOption option in playbackOptions)
            {
                option.Option = PlaybackTable.TextOf(option.Id) ?? option.Option;
            }
            OnPropertyChanged(nameof(PlaybackOptions));
        }

        #endregion
    }
}
