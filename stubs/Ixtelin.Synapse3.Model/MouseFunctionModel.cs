// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the mouse-function assignment and its list of functions.
using System;
using System.Collections.Generic;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// One mouse function the button can perform.
    /// </summary>
    [Serializable]
    public class MouseFunction
    {
        /// <summary>
        /// Position of the function in the host's mouse-function table.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The shown (localized) name of the function.
        /// </summary>
        public string Function { get; set; }
    }

    /// <summary>
    /// The button performs a mouse function, optionally with turbo.
    /// </summary>
    [Serializable]
    public class MouseFunctionModel : ObservableObjectModel, IBaseModel
    {
        /// <summary>
        /// The mouse functions by Id: 0 to 9 run from left click to wheel right. On-board mode
        /// cycling (Id 10) is not offered: the panel's save has no mapping for it.
        /// </summary>
        private static readonly LocalizedTable FunctionTable = new LocalizedTable
        {
            { 0, MouseAssignmentType.Left },
            { 1, MouseAssignmentType.Right },
            { 2, MouseAssignmentType.Middle },
            { 3, MouseAssignmentType.DoubleClick },
            { 4, MouseAssignmentType.Side1 },
            { 5, MouseAssignmentType.Side2 },
            { 6, MouseAssignmentType.WheelUp },
            { 7, MouseAssignmentType.WheelDown },
            { 8, MouseAssignmentType.WheelLeft },
            { 9, MouseAssignmentType.WheelRight }
        };

        private List<MouseFunction> functions;
        private MouseFunction selectedFunction;
        private TurboModeModel turboMode;

        /// <summary>
        /// Fills the function list and selects its first entry.
        /// </summary>
        public MouseFunctionModel()
        {
            functions = new List<MouseFunction>();
            foreach (KeyValuePair<int, Enum> entry in FunctionTable)
            {
                functions.Add(new MouseFunction { Id = entry.Key, Function = FunctionTable.TextOf(entry.Key) });
            }
            selectedFunction = functions[0];
        }

        /// <summary>
        /// The functions offered.
        /// </summary>
        public List<MouseFunction> Functions
        {
            get { return functions; }
            set { SetProperty(ref functions, value); }
        }

        /// <summary>
        /// The chosen function.
        /// </summary>
        public MouseFunction SelectedFunction
        {
            get { return selectedFunction; }
            set { SetProperty(ref selectedFunction, value); }
        }

        /// <summary>
        /// Turbo settings of the function.
        /// </summary>
        public TurboModeModel TurboMode
        {
            get { return turboMode; }
            set { SetProperty(ref turboMode, value); }
        }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is MouseFunctionModel model
                && model.SelectedFunction?.Function == SelectedFunction?.Function
                && TurboModeModel.SameSettings(model.TurboMode, TurboMode);
        }

        /// <summary>
        /// Renames every listed function in the current language.
        /// </summary>
        public void UpdateTranslations()
        {
            foreach (MouseFunction function in functions)
            {
                function.Function = FunctionTable.TextOf(function.Id) ?? function.Function;
            }
            OnPropertyChanged(nameof(Functions));
        }
    }
}
