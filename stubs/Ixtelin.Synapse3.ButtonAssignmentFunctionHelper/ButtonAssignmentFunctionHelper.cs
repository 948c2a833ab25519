// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignmentFunctionHelper): change checks on assignment models and the module filter of the button functions.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;

namespace Ixtelin.Synapse3.ButtonAssignmentFunctionHelper
{
    /// <summary>
    /// Helpers the panel uses around the button-assignment editors.
    /// </summary>
    public static class ButtonAssignmentFunctionHelper
    {
        /// <summary>
        /// The functions that need a host module, by function key, with the module's code.
        /// </summary>
        private static readonly Dictionary<string, string> FunctionModules = new Dictionary<string, string>
        {
            { "MACRO", Constants.IXTELIN_MACRO_MODULE },
            { "SWITCH LIGHTING", Constants.IXTELIN_CHROMA_MODULE }
        };

        /// <summary>
        /// True when both models exist and <paramref name="current"/> holds other values than <paramref name="old"/>.
        /// </summary>
        public static bool IsButtonAssignmentValueChanged(IBaseModel current, IBaseModel old)
        {
            return current != null && old != null && !current.Compare(old);
        }

        /// <summary>
        /// True when <paramref name="m"/> is worth saving on button <paramref name="b"/>: its kind
        /// differs from the button's current assignment, or its shown value differs from the
        /// button's. Models whose values the button does not show (turbo, stages, targets) are
        /// always saved. False when either is missing.
        /// </summary>
        public static bool ValidateChangeInAssignment(ButtonModel b, IBaseModel m)
        {
            if (b == null || m == null)
            {
                return false;
            }
            string value = ShownValue(m);
            if (value == null || b.ButtonAssignmentModel == null || b.ButtonAssignmentModel.GetType() != m.GetType())
            {
                return true;
            }
            return !string.Equals((b.AssignmentValue ?? string.Empty).Trim(), value.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Removes, on every button, the functions whose host module is not installed: macros need
        /// the macro module, lightpac switching the lighting module.
        /// </summary>
        public static void HideFunctionBasedOnModulesInstalled(ObservableCollection<ButtonGroup> groups)
        {
            if (groups == null)
            {
                return;
            }
            Dictionary<string, bool> installed = new Dictionary<string, bool>();
            foreach (KeyValuePair<string, string> entry in FunctionModules)
            {
                installed[entry.Key] = IsModuleInstalled(entry.Value);
            }
            foreach (ButtonGroup group in groups)
            {
                foreach (ButtonModel button in group.ButtonList)
                {
                    for (int i = button.FunctionList.Count - 1; i >= 0; i--)
                    {
                        string functionKey = button.FunctionList[i].FunctionKey;
                        if (functionKey != null && installed.TryGetValue(functionKey, out bool isInstalled) && !isInstalled)
                        {
                            button.FunctionList.RemoveAt(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The text a saved assignment of this model shows on the button, or null when the button
        /// does not show all of the model's values.
        /// </summary>
        private static string ShownValue(IBaseModel m)
        {
            switch (m)
            {
                case DefaultModel model:
                    return model.DefaultKey ?? string.Empty;
                case TextFunctionModel model:
                    return model.TextValue ?? string.Empty;
                case MultimediaModel model:
                    return model.SelectedFunction?.Function;
                case Windows8CharmsModel model:
                    return model.SelectedCharm?.Name;
                case WindowsShortcutsModel model:
                    return model.SelectedShortcut?.Shourtcut;
                case SwitchLightingModel model:
                    return model.SelectedLightpac?.Name;
                case LightingBrightnessModel model:
                    return model.SelectedLightingAssignment?.Function;
                case DialMultiFunctionModel model:
                    return model.SelectedFunction?.Function;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Whether the host has the module <paramref name="moduleCode"/>: an installed module
        /// registers its name in the host's resources under its code.
        /// </summary>
        private static bool IsModuleInstalled(string moduleCode)
        {
            return HostResource.Find(moduleCode) != null;
        }
    }
}
