using Microsoft.Win32;

namespace Kutuphanem
{
    /// <summary>Settings kept in the registry under HKEY_CURRENT_USER (Mono keeps it under the user's home).</summary>
    public static class regeditislem
    {
        /// <summary>Reads a value as text; "" when the key or the value is absent.</summary>
        public static string reg_oku(string keyPath, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath))
            {
                object value = key?.GetValue(name);
                return value == null ? "" : value.ToString();
            }
        }

        /// <summary>Writes a text value, creating the key when needed.</summary>
        public static void reg_yaz(string keyPath, string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
            {
                key.SetValue(name, value);
            }
        }
    }
}
