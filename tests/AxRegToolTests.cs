using System.Windows.Forms;
using AxREGTOOLATLLib;
using Xunit;

public class AxRegToolTests {
    [Fact]
    public void MembersRefuseBeforeTheControlIsAttached() {
        var tool = new AxRegTool();
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => tool.Hive = "HKEY_CURRENT_USER");
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => tool.FavoritesFolder);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => tool.KeyExists("Software"));
    }
}
