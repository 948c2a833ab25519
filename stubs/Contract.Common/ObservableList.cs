// Stand-in for the device service (Contract.Common): the list type of its data contracts.
using System.Collections.Generic;

namespace Contract.Common
{
    /// <summary>
    /// A list used in the service's data contracts.
    /// </summary>
    public class ObservableList<T> : List<T>
    {
        /// <summary>
        /// An empty list.
        /// </summary>
        public ObservableList()
        {
        }

        /// <summary>
        /// A list holding the given items.
        /// </summary>
        public ObservableList(IEnumerable<T> items) : base(items)
        {
        }
    }
}
