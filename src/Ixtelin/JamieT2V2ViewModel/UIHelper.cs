using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Logging;
using Ixtelin.Synapse3.Model;
using Ixtelin.Synapse3.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Ixtelin.JamieT2V2ViewModel
{
    /// <summary>
    /// UI helpers of the panel: running on the UI thread, refreshing the customize view and
    /// writing errors to the log.
    /// </summary>
    public class UIHelper
    {
        private static readonly UIHelper _Instance = new UIHelper();

        /// <summary>
        /// The single instance.
        /// </summary>
        public static UIHelper Instance
        {
            get { return _Instance; }
        }

        private UIHelper()
        {
        }

        /// <summary>
        /// Runs the action on the application's UI thread and waits for it.
        /// </summary>
        public void RunOnUI(Action action)
        {
            Dispatcher dispatcher = Application.Current.Dispatcher;
            if (dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }

        /// <summary>
        /// Shows the buttons' assignments on the customize view by refreshing its bindings.
        /// Nothing to do without a view or buttons.
        /// </summary>
        public void AssignButtonActionsToView(IEnumerable<ButtonModel> buttons, ICustomizeView view)
        {
            if (view == null || !buttons.Any())
            {
                return;
            }
            RunOnUI(view.AssignmentBinding);
        }

        /// <summary>
        /// Writes the exception to the log.
        /// </summary>
        public void WriteErrorLog(Exception exception)
        {
            RzLogger.WriteLogs(exception.ToString());
        }

        /// <summary>
        /// The selected profile of the panel (its JamieChromaVM DataContext), read on the panel's
        /// thread; null when there is no panel, view model or selection.
        /// </summary>
        internal JamieChromaProfile GetSelectedProfile(CommonNavigationalPropertiesInterface panel)
        {
            FrameworkElement element = panel as FrameworkElement;
            if (element == null)
            {
                return null;
            }
            JamieChromaVM viewModel = element.Dispatcher.Invoke(() => element.DataContext) as JamieChromaVM;
            return viewModel == null ? null : viewModel.SelectedProfile;
        }
    }
}
