// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): reads the host's application resources from any thread.
using System.Windows;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// Looks up the host's application resources on the UI thread, as the models may be built on a worker thread.
    /// </summary>
    internal static class HostResource
    {
        /// <summary>
        /// The resource under <paramref name="key"/>, or null when there is none (or no host application).
        /// </summary>
        public static object Find(string key)
        {
            Application app = Application.Current;
            if (app == null)
            {
                return null;
            }
            if (app.Dispatcher.CheckAccess())
            {
                return app.TryFindResource(key);
            }
            return app.Dispatcher.Invoke(() => app.TryFindResource(key));
        }
    }
}
