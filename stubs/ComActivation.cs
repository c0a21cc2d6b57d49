// Stand-in for COM activation, which this machine lacks: creates the loaded class whose [Guid] is the
// control's CLSID and attaches it to the AxHost, as AxHost does after CoCreateInstance on Windows.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

public static class ComActivation {
    public static void Attach(AxHost control) {
        var clsid = new Guid(((AxHost.ClsidAttribute)Attribute.GetCustomAttribute(control.GetType(), typeof(AxHost.ClsidAttribute))).Value);
        var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.GUID == clsid);
        var flags = BindingFlags.Instance | BindingFlags.NonPublic;
        typeof(AxHost).GetField("instance", flags).SetValue(control, Activator.CreateInstance(type));
        typeof(AxHost).GetMethod("AttachInterfaces", flags).Invoke(control, null);
    }
}
