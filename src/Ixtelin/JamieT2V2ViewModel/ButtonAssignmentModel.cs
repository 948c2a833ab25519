using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ixtelin.JamieT2V2ViewModel
{
    /// <summary>
    /// The button assignment of the panel: the buttons of the panel's selected profile.
    /// </summary>
    public class ButtonAssignmentModel
    {
        #region Member Variable

        private static readonly ButtonAssignmentModel _Instance = new ButtonAssignmentModel();

        #endregion Member Variable

        #region Properties

        /// <summary>
        /// The single instance.
        /// </summary>
        public static ButtonAssignmentModel Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// The panel whose selected profile's buttons are listed; set by
        /// Common.InitializeButtonAssignment.
        /// </summary>
        internal CommonNavigationalPropertiesInterface Panel { get; set; }

        /// <summary>
        /// The buttons of all button groups of the panel's selected profile; empty when no profile
        /// is selected or its groups are not loaded.
        /// </summary>
        public IEnumerable<ButtonModel> ButtonList
        {
            get
            {
                JamieChromaProfile profile = UIHelper.Instance.GetSelectedProfile(Panel);
                ObservableCollection<ButtonGroup> groups = profile == null ? null : profile.GetSetButtonGroup;
                if (groups == null)
                {
                    return Enumerable.Empty<ButtonModel>();
                }
                return groups.Where(g => g.ButtonList != null).SelectMany(g => g.ButtonList).ToList();
            }
        }

        #endregion Properties

        private ButtonAssignmentModel()
        {
        }
    }
}
