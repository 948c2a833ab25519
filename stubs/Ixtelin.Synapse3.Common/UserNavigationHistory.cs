// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the user navigation history.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The places the user visited, in order; one of them is current.
    /// </summary>
    public class UserNavigationHistory
    {
        private static readonly UserNavigationHistory instance = new UserNavigationHistory();
        private readonly ObservableCollection<UserNavigationModel> userNavigation = new ObservableCollection<UserNavigationModel>();

        private UserNavigationHistory()
        {
        }

        /// <summary>
        /// The one history.
        /// </summary>
        public static UserNavigationHistory GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The visited places, oldest first.
        /// </summary>
        public IEnumerable<UserNavigationModel> UserNavigation
        {
            get { return userNavigation; }
        }

        /// <summary>
        /// Whether the history changed since the host last read it.
        /// </summary>
        public bool IsHistoryUpdate { get; set; }

        /// <summary>
        /// Appends a visited place.
        /// </summary>
        internal void Add(UserNavigationModel model)
        {
            userNavigation.Add(model);
        }
    }
}
