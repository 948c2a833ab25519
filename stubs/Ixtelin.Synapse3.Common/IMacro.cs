// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the macro and inter-device host interface of a plug-in panel.
using System;
using System.Collections.Generic;
using Contract.LightingEffectsLib;
using Contract.MappingsLib;
using Ixtelin.Synapse3.Model;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// What the host asks of a panel that hosts macros and inter-device mappings.
    /// </summary>
    public interface IMacro
    {
        /// <summary>
        /// Raised when the panel has loaded its macro data.
        /// </summary>
        event EventHandler MacroDataLoaded;

        /// <summary>
        /// Puts the mappings of <paramref name="data"/> on the buttons.
        /// </summary>
        void AssignMappingsToModel(IEnumerable<ButtonModel> buttons, MappingData data);

        /// <summary>
        /// Creates the hardware mapping from <paramref name="data"/>.
        /// </summary>
        void CreateHardwareMapping(MappingData data);

        /// <summary>
        /// The inter-device key map held in <paramref name="data"/>.
        /// </summary>
        object GetInterDeviceKeyMap(MappingData data);

        /// <summary>
        /// The inter-device background effect held in <paramref name="data"/>.
        /// </summary>
        BBackgroundLightingEffect GetInterDeviceBackgroundEffect(MappingData data);

        /// <summary>
        /// The inter-device lighting groups held in <paramref name="data"/>.
        /// </summary>
        IList<InterdeviceGroups> GetMultipleLightingData(MappingData data);

        /// <summary>
        /// Whether <paramref name="data"/> holds a valid inter-device effect map.
        /// </summary>
        bool VerifyInterDeviceEffectMap(MappingData data);

        /// <summary>
        /// Wires the inter-device lighting events for <paramref name="data"/>.
        /// </summary>
        void AssingInterDeviceLightingEvents(MappingData data);

        /// <summary>
        /// Wires the actions of <paramref name="data"/> to their events.
        /// </summary>
        void AssignActionsToEvents(MappingData data);

        /// <summary>
        /// Called when the inter-device key map of a mapping changed.
        /// </summary>
        void OnModelInterdeviceKeyMapUpdated(Mapping m);

        /// <summary>
        /// Sets the inter-device button mapping from <paramref name="data"/>.
        /// </summary>
        void SetInterdeviceButtonMapping(MappingData data);

        /// <summary>
        /// Shows the panel's customize view.
        /// </summary>
        void CustomView();

        /// <summary>
        /// Wires every navigation of the panel.
        /// </summary>
        void AssignAllNavigations();

        /// <summary>
        /// Hands the panel the mappings the host holds for the device.
        /// </summary>
        void SetMappings(Mappings mappings);

        /// <summary>
        /// Opens the macro settings for an assignment text ("value|…").
        /// </summary>
        void UpdateMacroSettings(string assignment);
    }
}
