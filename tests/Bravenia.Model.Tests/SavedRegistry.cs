using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Bravenia.Model.Tests
{
    /// <summary>
    /// Notes registry values under HKEY_CURRENT_USER before a test writes them, and puts back what
    /// was there on Dispose: a value that was there gets its old data again, and only the values
    /// and keys the test created are deleted. The test classes that use the registry share the
    /// collection Collection, so they don't run at the same time.
    /// </summary>
    internal sealed class SavedRegistry : IDisposable
    {
        public const string Collection = "Registry";

        private readonly List<Action> m_restore = new List<Action>();

        /// <summary>
        /// Notes the value name under keyPath, or the first key of keyPath that isn't there yet.
        /// </summary>
        public void Save(string keyPath, string name)
        {
            string path = null;
            foreach (string part in keyPath.Split('\\'))
            {
                path = (path == null) ? part : path + "\\" + part;
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
                {
                    if (key == null)
                    {
                        string created = path;
                        m_restore.Add(() => Registry.CurrentUser.DeleteSubKeyTree(created, false));
                        return;
                    }
                }
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath))
            {
                object data = key.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                RegistryValueKind kind = (data == null) ? RegistryValueKind.Unknown : key.GetValueKind(name);
                m_restore.Add(() =>
                {
                    using (RegistryKey back = Registry.CurrentUser.OpenSubKey(keyPath, true))
                    {
                        if (data == null)
                        {
                            back.DeleteValue(name, false);
                        }
                        else
                        {
                            back.SetValue(name, data, kind);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Puts back what Save noted, the last first.
        /// </summary>
        public void Dispose()
        {
            for (int i = m_restore.Count - 1; i >= 0; i--)
            {
                m_restore[i]();
            }
        }
    }
}
