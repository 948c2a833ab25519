/*
 * Implements the macro and navigation contracts for the main control. Each contract method reads a
 * Mapping from MappingData under the key "Mapping". Some methods build default inter-device
 * objects for that mapping: a key map, a static background effect, and a combined group, with
 * empty GUIDs throughout. Others copy the mapping's inter-device selection onto the on/off
 * lighting panel and onto the lightpack view model of the first matrix device, then choose which
 * lighting panel to show. State is shared through the _IDLightingOnOffPanel field, the remembered
 * last index and GUID, and singleton models, including the Common flag NotifyModelOnButtonPressed.
 * Several of these steps are marshalled onto the UI thread.
 */
using Synapse3.Macros.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Ixtelin.Synapse3.Model;
using Ixtelin.Synapse3.ProfileControl;
using Contract.MappingsLib;
using Contract.Common;
using System.Timers;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.SensitivityPollingControl;
using Ixtelin.Synapse3.KeyboardPropertiesControl;
using Ixtelin.JamieT2V2ViewModel;
using Contract.LightingEffectsLib;
using Ixtelin.Synapse3.CombinedLightingEffects;
using Ixtelin.Synapse3.CommonViews;

namespace Ixtelin.JamieChroma.UI
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : UserControl, CommonNavigationalPropertiesInterface, IMacro
    {
        #region Member Variable
        List<string> _Produdct_IDList = new List<string>();
        public List<Device> _JamieT2V2OpticalIDList;
        
        private StackPanel bind;
        
        int _UniqueIndex = 0;
        /// <summary>
        /// -1 means no inter-device selection has been remembered yet. SetInterdeviceButtonMapping
        /// and AssingInterDeviceLightingEvents overwrite this together with the GUID below.
        /// </summary>
        int _InterDeviceLastSelectedLightingIndex = -1;
        string _InterDeviceLastSelectedLightingGuid = string.Empty;
        private LightingViewModel _IDLightingOnOffPanel;

        string _KeysEffectString = "Keys Effect";
        string _BackgroundEffectString = "Background Effects";
        /// <summary>
        /// These two names label the default inter-device objects built below. The keyboard string
        /// names key maps, key groups and lightpacks, and the background string names background
        /// effects and the group itself.
        /// </summary>
        string _InterdevicKeyEffectString = "Keyboard Effects";
        string _InterdevicBackgroundEffectString = "Background Effects";

        #endregion Member Variable

        #region Interdevice Lighting

        /// <summary>
        /// Get or Set InterDevice Lighting On/Off Panel
        /// </summary>
        public LightingViewModel IDLightingOnOffPanel
        {
            // SetInterdeviceButtonMapping, AssingInterDeviceLightingEvents, AssignActionsToEvents
            // and HandleInterDeviceLightingToggleOnOff use the stored panel, so it has to be
            // assigned before they are called.
            set
            {
                _IDLightingOnOffPanel = value;
            }
            get
            {
                return _IDLightingOnOffPanel;
            }
        }
        #endregion

        #region CommonNavigationPropertiesInterface

        /// <summary>
        /// CommonNavigationViewControl
        /// </summary>
        public MainControl CommonNavigationViewControl
        {
            // Returns the shared MainControl instance, which is not necessarily this object. The
            // IDLightingEffects lookups below go through that instance.
            get { return UI.MainControl.Instance; }
        }

        /// <summary>
        /// View Control Name
        /// </summary>
        public string ViewControlName
        {
            get { return "Common"; }
        }

        /// <summary>
        /// Is Opaque Settings enabled for the Application Device
        /// </summary>
        public bool IsSettingsOpaque
        {
            get { return true; }
        }

        /// <summary>
        /// Is Manual Profile Switch Required
        /// If ture then profile will not switch when mouse device is unpluged
        /// </summary>
        public bool IsManualProfileSwitchRequired
        {
            get { return false; }
        }
        #endregion /#region CommonNavigationPropertiesInterface

        /// <summary>
        /// Canvas view names that OnModelInterdeviceKeyMapUpdated redraws, in list order, when a
        /// button's mapping changes.
        /// </summary>
        private List<string> _BackView = new List<string>
        {
                "BTJamieChroma",
                "Em9",
        };

        #region /*----------------IMacro Methods Implementation----------------*/

        /// <summary>
        /// This method assign all the mapping to the button
        /// </summary>
        /// <param name="buttonList"></param>
        public void AssignMappingsToModel(IEnumerable<ButtonModel> buttonList, MappingData data)
        {
            // A button matches when its HID and PageID equal the string forms of the mapping's
            // HID_Id and HID_Page. For example, HID_Id 4 with HID_Page 7 matches a button whose
            // HID is "4" and PageID is "7". Every matching button receives the same Mapping
            // object, and buttons that do not match are left unchanged.
            data.TryGetValue("Mapping", out Mapping objMapping);

            // Assign the Mapping for the particular Button
            buttonList.Where(p => p.HID.Equals(Convert.ToString(objMapping.KeyInput.HID_Id))
                    && p.PageID.Equals(Convert.ToString(objMapping.KeyInput.HID_Page))).ToList().ForEach(o => o.Mapping = objMapping);
        }

        /// <summary>
        /// This method Creates Hardware mapping on the basics of Mapping, Model and DeviceId
        /// </summary>
        /// <param name="mappingData"></param>
        public void CreateHardwareMapping(MappingData mappingData)
        {
            mappingData.TryGetValue("Mapping", out Mapping objMapping);
        }

        /// <summary>
        /// This method Gets the key map for interdevice
        /// </summary>
        /// <param name="mappingData"></param>
        public object GetInterDeviceKeyMap(MappingData mappingData)
        {
            // Returns null when no mapping is stored. Otherwise it returns a one-element list
            // whose key map reuses the mapping's KeyInput, uses the empty GUID as its group, and
            // carries the keyboard effect name.
            mappingData.TryGetValue("Mapping", out Mapping objMapping);
            if (objMapping == null)
                return null;
            return new List<KeyMap>
            {
                new KeyMap
                {
                    KeyInput = objMapping.KeyInput,
                    GroupGuid = Guid.Empty.ToString(),
                    LightingEffectName = _InterdevicKeyEffectString
                }
            };
        }

        /// <summary>
        /// This method Gets the background lighting effect for interdevice
        /// </summary>
        /// <param name="mappingData"></param>
        public BBackgroundLightingEffect GetInterDeviceBackgroundEffect(MappingData mappingData)
        {
            mappingData.TryGetValue("Mapping", out Mapping objMapping);
            if (objMapping == null)
                return null;

            // The default background is one static, single-color effect at 100 percent brightness
            // with ARGB 255/0/255/255. GetMultipleLightingData builds the same effect values
            // inside its lightpack.
            BLightingEffect _LightingEffect = new BLightingEffect
            {
                LightingEffect = LightingEffect.Static,
                BrightnessPercentage = 100,
                Color = new BRgbColor { a = 255, r = 0, g = 255, b = 255 },
                LightingType = new BLightingTypeCombined(LightingTypeV2.SingleColor),
            };


            List<BLightingEffect> lightingEffects = new List<BLightingEffect>
            {
                _LightingEffect
            };

            return new BBackgroundLightingEffect
            {
                _Name = _InterdevicBackgroundEffectString,
                LightingEffects = lightingEffects
            };
        }

        /// <summary>
        /// Builds a single default InterdeviceGroups entry for the mapping's key. Its key-group
        /// layer holds one key map, and its lightpack layer holds one lightpack with the same
        /// static effect as GetInterDeviceBackgroundEffect. Every GUID field, including the
        /// group's, key group's, key map's and lightpack's, is the empty GUID, so all layers refer
        /// to one another. Returns null when no mapping is stored.
        /// </summary>
        public IList<InterdeviceGroups> GetMultipleLightingData(MappingData mappingData)
        {
            mappingData.TryGetValue("Mapping", out Mapping objMapping);
            InterdeviceGroups group = new InterdeviceGroups();
            if(objMapping == null)
                return null;
            var KeymapList = new List<KeyGroup> { new KeyGroup
                                              {
                                                  LightpackGuid = Guid.Empty.ToString(),
                                                  Keys = new ObservableList<KeyMap> { new KeyMap
                                                          {
                                                              KeyInput = objMapping.KeyInput,
                                                              GroupGuid = Guid.Empty.ToString(),
                                                              LightingEffectName = _InterdevicKeyEffectString,
                                                              LightingEffectGuid = Guid.Empty.ToString()
                                                              }
                                                          }
                                              }
                                            };
            var lightingTypeCombined = new BLightingTypeCombined(LightingTypeV2.SingleColor);
            var LightpackList = new List<TLightpackGrouping> {new TLightpackGrouping
                                                            {
                                                                Guid = Guid.Empty.ToString(),
                                                                Name = _InterdevicKeyEffectString,
                                                                IsSaved = false,
                                                                LightingEffects = new BBackgroundLightingEffect
                                                                {
                                                                    _Name = _InterdevicBackgroundEffectString,
                                                                    LightingEffects = new List<BLightingEffect>
                                                                    {
                                                                        new BLightingEffect
                                                                        {
                                                                            LightingEffect = LightingEffect.Static,
                                                                            BrightnessPercentage = 100,
                                                                            Color = new BRgbColor { a = 255, r = 0, g = 255, b = 255 },
                                                                            LightingType = lightingTypeCombined
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                      };

            // The key-group layer uses the keyboard name, application mode 0 and the same empty
            // lightpack GUID, and wraps KeymapList in an ObservableList.
            group.KeymapGroup = new KeyGroups
                                {
                                    _Name = _InterdevicKeyEffectString,
                                    LightpackGuid = Guid.Empty.ToString(),
                                    ApplicationModes = 0,
                                    KeyGrouping = new ObservableList<KeyGroup>(KeymapList)
                                };

            // The group itself takes the background name and an empty description. The lightpack
            // list is copied into a new List before it is assigned.
            group._Name = _InterdevicBackgroundEffectString;
            group.LightpackGuid = Guid.Empty.ToString();
            group._Description = "";
            group.Lightpacks = new List<TLightpackGrouping>(LightpackList);

            return new List<InterdeviceGroups> { group };
        }

        /// <summary>
        /// This method checks whether the InterDevice Effects configuration is available or not
        /// </summary>
        /// <param name="mappingData"></param>
        public bool VerifyInterDeviceEffectMap(MappingData mappingData)
        {
            // True only when the stored mapping carries an InterDeviceGroup. The group's content
            // is not examined.
            bool result = false;

            mappingData.TryGetValue("Mapping", out Mapping objMapping);

            if (objMapping.InterDeviceGroup != null)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// This method Assign the correct Effects to lightingEvents present in the Interdevice
        /// </summary>
        /// <param name="mappingData"></param>
        public void AssingInterDeviceLightingEvents(MappingData mappingData)
        {
            mappingData.TryGetValue("Mapping", out Mapping mapping);

            // All steps run through RunOnUI because they change view-model selections and read a
            // ComboBox.
            UIHelper.Instance.RunOnUI(() =>
            {
                // The group's LightpackGuid, as a string, is looked up in the on/off panel's
                // EffectList. When it is found, its index and GUID become the panel's selection,
                // the effect is switched on, and both values are remembered. For example, a GUID
                // at position 3 sets SelectedIndex 3 and remembers index 3. When the GUID is
                // absent, the panel and the remembered values stay as they were.
                if (_IDLightingOnOffPanel.EffectList.Count(p => p.Guid == mapping.InterDeviceGroup.LightpackGuid.ToString()) > 0)
                {
                    _IDLightingOnOffPanel.SelectedIndex = _IDLightingOnOffPanel.EffectList.IndexOf(_IDLightingOnOffPanel.EffectList.First(p => p.Guid == mapping.InterDeviceGroup.LightpackGuid.ToString()));

                    _IDLightingOnOffPanel.SelectedEffectGuid = _IDLightingOnOffPanel.EffectList[_IDLightingOnOffPanel.SelectedIndex].Guid;
                    _IDLightingOnOffPanel.IsEffectOn = true;

                    _InterDeviceLastSelectedLightingIndex = _IDLightingOnOffPanel.SelectedIndex;
                    _InterDeviceLastSelectedLightingGuid = _IDLightingOnOffPanel.SelectedEffectGuid;
                }

                // Same lookup for the key-map layer, using KeymapGroup.LightpackGuid against the
                // lightpack view model of the first matrix device. A match selects it and switches
                // it on, and the remembered index and GUID are not touched.
                if (JamieChromaModel.Instance.JamieChromaViewModel.JamieChromaMatrixDevicesList[0].lightpackViewModel.EffectList.Count(p => p.Guid == mapping.InterDeviceGroup.KeymapGroup.LightpackGuid.ToString()) > 0)
                {
                    JamieChromaModel.Instance.JamieChromaViewModel.JamieChromaMatrixDevicesList[0].lightpackViewModel.SelectedIndex = JamieChromaModel.Instance.JamieChromaViewModel.JamieChromaMatrixDevicesList[0].lightpackViewModel.EffectList.IndexOf(JamieChromaModel.Instance.JamieChromaViewModel.JamieChromaMatrixDevicesList[0].lightpackViewModel.EffectList.First(p => p.Guid == mapping.InterDeviceGroup.KeymapGroup.LightpackGuid.ToString()));
                    JamieChromaModel.Instance.JamieChromaViewModel.JamieChromaMatrixDevicesList[0].lightpackViewModel.IsEffectOn = true;
                }

                // When the group has lightpacks, the selected item of cmbLightingEffects decides
                // which panel shows. The inter-device panel shows when IsInterDeviceLightingPanel
                // is true, and the regular lighting panel shows otherwise. A missing combo box or
                // selection returns from the lambda, which only skips this last step.
                if (mapping.InterDeviceGroup.Lightpacks.Count > 0)
                {

                    ComboBox comboBoxLightingEffects = (ComboBox)CommonNavigationViewControl.IDLightingEffects.FindName("cmbLightingEffects");
                    if (comboBoxLightingEffects == null)
                    {
                        return;
                    }
                    LightingEffects lightingEffect = (LightingEffects)comboBoxLightingEffects.SelectedItem;
                    if (lightingEffect == null)
                    {
                        return;
                    }
                    if (lightingEffect._Model.IsInterDeviceLightingPanel == true)
                    {
                        IDLEffectViewModel model = (IDLEffectViewModel)comboBoxLightingEffects.SelectedItem;
                        model._Model.HideLightingEffectPanel();
                        model._Model.ShowInterDeviceLightingEffectPanel();
                    }
                    else
                    {
                        IDLEffectViewModel model = (IDLEffectViewModel)comboBoxLightingEffects.SelectedItem;

                        model._Model.HideInterDeviceLightingPanel();
                        model._Model.ShowLightingEffectPanel();
                    }
                }
            });
        }

        /// <summary>
        /// Bind all the events to perform action
        /// Only interface method, implement as per need.
        /// </summary>
        /// <param name="mappingData"> contains a mapping object</param>
        public void AssignActionsToEvents(MappingData mappingData)
        {
            // The same mapping drives the selection of both the inter-device on/off panel and the
            // first matrix device's lightpack view model through EffectHelper. Both calls pass
            // null as the third argument.
            mappingData.TryGetValue("Mapping", out Mapping objMapping);
            EffectHelper.Instance.SetEffectSelection(objMapping, _IDLightingOnOffPanel, null);
            EffectHelper.Instance.SetEffectSelection(objMapping, JamieChromaModel.Instance.JamieChromaViewModel.JamieChromaMatrixDevicesList[0].lightpackViewModel, null);
        }

        /// <summary>
        /// Shows the inter-device lighting panel or the regular lighting effect panel, based on
        /// IsInterDeviceLightingPanel of the item selected in cmbLightingEffects. It does nothing
        /// when the combo box or its selection is absent.
        /// </summary>
        private void OnInterDeviceLightingEffectGuidSelection()
        {
            ComboBox comboBoxLightingEffects = (ComboBox)CommonNavigationViewControl.IDLightingEffects.FindName("cmbLightingEffects");
            if (comboBoxLightingEffects == null)
            {
                return;
            }
            LightingEffects lightingEffect = (LightingEffects)comboBoxLightingEffects.SelectedItem;
            if (lightingEffect == null)
            {
                return;
            }
            if (lightingEffect._Model.IsInterDeviceLightingPanel == true)
            {
                IDLEffectViewModel model = (IDLEffectViewModel)comboBoxLightingEffects.SelectedItem;

                model._Model.HideLightingEffectPanel();
                model._Model.ShowInterDeviceLightingEffectPanel();
            }
            else
            {
                IDLEffectViewModel model = (IDLEffectViewModel)comboBoxLightingEffects.SelectedItem;

                model._Model.HideInterDeviceLightingPanel();
                model._Model.ShowLightingEffectPanel();
            }
        }

        private void OnInterDeviceLightingEffectSelection()
        {
            OnInterDeviceLightingEffectGuidSelection();
        }

        /// <summary>
        /// The button whose HID and page match the mapping's key input is redrawn in each view
        /// named in _BackView. When no button matches, nothing is redrawn. The match is computed
        /// again inside the loop for each view.
        /// </summary>
        public void OnModelInterdeviceKeyMapUpdated(Mapping mappingData)
        {
            UIHelper.Instance.RunOnUI(() =>
            {
                if (ButtonAssignmentModel.Instance.ButtonList.Where(p => p.HID.Equals(Convert.ToString(mappingData.KeyInput.HID_Id)) && p.PageID.Equals(Convert.ToString(mappingData.KeyInput.HID_Page))).FirstOrDefault() != null)
                    for (int j = 0; j < _BackView.Count; j++)
                    {
                        CanvasControlHelper.Instance.UpdateCanvasItems(_BackView[j], ButtonAssignmentModel.Instance.ButtonList.Where(p => p.HID.Equals(Convert.ToString(mappingData.KeyInput.HID_Id)) && p.PageID.Equals(Convert.ToString(mappingData.KeyInput.HID_Page))).FirstOrDefault());
                    }
            });
        }

        /// <summary>
        /// Setting the interdevice button mapping
        /// </summary>
        public void SetInterdeviceButtonMapping(MappingData mappingData)
        {
            // Exits when no mapping is stored or when no button matches its HID and page.
            mappingData.TryGetValue("Mapping", out Mapping mapping);
            if (mapping == null || ButtonAssignmentModel.Instance.ButtonList.FirstOrDefault(p => p.HID.Equals(Convert.ToString(mapping.KeyInput.HID_Id)) && p.PageID.Equals(Convert.ToString(mapping.KeyInput.HID_Page))) == null)
            {
                return;
            }

            // This block runs only while NotifyModelOnButtonPressed is false and sets it to true
            // at the end. A second call therefore changes nothing until the flag is false again.
            if (!Common.Common.Instance.NotifyModelOnButtonPressed)
            {
                // Without an InterDeviceGroup, the no-effect GUID selects index 0 and turns the
                // effect off. Otherwise the index of the group's GUID comes from
                // IndexOfInterDeviceLightingEffect and the effect is turned on. In both cases the
                // index is remembered and becomes the panel's SelectedIndex.
                string sguid = mapping.InterDeviceGroup == null ? IDLEffectViewModel.NoEffectGuid : mapping.InterDeviceGroup.LightpackGuid.ToString();
                _IDLightingOnOffPanel.SelectedEffectGuid = sguid;
                _InterDeviceLastSelectedLightingGuid = sguid;

                if (sguid.Equals(IDLEffectViewModel.NoEffectGuid))
                {
                    _InterDeviceLastSelectedLightingIndex = 0;
                    _IDLightingOnOffPanel.IsEffectOn = false;
                }
                else
                {
                    _InterDeviceLastSelectedLightingIndex = IndexOfInterDeviceLightingEffect(sguid, _IDLightingOnOffPanel);
                    _IDLightingOnOffPanel.IsEffectOn = true;
                }
                _IDLightingOnOffPanel.SelectedIndex = _InterDeviceLastSelectedLightingIndex;
                // Panel visibility is refreshed on the UI thread, after the selection above has
                // been set.
                UIHelper.Instance.RunOnUI(() =>
                {
                    OnInterDeviceLightingEffectGuidSelection();
                });
                Common.Common.Instance.NotifyModelOnButtonPressed = true;
            }

        }
        #endregion

        /// <summary>
        /// Turning lighting off selects NoEffectIndex. Turning it on keeps the current selection
        /// unless it is 1 or lower, in which case DefaultNoBrightnessEffectIndex is selected. For
        /// example, SelectedIndex 1 becomes that default, while SelectedIndex 4 stays 4.
        /// </summary>
        public void HandleInterDeviceLightingToggleOnOff(bool IsInterDeviceLighting)
        {
            if (!IsInterDeviceLighting)
            {
                _IDLightingOnOffPanel.SelectedIndex = _IDLightingOnOffPanel.NoEffectIndex;
            }
            else
            {
                // Case to handle when Infinity Turret(Short Product ID = 1056, Turret Long Product ID = 1058,1059,1060) 
                // is connected and resume from sleep state the tail device will be lost.
                // If the keyboard list is 1 or less smaller then lighting will not ON.
                if (_IDLightingOnOffPanel.SelectedIndex <= 1)
                {
                    _IDLightingOnOffPanel.SelectedIndex = _IDLightingOnOffPanel.DefaultNoBrightnessEffectIndex;
                }
            }
        }

        public bool IsValidateMapping()
        {
            return true;
        }

        /// <summary>
        /// However if we want to use any action before moving to model then 
        /// implement it in UI
        /// </summary>
        public void AssignValuesToModel()
        {
        }

        /// <summary>
        /// Zeroes the local IdleTimerTime before passing the reset on to the shared Common
        /// instance.
        /// </summary>
        public void PasteIdleTimerReset()
        {
            IdleTimerTime = 0;
            Common.Common.Instance.PasteIdleTimerReset();
        }

        #region MacroInterfaceImpl
        public void CustomView()
        {
            try
            {
                // Button actions are bound to the view first. Each button then receives every
                // hardware mapping whose ButtonKeyInput HID_Id and HID_Page strings equal its HID
                // and PageID. When several match, the last one in HardWareMapping is kept, and
                // entries without a ButtonKeyInput are skipped.
                UIHelper.Instance.AssignButtonActionsToView(ButtonAssignmentModel.Instance.ButtonList, view);
                ButtonAssignmentModel.Instance.ButtonList.ToList().ForEach(o => JamieChromaModel.Instance.JamieChromaViewModel.HardWareMapping.ForEach(p =>
                {
                    if (p.ButtonKeyInput != null)
                    {
                        if (p.ButtonKeyInput.HID_Id.ToString().Equals(o.HID) && p.ButtonKeyInput.HID_Page.ToString().Equals(o.PageID))
                        {
                            o.Mapping = p;
                        }
                    }

                }));
                // Each button's SetBind is set to AssignAllNavigations, which then runs once. Any
                // exception in this sequence is written to the error log and not rethrown.
                ButtonAssignmentModel.Instance.ButtonList.ToList().ForEach(o => o.SetBind = AssignAllNavigations);

                AssignAllNavigations();

            }
            catch (Exception ex)
            {
                UIHelper.Instance.WriteErrorLog(ex);
            }
        }

        public void AssignAllNavigations()
        {
            // Calls made before _bInitializationCompleted is true return without checking the
            // button assignment UI.
            if (!_bInitializationCompleted) return;
            CheckButtonAssignUiEnableStatus();
        }
        #endregion

        /// <summary>
        /// Gets the required profileID
        /// </summary>
        /// <returns></returns>
        public string GetSelectedProfileID()
        {
            // Delegates to the shared SwitchProfileControl instance.
            return UI.SwitchProfileControl.Instance.GetSelectedProfileID();
        }
    }
}
