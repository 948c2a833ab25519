// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the multimedia assignment and its list of media functions.
using System;
using System.Collections.Generic;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The button sends a multimedia key.
    /// </summary>
    [Serializable]
    public class MultimediaModel : ObservableObjectModel, IBaseModel
    {
        /// <summary>
        /// The media functions by Id: track and playback keys, then the volume keys (the ones a saved
        /// mapping shows again under the same name).
        /// </summary>
        private static readonly LocalizedTable FunctionTable = new LocalizedTable
        {
            { 0, MultimediaAssignmentType.PreviousTrack },
            { 1, MultimediaAssignmentType.NextTrack },
            { 2, MultimediaAssignmentType.StartStop },
            { 3, MultimediaAssignmentType.StopTrack },
            { 4, MultimediaAssignmentType.Mute },
            { 5, MultimediaAssignmentType.VolumeDecrease },
            { 6, MultimediaAssignmentType.VolumeIncrease }
        };

        private List<MultimediaFunction> multimediaFunctions;
        private MultimediaFunction selectedFunction;

        /// <summary>
        /// Fills the function list and selects its first entry.
        /// </summary>
        public MultimediaModel()
        {
            multimediaFunctions = new List<MultimediaFunction>();
            foreach (KeyValuePair<int, Enum> entry in FunctionTable)
            {
                multimediaFunctions.Add(new MultimediaFunction { Id = entry.Key, Function = FunctionTable.TextOf(entry.Key) });
            }
            selectedFunction = multimediaFunctions[0];
        }

        /// <summary>
        /// The media functions offered.
        /// </summary>
        public List<MultimediaFunction> MultimediaFunctions
        {
            get { return multimediaFunctions; }
            set { SetProperty(ref multimediaFunctions, value); }
        }

        /// <summary>
        /// The chosen media function.
        /// </summary>
        public MultimediaFunction SelectedFunction
        {
            get { return selectedFunction; }
            set { SetProperty(ref selectedFunction, value); }
        }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is MultimediaModel model && model.SelectedFunction?.Id == SelectedFunction?.Id;
        }

        /// <summary>
        /// Renames every listed function in the current language.
        /// </summary>
        public void UpdateTranslations()
        {
            foreach (MultimediaFunction function in multimediaFunctions)
            {
                function.Function = FunctionTable.TextOf(function.Id) ?? function.Function;
            }
            OnPropertyChanged(nameof(MultimediaFunctions));
        }
    }
}
