using System;
using AxREGTOOLATLLib;

static class Program {
    static void Main(string[] args) {
        var tool = new AxRegTool();
        // On Windows the control attaches itself when its handle is created; here the stand-in does it.
        ComActivation.Attach(tool);
        tool.Hive = "HKEY_CURRENT_USER";
        tool.SetStringValue(args[0], args[1], args[2], 1);
        Console.WriteLine("decoded:   " + tool.GetStringValue(args[0], args[1], 1));
        Console.WriteLine("undecoded: " + tool.GetStringValue(args[0], args[1], 0));
        Console.WriteLine("KeyExists: " + tool.KeyExists(args[0]));
    }
}
