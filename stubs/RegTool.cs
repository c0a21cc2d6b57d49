// Stand-in for the ActiveX registry control, a Windows COM server not to be had here: the same jobs
// done on Microsoft.Win32.Registry, which Mono keeps in files.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace REGTOOLATLLib {


    [Guid("e421f527-cea6-11d3-b0c4-0050043a2f5b")]
    public class RegTool : IRegTool {
        private RegistryKey root = Registry.CurrentUser;

        public string Hive {
            set {
                root = new[] { Registry.CurrentUser, Registry.LocalMachine, Registry.Users, Registry.ClassesRoot, Registry.CurrentConfig }
                    .FirstOrDefault(k => k.Name == value) ?? throw new ArgumentException("Not a root key: " + value, "value");
            }
        }
        public string FavoritesFolder {
            get { throw new NotImplementedException(); }
        }
        public string CollateSubKeyValues(string subkey, string valueMask, short encode) {
            throw new NotImplementedException();
        }
        public short ProfileIsUnlocked(string message) {
            throw new NotImplementedException();
        }
        public short KeyExists(string keyname) {
            using (var key = root.OpenSubKey(keyname)) {
                return Status(key != null);
            }
        }
        public void DeleteValue(string subkey, string valueName) {
            using (var key = root.OpenSubKey(subkey, true) ?? throw new ArgumentException("No such key: " + subkey, "subkey")) {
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
            throw new NotImplementedException();
        }
        public short CommitCachedTree() {
            throw new NotImplementedException();
        }
        public short CacheTree(string keyname) {
            throw new NotImplementedException();
        }
        public void DeleteKey(string keyname) {
            root.DeleteSubKeyTree(keyname);
        }
        public void CreateKey(string keyname) {
            root.CreateSubKey(keyname).Close();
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
        private static short Status(bool yes) {
            return (short)(yes ? 1 : 0);
        }
    }
}
