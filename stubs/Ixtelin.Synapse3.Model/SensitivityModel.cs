// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the sensitivity assignment, its types and its stage values.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// One kind of sensitivity change the button can make.
    /// </summary>
    [Serializable]
    public class SensitivityType
    {
        /// <summary>
        /// The shown (localized) name of the kind.
        /// </summary>
        public string Type { get; set; }
    }

    /// <summary>
    /// A sensitivity stage: the X and Y values and whether they are set apart.
    /// </summary>
    [Serializable]
    public class SensitivityStage : ObservableObjectModel
    {
        private bool isXYSensitivityEnabled;
        private int xValue;
        private int yValue;

        /// <summary>
        /// Whether X and Y are set separately.
        /// </summary>
        public bool IsXYSensitivityEnabled
        {
            get { return isXYSensitivityEnabled; }
            set { SetProperty(ref isXYSensitivityEnabled, value); }
        }

        /// <summary>
        /// Horizontal sensitivity.
        /// </summary>
        public int XValue
        {
            get { return xValue; }
            set { SetProperty(ref xValue, value); }
        }

        /// <summary>
        /// Vertical sensitivity.
        /// </summary>
        public int YValue
        {
            get { return yValue; }
            set { SetProperty(ref yValue, value); }
        }
    }

    /// <summary>
    /// The button changes the mouse sensitivity.
    /// </summary>
    [Serializable]
    public class SensitivityModel : ObservableObjectModel, IBaseModel
    {
        /// <summary>
        /// The kinds offered, in order: those the panel's save has a case for.
        /// </summary>
        private static readonly SensitivityAssignmentType[] TypeTable =
        {
            SensitivityAssignmentType.IncreaseSensitivity,
            SensitivityAssignmentType.DecreaseSensitivity,
            SensitivityAssignmentType.NextSensitivityLevel,
            SensitivityAssignmentType.PreviousSensitivityLevel,
            SensitivityAssignmentType.ChecklistSensitivityLevel,
            SensitivityAssignmentType.ChecklistSensitivityLevelReverse
        };

        private SensitivityType selectedType;
        private List<SensitivityType> sensitivityTypes;
        private SensitivityStage stage;
        private ObservableCollection<SensitivityStage> sensitivityStages;

        /// <summary>
        /// Fills the list of kinds (increase, decrease, then the stage steps) and selects its first
        /// entry. A model for another device (<paramref name="isInterDevice"/>) offers the same kinds.
        /// </summary>
        public SensitivityModel(bool isInterDevice)
        {
            sensitivityTypes = BuildTypes();
            selectedType = sensitivityTypes[0];
            stage = new SensitivityStage();
            sensitivityStages = new ObservableCollection<SensitivityStage> { stage };
        }

        /// <summary>
        /// The chosen kind.
        /// </summary>
        public SensitivityType SelectedType
        {
            get { return selectedType; }
            set { SetProperty(ref selectedType, value); }
        }

        /// <summary>
        /// The kinds offered.
        /// </summary>
        public List<SensitivityType> SensitivityTypes
        {
            get { return sensitivityTypes; }
            set { SetProperty(ref sensitivityTypes, value); }
        }

        /// <summary>
        /// The stage being edited.
        /// </summary>
        public SensitivityStage Stage
        {
            get { return stage; }
            set { SetProperty(ref stage, value); }
        }

        /// <summary>
        /// The stages of the sensitivity.
        /// </summary>
        public ObservableCollection<SensitivityStage> SensitivityStages
        {
            get { return sensitivityStages; }
            set { SetProperty(ref sensitivityStages, value); }
        }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is SensitivityModel model
                && model.SelectedType?.Type == SelectedType?.Type
                && model.Stage?.IsXYSensitivityEnabled == Stage?.IsXYSensitivityEnabled
                && model.Stage?.XValue == Stage?.XValue
                && model.Stage?.YValue == Stage?.YValue;
        }

        /// <summary>
        /// Rebuilds the list of kinds in the current language and keeps the chosen kind.
        /// </summary>
        public void UpdateTranslations()
        {
            int index = sensitivityTypes.IndexOf(selectedType);
            SensitivityTypes = BuildTypes();
            SelectedType = index >= 0 && index < sensitivityTypes.Count ? sensitivityTypes[index] : selectedType;
        }

        private List<SensitivityType> BuildTypes()
        {
            List<SensitivityType> types = new List<SensitivityType>();
            foreach (SensitivityAssignmentType type in TypeTable)
            {
                types.Add(new SensitivityType { Type = UtilityFunctions.GetLocalizedValue(type) });
            }
            return types;
        }
    }
}
