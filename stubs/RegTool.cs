// Stand-in for the ActiveX registry control, a Windows COM server not to be had here: the same jobs
// done on Microsoft.Win32.Registry, which Mono keeps in files.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace REGTOOLATLLib {


    [Guid("e421f527-cea6-11d3-b0c4-0050043a2f5b")]
    public class RegTool : IRegTool {
        private RegistryKey root = Registry.CurrentUser;
        private Action<RegistryKey, string> cache;
        private string cachedName;

        public string Hive {
            set {
                root = new[] { Registry.CurrentUser, Registry.LocalMachine, Registry.Users, Registry.ClassesRoot, Registry.CurrentConfig }
                    .FirstOrDefault(k => k.Name == value) ?? throw new ArgumentException("Not a root key: " + value, "value");
            }
        }
        public string FavoritesFolder {
            get { return Convert.ToString(Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "Favorites", "")); }
        }
        public string CollateSubKeyValues(string subkey, string valueMask, short encode) {
            using (var key = root.OpenSubKey(subkey)) {
                if (key == null) {
                    return "";
                }
                var mask = new Regex("^" + Regex.Escape(valueMask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
                var names = key.GetValueNames().Where(name => mask.IsMatch(name)).OrderBy(name => name, StringComparer.OrdinalIgnoreCase);
                return Encode(string.Join("\r\n", names.Select(name => name + "=" + key.GetValue(name))), encode);
            }
        }
        public short ProfileIsUnlocked(string message) {
            var probe = @"Software\" + Guid.NewGuid().ToString("N");
            try {
                Registry.CurrentUser.CreateSubKey(probe).Close();
                Registry.CurrentUser.DeleteSubKey(probe);
                return 1;
            }
            catch (Exception) {
                Console.Error.WriteLine(message);
                return 0;
            }
        }
        public short KeyExists(string keyname) {
            using (var key = root.OpenSubKey(keyname)) {
                return (short)(key != null ? 1 : 0);
            }
        }
        public void DeleteValue(string subkey, string valueName) {
            using (var key = root.OpenSubKey(subkey, true)) {
                key.DeleteValue(valueName);
            }
        }
        public short SetStringValue(string subkey, string valueName, string value, short encode) {
            return Set(subkey, valueName, Encode(value, encode), RegistryValueKind.String);
        }
        public string GetStringValue(string subkey, string valueName, short decode) {
            using (var key = root.OpenSubKey(subkey)) {
                var value = Convert.ToString(key?.GetValue(valueName));
                return decode != 0 ? Encoding.UTF8.GetString(Convert.FromBase64String(value)) : value;
            }
        }
        public short SetNumericValue(string subkey, string valueName, int value) {
            return Set(subkey, valueName, value, RegistryValueKind.DWord);
        }
        public int GetNumericValue(string subkey, string valueName) {
            using (var key = root.OpenSubKey(subkey)) {
                return (int)(key?.GetValue(valueName) ?? 0);
            }
        }
        public short CopyTreeToCurrentUser(string subkey) {
            using (var key = root.OpenSubKey(subkey)) {
                if (key == null) {
                    return 0;
                }
                Read(key)(Registry.CurrentUser, subkey);
                return 1;
            }
        }
        public short CommitCachedTree() {
            if (cache == null) {
                return 0;
            }
            cache(root, cachedName);
            return 1;
        }
        public short CacheTree(string keyname) {
            using (var key = root.OpenSubKey(keyname)) {
                cache = key == null ? null : Read(key);
                cachedName = keyname;
                return (short)(cache != null ? 1 : 0);
            }
        }
        public void DeleteKey(string keyname) {
            root.DeleteSubKeyTree(keyname);
        }
        public void CreateKey(string keyname) {
            root.CreateSubKey(keyname).Close();
        }

        // Reads a key's tree into memory; the result writes it as the named key under a parent.
        private static Action<RegistryKey, string> Read(RegistryKey key) {
            var values = key.GetValueNames().Select(name => Tuple.Create(name, key.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames), key.GetValueKind(name))).ToList();
            var subkeys = key.GetSubKeyNames().ToDictionary(name => name, name => {
                using (var subkey = key.OpenSubKey(name)) {
                    return Read(subkey);
                }
            });
            return (parent, keyname) => {
                using (var target = parent.CreateSubKey(keyname)) {
                    foreach (var value in values) {
                        target.SetValue(value.Item1, value.Item2, value.Item3);
                    }
                    foreach (var subkey in subkeys) {
                        subkey.Value(target, subkey.Key);
                    }
                }
            };
        }
        private short Set(string subkey, string valueName, object value, RegistryValueKind kind) {
            try {
                using (var key = root.CreateSubKey(subkey)) {
                    key.SetValue(valueName, value, kind);
                }
                return 1;
            }
            catch (Exception) {
                return 0;
            }
        }
        private static string Encode(string text, short encode) {
            return encode != 0 ? Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) : text;
        }
    }
}
