/*
 * xUnit tests that drive AxRegTool through its wrapper against the real Microsoft.Win32 registry.
 * xUnit builds a new class instance for each test, so every test gets its own attached tool.
 * Dispose then removes whatever the tests wrote. Most tests check results through the tool, and a
 * few read or write the registry directly to confirm where data lands.
 */
using System;
using System.Text;
using System.Windows.Forms;
using AxREGTOOLATLLib;
using Microsoft.Win32;
using Xunit;

public class AxRegToolTests : IDisposable {
    /// <summary>
    /// All test data goes under this one key, in either hive, so that Dispose can clear it with a
    /// single tree delete per hive.
    /// </summary>
    const string Key = @"Software\AxRegToolTests";
    const string Missing = Key + @"\Missing";
    const string ShellFolders = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders";
    readonly AxRegTool tool = new AxRegTool();

    public AxRegToolTests() {
        ComActivation.Attach(tool);
    }

    public void Dispose() {
        // The false argument skips the throw for an absent key, because most tests write to only
        // one hive or to neither.
        Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        Registry.LocalMachine.DeleteSubKeyTree(Key, false);
        // Undoes the direct write made by FavoritesFolderComesFromShellFolders.
        Registry.CurrentUser.DeleteSubKeyTree(ShellFolders, false);
    }

    [Fact]
    public void MembersRefuseBeforeTheControlIsAttached() {
        var unattached = new AxRegTool();
        // This tool never went through ComActivation.Attach, so the test expects every member,
        // including a setter, to refuse with InvalidActiveXStateException.
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => unattached.Hive = "HKEY_CURRENT_USER");
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => unattached.FavoritesFolder);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => unattached.KeyExists("Software"));
    }

    [Fact]
    public void HiveChoosesWhereKeysGo() {
        // The hive chosen here does not leak into other tests, since each test gets its own tool.
        tool.Hive = "HKEY_LOCAL_MACHINE";
        tool.CreateKey(Key + @"\Machine");
        Assert.NotNull(Registry.LocalMachine.OpenSubKey(Key + @"\Machine"));
        Assert.Null(Registry.CurrentUser.OpenSubKey(Key + @"\Machine"));
    }

    [Fact]
    public void CreatesFindsAndDeletesKeys() {
        tool.CreateKey(Key + @"\A\B");
        Assert.Equal(1, tool.KeyExists(Key + @"\A\B"));
        tool.DeleteKey(Key + @"\A");
        Assert.Equal(0, tool.KeyExists(Key + @"\A\B"));
    }

    [Fact]
    public void StringValuesRoundTripEncodedAndPlain() {
        Assert.Equal(1, tool.SetStringValue(Key, "Secret", "blue", 1));
        // With flag 1 the stored text is transformed, so a raw read with flag 0 must differ from
        // what was written.
        Assert.NotEqual("blue", tool.GetStringValue(Key, "Secret", 0));
        Assert.Equal("blue", tool.GetStringValue(Key, "Secret", 1));
        Assert.Equal(1, tool.SetStringValue(Key, "Plain", "red", 0));
        Assert.Equal("red", tool.GetStringValue(Key, "Plain", 0));
    }

    [Fact]
    public void NumericValuesRoundTrip() {
        Assert.Equal(1, tool.SetNumericValue(Key, "Count", 42));
        Assert.Equal(42, tool.GetNumericValue(Key, "Count"));
    }

    [Fact]
    public void DeleteValueRemovesTheValue() {
        tool.SetNumericValue(Key, "Count", 42);
        tool.DeleteValue(Key, "Count");
        // The test expects a deleted value to read back as 0 rather than throw.
        Assert.Equal(0, tool.GetNumericValue(Key, "Count"));
    }

    [Fact]
    public void MissingKeysGiveEmptyResultsOrThrow() {
        Assert.Equal("", tool.GetStringValue(Missing, "Name", 1));
        Assert.Equal(0, tool.GetNumericValue(Missing, "Name"));
        // Unlike the reads above, deleting an absent key is expected to throw.
        Assert.Throws<ArgumentException>(() => tool.DeleteKey(Missing));
        Assert.Equal("", tool.CollateSubKeyValues(Missing, "*", 0));
        Assert.Equal(0, tool.CopyTreeToCurrentUser(Missing));
        tool.CreateKey(Key);
        // This first caches an existing key, so the next line checks that a failed CacheTree also
        // drops the earlier cache and leaves Commit with nothing to write.
        tool.CacheTree(Key);
        Assert.Equal(0, tool.CacheTree(Missing));
        Assert.Equal(0, tool.CommitCachedTree());
    }

    [Fact]
    public void FavoritesFolderComesFromShellFolders() {
        // Writes through the full hive path, which creates the Shell Folders key if it is absent.
        Registry.SetValue(@"HKEY_CURRENT_USER\" + ShellFolders, "Favorites", "/home/user/Favorites");
        Assert.Equal("/home/user/Favorites", tool.FavoritesFolder);
    }

    [Fact]
    public void CollatesMatchingValuesPlainAndEncoded() {
        tool.SetStringValue(Key, "colour", "blue", 0);
        tool.SetStringValue(Key, "Cover", "red", 0);
        tool.SetNumericValue(Key, "size", 3);
        // The mask needs "co", at least one more character, and then a final "r". "colour" and
        // "Cover" match without regard to case, while "size" does not. The names are sorted
        // without regard to case, and 'l' sorts before 'v', so the lines are joined as name=value,
        // separated by \r\n.
        Assert.Equal("colour=blue\r\nCover=red", tool.CollateSubKeyValues(Key, "co?*r", 0));
        // Encoding applies to the whole collated text, not to each value, so the result is the
        // Base64 of the same two lines.
        Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("colour=blue\r\nCover=red")), tool.CollateSubKeyValues(Key, "CO*", 1));
    }

    [Fact]
    public void ProfileIsUnlockedWhenTheUserHiveTakesWrites() {
        // The test hive accepts writes, so the probe succeeds and the message is not used.
        Assert.Equal(1, tool.ProfileIsUnlocked("locked"));
    }

    [Fact]
    public void CopiesATreeToTheCurrentUser() {
        tool.Hive = "HKEY_LOCAL_MACHINE";
        tool.SetStringValue(Key, "Name", "top", 0);
        // The nested Sub key checks that the copy descends into subkeys, not just the top key's
        // values.
        tool.SetNumericValue(Key + @"\Sub", "Count", 7);
        Assert.Equal(1, tool.CopyTreeToCurrentUser(Key));
        // The copy lands under the same path in the user hive, so switching back reads the copy
        // rather than the original.
        tool.Hive = "HKEY_CURRENT_USER";
        Assert.Equal("top", tool.GetStringValue(Key, "Name", 0));
        Assert.Equal(7, tool.GetNumericValue(Key + @"\Sub", "Count"));
    }

    [Fact]
    public void CommitPutsTheCachedTreeBack() {
        tool.SetStringValue(Key + @"\Sub", "Name", "cached", 0);
        Assert.Equal(1, tool.CacheTree(Key));
        // Changing the value after caching shows that the cache is a snapshot, which Commit writes
        // back over the change.
        tool.SetStringValue(Key + @"\Sub", "Name", "changed", 0);
        Assert.Equal(1, tool.CommitCachedTree());
        Assert.Equal("cached", tool.GetStringValue(Key + @"\Sub", "Name", 0));
    }
}
