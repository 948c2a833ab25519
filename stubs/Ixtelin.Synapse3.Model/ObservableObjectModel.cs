// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the change-notifying base of the assignment models.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// Base class of the models that tell their editors and the panel about property changes.
    /// </summary>
    [Serializable]
    public class ObservableObjectModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after a property value changed.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises <see cref="PropertyChanged"/> for <paramref name="propertyName"/>.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores <paramref name="value"/> in <paramref name="field"/> and raises the change when it differs.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
