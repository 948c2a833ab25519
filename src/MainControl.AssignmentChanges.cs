/*
 * Decides whether the assignment model being edited in the control differs from what a button
 * currently stores, and refreshes the customize view's assignment binding.
 * ValidateChangeInAssignment branches on the exact runtime type of getSetObjIBaseModel and
 * compares the button's Assignment or AssignmentValue strings with the matching field of that
 * model. UpdateAssignmentBinding passes the refresh request on to
 * m_jamieChromaCustomizeViewControl.
 */
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;
using System;
using System.Windows.Controls;

namespace Ixtelin.JamieChroma.UI
{
    public partial class MainControl : UserControl, CommonNavigationalPropertiesInterface, IMacro
    {
        /// <summary>
        /// Returns true when the pending model would change the button's assignment. Returns false
        /// when either the button or the model is null, when the values compared match, or when the
        /// model's type matches none of the branches. Types are compared with GetType() equality,
        /// so a subclass of a listed model falls through every branch and yields false.
        /// </summary>
        private bool ValidateChangeInAssignment(ButtonModel objButton)
        {
            bool result = false;
            if (objButton != null && getSetObjIBaseModel != null)
            {
                if (getSetObjIBaseModel.GetType() == typeof(DefaultModel))
                {
                    // The Assignment check compares against the model's full type name. The two
                    // checks are independent, so a differing type name or a differing DefaultKey
                    // is enough on its own to report a change.
                    if (objButton.Assignment != getSetObjIBaseModel.GetType().ToString())
                    {
                        result = true;
                    }
                    if (objButton.AssignmentValue != (getSetObjIBaseModel as DefaultModel).DefaultKey)
                    {
                        result = true;
                    }
                }
                else if (getSetObjIBaseModel.GetType() == typeof(MouseFunctionModel)) { result = true; }
                else if (getSetObjIBaseModel.GetType() == typeof(KeyboardFunctionModel)) { result = true; }
                else if (getSetObjIBaseModel.GetType() == typeof(InterdeviceModel))
                {
                    // With no selected profile this branch reports no change. Otherwise it reports
                    // a change only when the profile's Name differs from the stored value.
                    if ((getSetObjIBaseModel as InterdeviceModel).SelectedProfile != null && objButton.AssignmentValue != (getSetObjIBaseModel as InterdeviceModel).SelectedProfile.Name)
                    {
                        result = true;
                    }
                }
                else if (getSetObjIBaseModel.GetType() == typeof(SensitivityModel))
                {
                    if (objButton.Assignment != getSetObjIBaseModel.GetType().ToString())
                    {
                        result = true;
                    }
                    // Sensitivity follows the same two-check pattern as the default model,
                    // comparing SelectedType.Type as the value.
                    if (objButton.AssignmentValue != (getSetObjIBaseModel as SensitivityModel).SelectedType.Type)
                    {
                        result = true;
                    }
                }
                else if (getSetObjIBaseModel.GetType() == typeof(SwitchProfileModel))
                {
                    // The stored value is compared with the localized text of the selected action.
                    // A button holding the unlocalized action therefore reports a change.
                    if (objButton.AssignmentValue != UtilityFunctions.GetLocalizedValue((getSetObjIBaseModel as SwitchProfileModel).SelectedProfileAction))
                    {
                        result = true;
                    }
                }
                else if (getSetObjIBaseModel.GetType() == typeof(MacrosConfigrationModel))
                {
                    // Any selected macro counts as a change, even the one the button already
                    // holds, because the macro is not compared with AssignmentValue.
                    if ((getSetObjIBaseModel as MacrosConfigrationModel).SelectedMacro != null)
                    {
                        result = true;
                    }
                }
                else if (getSetObjIBaseModel.GetType() == typeof(SwitchLightingModel))
                {
                    if ((getSetObjIBaseModel as SwitchLightingModel).SelectedLightpac != null && objButton.AssignmentValue != (getSetObjIBaseModel as SwitchLightingModel).SelectedLightpac.Name)
                    {
                        result = true;
                    }
                }
                else if (getSetObjIBaseModel.GetType() == typeof(LightingBrightnessModel))
                {
                    if ((getSetObjIBaseModel as LightingBrightnessModel).SelectedLightingAssignment != null && objButton.AssignmentValue != (getSetObjIBaseModel as LightingBrightnessModel).SelectedLightingAssignment.Function)
                    {
                        result = true;
                    }
                }
                else if (getSetObjIBaseModel.GetType() == typeof(LaunchProgramsModel))
                {
                    // A change is reported only when the stored value equals neither ProgramPath
                    // nor SiteAddress. For example, a button holding the current SiteAddress gives
                    // false even if ProgramPath differs.
                    if (objButton.AssignmentValue != (getSetObjIBaseModel as LaunchProgramsModel).ProgramPath && objButton.AssignmentValue != (getSetObjIBaseModel as LaunchProgramsModel).SiteAddress)
                    {
                        result = true;
                    }
                }
                else if (getSetObjIBaseModel.GetType() == typeof(MultimediaModel))
                {
                    // Multimedia, dial, charm and shortcut assignments each compare one name or
                    // function string from the current selection with the stored value.
                    if (objButton.AssignmentValue != (getSetObjIBaseModel as MultimediaModel).SelectedFunction.Function)
                    {
                        result = true;
                    }
                }
                else if (getSetObjIBaseModel.GetType() == typeof(DialMultiFunctionModel))
                {
                    if (objButton.AssignmentValue != (getSetObjIBaseModel as DialMultiFunctionModel).SelectedFunction.Function)
                    {
                        result = true;
                    }
                }
                else if (getSetObjIBaseModel.GetType() == typeof(Windows8CharmsModel))
                {
                    if (objButton.AssignmentValue != (getSetObjIBaseModel as Windows8CharmsModel).SelectedCharm.Name)
                    {
                        result = true;
                    }
                }
                else if (getSetObjIBaseModel.GetType() == typeof(WindowsShortcutsModel))
                {
                    if (objButton.AssignmentValue != (getSetObjIBaseModel as WindowsShortcutsModel).SelectedShortcut.Shourtcut)
                    {
                        result = true;
                    }
                }
                else if (getSetObjIBaseModel.GetType() == typeof(DisableModel)) { result = true; }
                else if (getSetObjIBaseModel.GetType() == typeof(TextFunctionModel)) { result = true; }
                else if (getSetObjIBaseModel.GetType() == typeof(HypershiftModel))
                {
                    // Hypershift, like the mouse, keyboard, disable and text function models,
                    // always reports a change without looking at what the button stores.
                    result = true;
                }
            }
            // Stays false unless one of the branches above set it.
            return result;
        }

        /// <summary>
        /// Asks the customize view to rebuild its assignment binding. Any exception thrown by the
        /// refresh is caught and discarded, so the caller continues whether or not the refresh
        /// succeeded.
        /// </summary>
        private void UpdateAssignmentBinding(ButtonModel objButtonModel)
        {
            try
            {
                m_jamieChromaCustomizeViewControl.AssignmentBinding();
            }
            catch (Exception)
            {
            }
        }
    }
}
