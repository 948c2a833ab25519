#pragma warning disable 1591

namespace Ixtelin.JamieChroma.UI {
    
    
    /// <summary>
    /// MainControl
    /// </summary>
    public partial class MainControl : System.Windows.Controls.UserControl, Ixtelin.Synapse3.Common.CommonNavigationalPropertiesInterface, Ixtelin.Synapse3.Common.IMacro {
        
        /// <summary>
        /// Handles every property change of the mouse-function model but acts only on
        /// SelectedFunction. It marks the page as edited and hides the invalid-function message. It
        /// then builds a temporary Mouse mapping from the selection only so IsValid can be run on
        /// it; this method does not store that mapping anywhere.
        /// </summary>
        private void MouseModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedFunction")
            {
                this.EnableCancelSaveButton();
                // The message is hidden before the check so that every new selection starts clear,
                // and only a failed IsValid below shows it again. Without this step, a message
                // raised for an earlier choice would stay on screen after a valid one.
                this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Collapsed;
                // The mapping is created fresh on each change, so nothing from the previous
                // selection takes part in the check.
                Contract.MappingsLib.Mapping obmmapping = new Contract.MappingsLib.Mapping() { MappingGroup = Contract.MappingsLib.MappingGroup.Mouse };
                // The turbo flag is copied into the mapping before the check, so it is part of
                // what IsValid sees. This assumes TurboModeControl's DataContext is a
                // TurboModeModel. With any other type the as-cast gives null, and reading
                // IsEnabled then throws.
                obmmapping.MouseGroup.TurboMode.IsTurbo = (this.TurboModeControl.DataContext as Ixtelin.Synapse3.Model.TurboModeModel).IsEnabled;
                // Function ids map to MouseAssignment by fixed number: 0 None, 1 LeftClick, 2
                // MiddleClick, 3 RightClick, 4 Back, 5 Forward, 6 DoubleClick, 7 MouseWheel_Left,
                // 8 MouseWheel_Up, 9 MouseWheel_Down. These numbers must stay in step with the Ids
                // the mouse-function model gives its entries. Any other id leaves MouseAssignment
                // as the new Mapping set it.
                if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MouseFunctionModel).SelectedFunction.Id == 0)
                {
                    obmmapping.MouseGroup.MouseAssignment = Contract.MappingsLib.MouseAssignment.None;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MouseFunctionModel).SelectedFunction.Id == 1)
                {
                    obmmapping.MouseGroup.MouseAssignment = Contract.MappingsLib.MouseAssignment.LeftClick;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MouseFunctionModel).SelectedFunction.Id == 2)
                {
                    obmmapping.MouseGroup.MouseAssignment = Contract.MappingsLib.MouseAssignment.MiddleClick;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MouseFunctionModel).SelectedFunction.Id == 3)
                {
                    obmmapping.MouseGroup.MouseAssignment = Contract.MappingsLib.MouseAssignment.RightClick;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MouseFunctionModel).SelectedFunction.Id == 4)
                {
                    obmmapping.MouseGroup.MouseAssignment = Contract.MappingsLib.MouseAssignment.Back;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MouseFunctionModel).SelectedFunction.Id == 5)
                {
                    obmmapping.MouseGroup.MouseAssignment = Contract.MappingsLib.MouseAssignment.Forward;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MouseFunctionModel).SelectedFunction.Id == 6)
                {
                    obmmapping.MouseGroup.MouseAssignment = Contract.MappingsLib.MouseAssignment.DoubleClick;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MouseFunctionModel).SelectedFunction.Id == 7)
                {
                    obmmapping.MouseGroup.MouseAssignment = Contract.MappingsLib.MouseAssignment.MouseWheel_Left;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MouseFunctionModel).SelectedFunction.Id == 8)
                {
                    obmmapping.MouseGroup.MouseAssignment = Contract.MappingsLib.MouseAssignment.MouseWheel_Up;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MouseFunctionModel).SelectedFunction.Id == 9)
                {
                    obmmapping.MouseGroup.MouseAssignment = Contract.MappingsLib.MouseAssignment.MouseWheel_Down;
                }
                // Only a failed check changes the message; a valid mapping keeps the collapsed
                // state set above.
                if (!Ixtelin.Synapse3.Common.UtilityFunctions.IsValid(obmmapping))
                {
                    this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Reacts only to SelectedLightingAssignment. It marks the page as edited and checks a
        /// LightingEffect mapping built from the Key of the selected assignment. This handler only
        /// ever shows the message and does not collapse it first.
        /// </summary>
        private void LightingBrightnessModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedLightingAssignment")
            {
                this.EnableCancelSaveButton();
                // LightingGroup = { ... } without new is a nested object initializer. It sets
                // LightingAssignment on the LightingGroup instance the Mapping already holds
                // instead of creating one, so Mapping must create that group when it is
                // constructed.
                if (!Ixtelin.Synapse3.Common.UtilityFunctions.IsValid(new Contract.MappingsLib.Mapping() { MappingGroup = Contract.MappingsLib.MappingGroup.LightingEffect, LightingGroup = { LightingAssignment = (this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.LightingBrightnessModel).SelectedLightingAssignment.Key } }))
                {
                    this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Reacts only to SelectedLightpac. The mapping it checks uses the selected lightpack
        /// object itself as its LightpacGroup.
        /// </summary>
        private void SwitchLightingModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedLightpac")
            {
                this.EnableCancelSaveButton();
                if (!Ixtelin.Synapse3.Common.UtilityFunctions.IsValid(new Contract.MappingsLib.Mapping() { MappingGroup = Contract.MappingsLib.MappingGroup.SwitchLightpac, LightpacGroup = (this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.SwitchLightingModel).SelectedLightpac }))
                {
                    this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Unlike the other handlers, this one translates the playback option on every property
        /// change. Only SelectedMacro, SelectedPlybackOption and RepeatCount mark the page as
        /// edited and run validation. The translation has to come first, because the mapping it
        /// fills is what the validation below checks.
        /// </summary>
        private void MacrosConfigurationModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Contract.MappingsLib.Mapping macromapping = new Contract.MappingsLib.Mapping() { MappingGroup = Contract.MappingsLib.MappingGroup.Macros };
            // With no model set, the event is ignored entirely. The as-casts below still assume
            // that a set model is a MacrosConfigrationModel.
            if(null != GetSetObjIBaseModel)
            {
                // The option is matched by its display text against the localized names, and both
                // sides go through ToUpper first. Option must therefore hold the text in the
                // current UI language. For example, an Option of "toggle" matches a localized name
                // "Toggle". ToUpper uses the current culture. An option that matches none of the
                // four leaves MacroPlaybackOption as the new Mapping set it.
                if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MacrosConfigrationModel).SelectedPlybackOption.Option.ToUpper() == Ixtelin.Synapse3.Common.UtilityFunctions.GetLocalizedValue(Ixtelin.Synapse3.Common.PlayBackOptionsEnum.Hold).ToUpper())
                {
                    macromapping.MacroGroup.MacroPlaybackOption = Contract.MappingsLib.MacroPlaybackOption.Hold;
                }
                // These are separate ifs, not an else-if chain, so if two localized names ever
                // compared equal, the later match would win.
                if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MacrosConfigrationModel).SelectedPlybackOption.Option.ToUpper() == Ixtelin.Synapse3.Common.UtilityFunctions.GetLocalizedValue(Ixtelin.Synapse3.Common.PlayBackOptionsEnum.Toggle).ToUpper())
                {
                    macromapping.MacroGroup.MacroPlaybackOption = Contract.MappingsLib.MacroPlaybackOption.Toggle;
                }
                if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MacrosConfigrationModel).SelectedPlybackOption.Option.ToUpper() == Ixtelin.Synapse3.Common.UtilityFunctions.GetLocalizedValue(Ixtelin.Synapse3.Common.PlayBackOptionsEnum.RepeatSequence).ToUpper())
                {
                    macromapping.MacroGroup.MacroPlaybackOption = Contract.MappingsLib.MacroPlaybackOption.RepeatSequence;
                }
                if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MacrosConfigrationModel).SelectedPlybackOption.Option.ToUpper() == Ixtelin.Synapse3.Common.UtilityFunctions.GetLocalizedValue(Ixtelin.Synapse3.Common.PlayBackOptionsEnum.RepeatWhilePressed).ToUpper())
                {
                    macromapping.MacroGroup.MacroPlaybackOption = Contract.MappingsLib.MacroPlaybackOption.RepeatWhilePressed;
                }
                if (e.PropertyName == "SelectedMacro")
                {
                    this.EnableCancelSaveButton();
                    this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Collapsed;
                    // A new MacroClient fetches the macro again on each change, so the check sees
                    // the stored macro. A null result is treated as invalid, the same as a macro
                    // that fails IsValid.
                    Contract.MacroLib.Macro currentMacro = new Ixtelin.Synapse3.Common.MacroClient().Get((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MacrosConfigrationModel).SelectedMacro.Guid);
                    // Both the macro and the mapping, which carries the playback option, must
                    // pass; if either fails, the message is shown.
                    if (currentMacro == null || !Ixtelin.Synapse3.Common.UtilityFunctions.IsValid(currentMacro) || !Ixtelin.Synapse3.Common.UtilityFunctions.IsValid(macromapping))
                    {
                        this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                // A playback or repeat-count change reruns the whole check, because the mapping
                // being validated carries the playback option and the macro is looked up again.
                if ((e.PropertyName == "SelectedMacro") || (e.PropertyName == "SelectedPlybackOption") || (e.PropertyName == "RepeatCount"))
                {
                    this.EnableCancelSaveButton();
                    this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Collapsed;
                    Contract.MacroLib.Macro currentMacro = new Ixtelin.Synapse3.Common.MacroClient().Get((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MacrosConfigrationModel).SelectedMacro.Guid);
                    if (currentMacro == null || !Ixtelin.Synapse3.Common.UtilityFunctions.IsValid(currentMacro) || !Ixtelin.Synapse3.Common.UtilityFunctions.IsValid(macromapping))
                    {
                        this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }    
        }
        /// <summary>
        /// Switch-profile changes are never validated here. Whatever property changed, the
        /// invalid-function message ends up hidden.
        /// </summary>
        private void SwitchProfileModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Choosing a profile or toggling lightpack switching always counts as an edit.
            if (e.PropertyName == "SelectedProfile" || e.PropertyName == "SwitchLightpacsProfile")
            {
                this.EnableCancelSaveButton();
            }
            else if (e.PropertyName == "SelectedLightPac")
            {
                if (!((Ixtelin.Synapse3.Model.SwitchProfileModel)(sender)).IsCallBackFromEdit)
                //we are handling IsCallBackFromEdit since it was showing the save and cancel buttons in disabled state even after, loading the profile with existing profiles, lightpac assignment
                {
                    this.EnableCancelSaveButton();
                }
               
            }
            else if (e.PropertyName == "SelectedProfileAction")
            {
           
                // The action is compared as an int, so this relies on NotSet having the value -1.
                // Setting the action back to NotSet is the only case in this file that disables
                // save and cancel again.
                if ((int)((Ixtelin.Synapse3.Model.SwitchProfileModel)(sender)).SelectedProfileAction != -1)//it should not be set to NotSet
                {
                    this.EnableCancelSaveButton();
                }
                else
                {
                    this.DisableCancelSaveButton();
                }
            }
            
            // This runs for every property name, including ones that none of the branches above
            // handle.
            this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Collapsed;
        }
        /// <summary>
        /// The dial function is never passed to IsValid. The message is shown for every selection
        /// and hidden again only for Id 0, so every function other than Id 0 is reported as
        /// invalid.
        /// </summary>
        private void DialMultiFunctionModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedFunction")
            {
                this.EnableCancelSaveButton();
                this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Visible;
                if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.DialMultiFunctionModel).SelectedFunction.Id == 0)
                {
                    this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Same pattern as the mouse handler, using a Multimedia mapping. Ids map by fixed number:
        /// 0 ChangeDpi, 1 VolumeUp, 2 VolumeDown, 3 Mute, 4 MediaPlayPause, 5 MediaNextTrack, 6
        /// MediaPrevTrack, 7 MediaStop, 8 MediaLaunchEmail, 9 MediaLaunchMedia. Here Id 0 is a real
        /// assignment rather than None. Any other id leaves MultimediaAssignment as the new Mapping
        /// set it.
        /// </summary>
        private void MultimediaModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedFunction")
            {
                this.EnableCancelSaveButton();
                this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Collapsed;
                Contract.MappingsLib.Mapping obmmapping = new Contract.MappingsLib.Mapping() { MappingGroup = Contract.MappingsLib.MappingGroup.Multimedia };
                if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MultimediaModel).SelectedFunction.Id == 0)
                {
                    obmmapping.MultimediaGroup.MultimediaAssignment = Contract.MappingsLib.MultimediaAssignment.ChangeDpi;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MultimediaModel).SelectedFunction.Id == 1)
                {
                    obmmapping.MultimediaGroup.MultimediaAssignment = Contract.MappingsLib.MultimediaAssignment.VolumeUp;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MultimediaModel).SelectedFunction.Id == 2)
                {
                    obmmapping.MultimediaGroup.MultimediaAssignment = Contract.MappingsLib.MultimediaAssignment.VolumeDown;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MultimediaModel).SelectedFunction.Id == 3)
                {
                    obmmapping.MultimediaGroup.MultimediaAssignment = Contract.MappingsLib.MultimediaAssignment.Mute;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MultimediaModel).SelectedFunction.Id == 4)
                {
                    obmmapping.MultimediaGroup.MultimediaAssignment = Contract.MappingsLib.MultimediaAssignment.MediaPlayPause;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MultimediaModel).SelectedFunction.Id == 5)
                {
                    obmmapping.MultimediaGroup.MultimediaAssignment = Contract.MappingsLib.MultimediaAssignment.MediaNextTrack;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MultimediaModel).SelectedFunction.Id == 6)
                {
                    obmmapping.MultimediaGroup.MultimediaAssignment = Contract.MappingsLib.MultimediaAssignment.MediaPrevTrack;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MultimediaModel).SelectedFunction.Id == 7)
                {
                    obmmapping.MultimediaGroup.MultimediaAssignment = Contract.MappingsLib.MultimediaAssignment.MediaStop;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MultimediaModel).SelectedFunction.Id == 8)
                {
                    obmmapping.MultimediaGroup.MultimediaAssignment = Contract.MappingsLib.MultimediaAssignment.MediaLaunchEmail;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.MultimediaModel).SelectedFunction.Id == 9)
                {
                    obmmapping.MultimediaGroup.MultimediaAssignment = Contract.MappingsLib.MultimediaAssignment.MediaLaunchMedia;
                }
                if (!Ixtelin.Synapse3.Common.UtilityFunctions.IsValid(obmmapping))
                {
                    this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Only turns the two buttons on. The handlers above call it before their check, so an
        /// invalid choice still leaves save and cancel enabled, with the message shown beside them.
        /// </summary>
        private void EnableCancelSaveButton()
        {
            this.btnSave.IsEnabled = true;
            this.btnButtonAssignmentCancel.IsEnabled = true;
        }
        /// <summary>
        /// Same pattern as the mouse handler, using a Win8Charms mapping built from SelectedCharm.
        /// Id 0 maps to None, and each other listed id maps to one charm. An id with no case, such
        /// as one above 13, leaves the assignment as the new Mapping set it.
        /// </summary>
        private void Window8CharmsModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedCharm")
            {
                this.EnableCancelSaveButton();
                this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Collapsed;
                Contract.MappingsLib.Mapping obmmapping = new Contract.MappingsLib.Mapping() { MappingGroup = Contract.MappingsLib.MappingGroup.Win8Charms };
                if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 0)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.None;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 1)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.Search;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 2)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.Share;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 3)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.Start;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 4)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.Devices;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 5)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.Settings;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 6)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.ChangeView;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 7)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.HoldStart;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 8)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.Windows8Notification;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 9)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.SwitchDesktop;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 10)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.ShowDesktop;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 12)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.ActionCenter;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.Windows8CharmsModel).SelectedCharm.Id == 13)
                {
                    obmmapping.Windows8CharmsGroup.Windows8CharmsAssignment = Contract.MappingsLib.Windows8CharmsAssignment.TaskView;
                }
                if (!Ixtelin.Synapse3.Common.UtilityFunctions.IsValid(obmmapping))
                {
                    this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Same pattern again, using a WindowsShortcut mapping. The checks are not in numeric
        /// order: 1 and 2 come first, then 25 down to 19, then 3 to 18. Because the ids are
        /// distinct, the order does not change the result. There is no case for 0 or for ids above
        /// 25, and those leave the assignment as the new Mapping set it.
        /// </summary>
        private void WindowShortcutsModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedShortcut")
            {
                this.EnableCancelSaveButton();
                this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Collapsed;
                Contract.MappingsLib.Mapping obmmapping = new Contract.MappingsLib.Mapping() { MappingGroup = Contract.MappingsLib.MappingGroup.WindowsShortcut };
                if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 1)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.CloseWindow;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 2)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.TaskManager;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 25)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.ZoomIn;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 24)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.ZoomOut;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 23)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.MoreScreenOptions;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 22)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.NumScreenOptions;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 21)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.MoreColOptions;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 20)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.NumColOptions;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 19)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.EaseOfAccessCenter;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 3)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.Cmd;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 4)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.CortanaSearch;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 5)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.PrintScreen;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 6)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.ScreenshotToFile;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 7)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.ShowAllWindows;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 8)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.TaskView;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 9)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.SwitchWindow;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 10)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.Cut;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 11)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.Copy;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 12)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.Paste;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 13)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.SelectAll;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 14)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.Undo;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 15)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.LockComputer;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 16)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.FileExplorer;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 17)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.RunDialog;
                }
                else if ((this.GetSetObjIBaseModel as Ixtelin.Synapse3.Model.WindowsShortcutsModel).SelectedShortcut.Id == 18)
                {
                    obmmapping.WindowsShortcutGroup.WindowsShortcutAssignment = Contract.MappingsLib.WindowsShortcutAssignment.SystemSettings;
                }

                if (!Ixtelin.Synapse3.Common.UtilityFunctions.IsValid(obmmapping))
                {
                    this.InvalidOBMFunctionMsg.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Parameterless entry point that forwards to the overload with false. Because the call is
        /// awaited, any exception from the overload reaches this method's caller through the
        /// returned task.
        /// </summary>
        public async System.Threading.Tasks.Task SaveNewAssignments()
        {
            await SaveNewAssignments(false);
        }
    }
}

#pragma warning restore 1591
