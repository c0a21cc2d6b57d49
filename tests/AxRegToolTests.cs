using System;
using System.Windows.Forms;
using AxREGTOOLATLLib;
using Microsoft.Win32;
using Xunit;

public class AxRegToolTests : IDisposable {
    const string Key = @"Software\AxRegToolTests";
    readonly AxRegTool tool = new AxRegTool();

    public AxRegToolTests() {
        ComActivation.Attach(tool);
    }

    public void Dispose() {
        Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        Registry.LocalMachine.DeleteSubKeyTree(Key, false);
    }

    [Fact]
    public void MembersRefuseBeforeTheControlIsAttached() {
        var unattached = new AxRegTool();
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => unattached.Hive = "HKEY_CURRENT_USER");
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => unattached.FavoritesFolder);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => unattached.KeyExists("Software"));
    }

    [Fact]
    public void HiveChoosesWhereKeysGo() {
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
        Assert.Null(Registry.CurrentUser.OpenSubKey(Key).GetValue("Count"));
    }

    [Fact]
    public void MissingKeysGiveEmptyResultsOrThrow() {
        Assert.Equal("", tool.GetStringValue(Key + @"\Missing", "Name", 1));
        Assert.Equal(0, tool.GetNumericValue(Key + @"\Missing", "Name"));
        Assert.Throws<ArgumentException>(() => tool.DeleteKey(Key + @"\Missing"));
    }
}
