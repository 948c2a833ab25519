// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the brightness assignment and its list of brightness functions.
using System;
using System.Collections.Generic;
using Contract.MappingsLib;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// One brightness function the button can perform.
    /// </summary>
    [Serializable]
    public class LightingBrightnessFunction
    {
        /// <summary>
        /// The shown name of the function: the name of its lighting assignment.
        /// </summary>
        public string Function { get; set; }

        /// <summary>
        /// The lighting assignment the function sends.
        /// </summary>
        public LightingAssignment Key { get; set; }
    }

    /// <summary>
    /// The button changes the lighting brightness.
    /// </summary>
    [Serializable]
    public class LightingBrightnessModel : ObservableObjectModel, IBaseModel
    {
        private IEnumerable<LightingBrightnessFunction> allLightingAssignments;
        private LightingBrightnessFunction selectedLightingAssignment;

        /// <summary>
        /// Lists one function per lighting assignment; none is selected.
        /// </summary>
        public LightingBrightnessModel()
        {
            List<LightingBrightnessFunction> functions = new List<LightingBrightnessFunction>();
            foreach (LightingAssignment assignment in Enum.GetValues(typeof(LightingAssignment)))
            {
                functions.Add(new LightingBrightnessFunction { Function = assignment.ToString(), Key = assignment });
            }
            allLightingAssignments = functions;
        }

        /// <summary>
        /// The brightness functions offered.
        /// </summary>
        public IEnumerable<LightingBrightnessFunction> AllLightingAssignments
        {
            get { return allLightingAssignments; }
            set { SetProperty(ref allLightingAssignments, value); }
        }

        /// <summary>
        /// The chosen brightness function.
        /// </summary>
        public LightingBrightnessFunction SelectedLightingAssignment
        {
            get { return selectedLightingAssignment; }
            set { SetProperty(ref selectedLightingAssignment, value); }
        }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is LightingBrightnessModel model
                && Equals(model.SelectedLightingAssignment?.Key, SelectedLightingAssignment?.Key);
        }

        /// <summary>
        /// Function names are the lighting assignments' own names and are not translated.
        /// </summary>
        public void UpdateTranslations()
        {
        }
    }
}
