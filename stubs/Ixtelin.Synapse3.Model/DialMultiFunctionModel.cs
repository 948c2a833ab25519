// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the dial multi-function assignment (one choice sets all three dial keys).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Contract.MappingsLib;
using Ixtelin.Synapse3.ButtonAssignmentFactory;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// One dial multi-function: a set of actions for the dial's keys.
    /// </summary>
    [Serializable]
    public class DialMultiFunction
    {
        /// <summary>
        /// Key of the function in <see cref="DialMultiFunctionModel.DialMultiFunctionsDetails"/>.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The shown (localized) name of the function.
        /// </summary>
        public string Function { get; set; }
    }

    /// <summary>
    /// The dial's three keys (press, right rotation and left rotation) get the actions of one
    /// multi-function. Function 0, media, is the dial's factory setting.
    /// </summary>
    [Serializable]
    public class DialMultiFunctionModel : ObservableObjectModel, IBaseModel
    {
        /// <summary>
        /// The multi-functions by Id, named after the kind of action they give the keys.
        /// </summary>
        private static readonly LocalizedTable FunctionTable = new LocalizedTable
        {
            { 0, AssignmentType.Multimedia },
            { 1, AssignmentType.Mouse },
            { 2, AssignmentType.WindowsShortcuts }
        };

        private ObservableCollection<DialMultiFunction> dialMultiFunctions;
        private DialMultiFunction selectedFunction;
        private IDictionary<int, IEnumerable<DialFunctionMappingDetails>> dialMultiFunctionsDetails;

        /// <summary>
        /// Fills the functions with their key actions and selects the first.
        /// </summary>
        public DialMultiFunctionModel()
        {
            dialMultiFunctions = new ObservableCollection<DialMultiFunction>();
            foreach (KeyValuePair<int, Enum> entry in FunctionTable)
            {
                dialMultiFunctions.Add(new DialMultiFunction { Id = entry.Key, Function = FunctionTable.TextOf(entry.Key) });
            }
            selectedFunction = dialMultiFunctions[0];
            dialMultiFunctionsDetails = BuildDetails();
        }

        /// <summary>
        /// The multi-functions offered.
        /// </summary>
        public ObservableCollection<DialMultiFunction> DialMultiFunctions
        {
            get { return dialMultiFunctions; }
            set { SetProperty(ref dialMultiFunctions, value); }
        }

        /// <summary>
        /// The chosen multi-function.
        /// </summary>
        public DialMultiFunction SelectedFunction
        {
            get { return selectedFunction; }
            set { SetProperty(ref selectedFunction, value); }
        }

        /// <summary>
        /// For each multi-function Id, the action of each dial key.
        /// </summary>
        public IDictionary<int, IEnumerable<DialFunctionMappingDetails>> DialMultiFunctionsDetails
        {
            get { return dialMultiFunctionsDetails; }
            set { SetProperty(ref dialMultiFunctionsDetails, value); }
        }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is DialMultiFunctionModel model && model.SelectedFunction?.Id == SelectedFunction?.Id;
        }

        /// <summary>
        /// Renames the functions and their key actions in the current language.
        /// </summary>
        public void UpdateTranslations()
        {
            foreach (DialMultiFunction function in dialMultiFunctions)
            {
                function.Function = FunctionTable.TextOf(function.Id) ?? function.Function;
            }
            DialMultiFunctionsDetails = BuildDetails();
            OnPropertyChanged(nameof(DialMultiFunctions));
        }

        private static IDictionary<int, IEnumerable<DialFunctionMappingDetails>> BuildDetails()
        {
            string press = ButtonKeyType.clickButtonMMR.GetStringValue();
            string rightRotation = ButtonKeyType.wheelright.GetStringValue();
            string leftRotation = ButtonKeyType.clickButtonMR.GetStringValue();
            return new Dictionary<int, IEnumerable<DialFunctionMappingDetails>>
            {
                {
                    0, new List<DialFunctionMappingDetails>
                    {
                        Multimedia(press, MultimediaAssignment.MuteUnmute, MultimediaAssignmentType.Mute),
                        Multimedia(rightRotation, MultimediaAssignment.MultimediaNext, MultimediaAssignmentType.NextTrack),
                        Multimedia(leftRotation, MultimediaAssignment.MultimediaVolumeDown, MultimediaAssignmentType.VolumeDecrease)
                    }
                },
                {
                    1, new List<DialFunctionMappingDetails>
                    {
                        Mouse(press, MouseAssignment.MouseMiddle, MouseAssignmentType.Middle),
                        Mouse(rightRotation, MouseAssignment.MouseWheelRight, MouseAssignmentType.WheelRight),
                        Mouse(leftRotation, MouseAssignment.MouseWheelLeft, MouseAssignmentType.WheelLeft)
                    }
                },
                {
                    2, new List<DialFunctionMappingDetails>
                    {
                        Shortcut(press, WindowsShortcutAssignment.Launch_Paste, WindowsShortcutAssignmentType.Paste),
                        Shortcut(rightRotation, WindowsShortcutAssignment.Launch_Next, WindowsShortcutAssignmentType.Next),
                        Shortcut(leftRotation, WindowsShortcutAssignment.Launch_Previous, WindowsShortcutAssignmentType.Previous)
                    }
                }
            };
        }

        private static DialFunctionMappingDetails Multimedia(string key, MultimediaAssignment assignment, MultimediaAssignmentType text)
        {
            return new MultiMediaFunctionMappingDetails
            {
                DialFunctionKey = key,
                AssignmentType = AssignmentType.Multimedia,
                DialFunctionName = UtilityFunctions.GetLocalizedValue(text),
                MappingGroup = MappingGroup.Multimedia,
                DialAssignment = assignment
            };
        }

        private static DialFunctionMappingDetails Mouse(string key, MouseAssignment assignment, MouseAssignmentType text)
        {
            return new MouseFunctionMappingDetails
            {
                DialFunctionKey = key,
                AssignmentType = AssignmentType.Mouse,
                DialFunctionName = UtilityFunctions.GetLocalizedValue(text),
                MappingGroup = MappingGroup.MouseFunction,
                DialAssignment = assignment
            };
        }

        private static DialFunctionMappingDetails Shortcut(string key, WindowsShortcutAssignment assignment, WindowsShortcutAssignmentType text)
        {
            return new WindowsShortcutFunctionMappingDetails
            {
                DialFunctionKey = key,
                AssignmentType = AssignmentType.WindowsShortcuts,
                DialFunctionName = UtilityFunctions.GetLocalizedValue(text),
                MappingGroup = MappingGroup.WindowsShortcut,
                DialAssignment = assignment
            };
        }
    }
}
