/*
 * Declares the control's members: a setter-only Hive, a getter-only FavoritesFolder, and methods
 * that take registry key and value names as strings. Success flags, existence answers and the
 * encode and decode switches are all typed short rather than bool, and numeric values are int.
 */
namespace REGTOOLATLLib {


    /// <summary>
    /// The registry control's interface as AxREGTOOLATLLib.AxRegTool calls it.
    /// </summary>
    public interface IRegTool {
        string Hive { set; }
        string FavoritesFolder { get; }
        string CollateSubKeyValues(string subkey, string valueMask, short encode);
        short ProfileIsUnlocked(string message);
        short KeyExists(string keyname);
        void DeleteValue(string subkey, string valueName);
        short SetStringValue(string subkey, string valueName, string value, short encode);
        string GetStringValue(string subkey, string valueName, short decode);
        short SetNumericValue(string subkey, string valueName, int value);
        int GetNumericValue(string subkey, string valueName);
        short CopyTreeToCurrentUser(string subkey);
        short CommitCachedTree();
        short CacheTree(string keyname);
        void DeleteKey(string keyname);
        void CreateKey(string keyname);
    }
}
