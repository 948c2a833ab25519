// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignment): the keyboard function helper that holds the key being recorded and each button's key text.
using System;
using System.Collections.Generic;
using Contract.MappingsLib;
using Ixtelin.Synapse3.ButtonAssignmentFactory.Contracts;

namespace Ixtelin.Synapse3.ButtonAssignment
{
    /// <summary>
    /// Holds the key being recorded in the keyboard function editor and the key text assigned to each button
    /// (per button key and Hypershift layer).
    /// </summary>
    public class KeyboardFunctionCommon
    {
        #region Fields

        private readonly Action _enableCancelSave;
        private readonly Action _disableCancelSave;
        private readonly Dictionary<string, string> _assignedKeys = new Dictionary<string, string>();
        private string _recordedKey = string.Empty;
        private string _editedButtonKey;

        #endregion

        /// <summary>
        /// Creates the helper with the panel's actions that turn its save/cancel buttons on and off.
        /// </summary>
        public KeyboardFunctionCommon(Action enableCancelSave, Action disableCancelSave)
        {
            _enableCancelSave = enableCancelSave;
            _disableCancelSave = disableCancelSave;
        }

        /// <summary>
        /// True while a keyboard function editor is shown with key recording selected.
        /// </summary>
        public bool IsKeyRecordingSelected()
        {
            return KeyboardFunction.Shown != null && KeyboardFunction.Shown.IsRecordingSelected;
        }

        /// <summary>
        /// Takes a recorded key text: shows it in the editor and turns save/cancel on (off for an empty key).
        /// </summary>
        public void SetTextBoxKey(string key)
        {
            _recordedKey = key ?? string.Empty;
            KeyboardFunction.Shown?.ShowKey(_recordedKey);

            if (_recordedKey.Length > 0)
            {
                _enableCancelSave?.Invoke();
            }
            else
            {
                _disableCancelSave?.Invoke();
            }
        }

        /// <summary>
        /// Called when a keyboard mapping is saved (its KeyGroup.KeyAssignment holds the key): the recorded key text
        /// becomes the text of the edited button on the mapping's layer, and recording starts afresh.
        /// </summary>
        public void UpdateKeyboardFunctionMapping(Mapping mapping)
        {
            if (mapping == null || mapping.KeyGroup == null || mapping.KeyGroup.KeyAssignment == null)
            {
                return;
            }

            if (_editedButtonKey != null && _recordedKey.Length > 0)
            {
                _assignedKeys[ToKey(_editedButtonKey, mapping.IsHyperShift)] = _recordedKey;
            }
            _recordedKey = string.Empty;
        }

        /// <summary>
        /// Stores the key text read from a button's saved keyboard mapping.
        /// </summary>
        public void SetKeyboardFunctionAssignmentValue(Mapping mapping, string keyText, string buttonKey)
        {
            if (mapping == null || buttonKey == null)
            {
                return;
            }
            _assignedKeys[ToKey(buttonKey, mapping.IsHyperShift)] = keyText ?? string.Empty;
        }

        /// <summary>
        /// Returns the key text assigned to a button on a layer ("" when none); that button becomes the one being edited.
        /// </summary>
        public string GetKeyboardFunctionAssignmentValue(IButtonKeyAssignment key)
        {
            if (key == null)
            {
                return string.Empty;
            }

            _editedButtonKey = key.ButtonKey;
            _recordedKey = string.Empty;

            string keyText;
            return _assignedKeys.TryGetValue(ToKey(key.ButtonKey, key.IsHyperShift), out keyText) ? keyText : string.Empty;
        }

        private static string ToKey(string buttonKey, bool isHyperShift)
        {
            return buttonKey + "|" + isHyperShift;
        }
    }
}
