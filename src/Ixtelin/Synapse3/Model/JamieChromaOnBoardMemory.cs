namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// One on-board memory slot of the device and the profile stored in it. An empty slot holds
    /// a placeholder profile whose DeviceProfile has an empty id.
    /// </summary>
    public class JamieChromaOnBoardMemory : ObservableObjectModel
    {
        private bool isEnabled = true;

        /// <summary>
        /// Creates the slot <paramref name="index"/> holding <paramref name="profile"/>.
        /// </summary>
        public JamieChromaOnBoardMemory(int index, JamieChromaProfile profile)
        {
            Index = index;
            Profile = profile;
        }

        /// <summary>
        /// The slot number (0 to 4: White, Red, Lime, Blue, Cyan).
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// The profile stored in the slot.
        /// </summary>
        public JamieChromaProfile Profile { get; }

        /// <summary>
        /// False while a request for this slot waits for the device's reply.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { SetProperty(ref isEnabled, value); }
        }
    }
}
