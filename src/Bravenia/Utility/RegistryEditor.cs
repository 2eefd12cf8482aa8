using Microsoft.Win32;

namespace Bravenia.Utility
{
    /// <summary>
    /// Project whose settings a value belongs to.
    /// </summary>
    public enum PelvovanProject
    {
        Share
    }

    /// <summary>
    /// Module whose settings a value belongs to.
    /// </summary>
    public enum BraveniaModule
    {
        Common
    }

    /// <summary>
    /// Reads the program's settings, kept in the registry under the current user in
    /// RootKey\project\module.
    /// </summary>
    public class RegistryEditor
    {
        public const string RootKey = @"Software\Bravenia";

        public string ReadValue(PelvovanProject project, BraveniaModule module, string name)
        {
            return ReadValue(RootKey + "\\" + project + "\\" + module, name);
        }

        /// <summary>
        /// The value under HKEY_CURRENT_USER\keyPath as a string; null where there is none.
        /// </summary>
        public static string ReadValue(string keyPath, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath))
            {
                object value = (key == null) ? null : key.GetValue(name);
                return (value == null) ? null : value.ToString();
            }
        }
    }
}
