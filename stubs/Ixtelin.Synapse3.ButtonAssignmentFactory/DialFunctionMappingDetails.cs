// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignmentFactory): what one dial key does under a dial multi-function.
using System;
using Contract.MappingsLib;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.ButtonAssignmentFactory
{
    /// <summary>
    /// The action one dial key gets when a dial multi-function is chosen.
    /// </summary>
    [Serializable]
    public abstract class DialFunctionMappingDetails
    {
        /// <summary>
        /// The dial key (a ButtonKeyType string value).
        /// </summary>
        public string DialFunctionKey { get; set; }

        /// <summary>
        /// The assignment category stored on the button.
        /// </summary>
        public AssignmentType AssignmentType { get; set; }

        /// <summary>
        /// The shown name of the action.
        /// </summary>
        public string DialFunctionName { get; set; }

        /// <summary>
        /// The mapping group the action is saved under.
        /// </summary>
        public MappingGroup MappingGroup { get; set; }
    }

    /// <summary>
    /// A dial key that sends a multimedia key.
    /// </summary>
    [Serializable]
    public class MultiMediaFunctionMappingDetails : DialFunctionMappingDetails
    {
        /// <summary>
        /// The multimedia key sent.
        /// </summary>
        public MultimediaAssignment DialAssignment { get; set; }

        /// <summary>
        /// A new, empty group of the kind this action is saved in.
        /// </summary>
        public MultimediaGroup GetGroupType()
        {
            return new MultimediaGroup();
        }
    }

    /// <summary>
    /// A dial key that performs a mouse function.
    /// </summary>
    [Serializable]
    public class MouseFunctionMappingDetails : DialFunctionMappingDetails
    {
        /// <summary>
        /// The mouse function performed.
        /// </summary>
        public MouseAssignment DialAssignment { get; set; }

        /// <summary>
        /// A new, empty group of the kind this action is saved in.
        /// </summary>
        public MouseGroup GetGroupType()
        {
            return new MouseGroup();
        }
    }

    /// <summary>
    /// A dial key that sends a Windows shortcut.
    /// </summary>
    [Serializable]
    public class WindowsShortcutFunctionMappingDetails : DialFunctionMappingDetails
    {
        /// <summary>
        /// The shortcut sent.
        /// </summary>
        public WindowsShortcutAssignment DialAssignment { get; set; }

        /// <summary>
        /// A new, empty group of the kind this action is saved in.
        /// </summary>
        public WindowsShortcutGroup GetGroupType()
        {
            return new WindowsShortcutGroup();
        }
    }

    /// <summary>
    /// A dial key that changes the lighting brightness.
    /// </summary>
    [Serializable]
    public class BrightnessFunctionMappingDetails : DialFunctionMappingDetails
    {
        /// <summary>
        /// The brightness change made.
        /// </summary>
        public LightingAssignment DialAssignment { get; set; }

        /// <summary>
        /// A new, empty group of the kind this action is saved in.
        /// </summary>
        public LightingGroup GetGroupType()
        {
            return new LightingGroup();
        }
    }
}
