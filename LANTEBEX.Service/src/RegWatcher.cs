using System;
using System.Management;

namespace LANTEBEX.Service
{
    public delegate void RegWatcherEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Raises OnTargetChanged when a registry key changes: with subtree, any value or subkey
    /// under it (WMI RegistryTreeChangeEvent); without, the key's own values
    /// (RegistryKeyChangeEvent).
    /// </summary>
    public class RegWatcher : IDisposable
    {
        /// <summary>
        /// Registry hive, named as WMI names it.
        /// </summary>
        public enum REG_CATALOG
        {
            HKEY_LOCAL_MACHINE
        }

        public event RegWatcherEventHandler OnTargetChanged;

        private string _query;
        private ManagementEventWatcher _watcher;

        public RegWatcher(REG_CATALOG root, string subKey, bool subtree)
        {
            // WMI wants every backslash of the path doubled inside the query.
            string tPath = subKey.Replace(@"\", @"\\");
            _query = subtree ?
                string.Format("SELECT * FROM RegistryTreeChangeEvent WHERE Hive='{0}' AND RootPath='{1}'", root, tPath) :
                string.Format("SELECT * FROM RegistryKeyChangeEvent WHERE Hive='{0}' AND KeyPath='{1}'", root, tPath);
        }

        /// <summary>
        /// A watcher that WMI refuses stays silent.
        /// </summary>
        public void Start()
        {
            try
            {
                if (_watcher == null)
                {
                    _watcher = new ManagementEventWatcher(@"root\default", _query);
                    _watcher.EventArrived += new EventArrivedEventHandler(Watcher_EventArrived);
                }
                _watcher.Start();
            }
            catch (Exception)
            {
            }
        }

        public void Stop()
        {
            try
            {
                if (_watcher != null)
                {
                    _watcher.Stop();
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            if (_watcher != null)
            {
                _watcher.Dispose();
            }
        }

        private void Watcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            if (OnTargetChanged != null)
            {
                OnTargetChanged(this, EventArgs.Empty);
            }
        }
    }
}
