// Does the setup program's part: creates the custom action, hands it AppPath and calls Install or Uninstall.
// Usage: example.exe [/u] /AppPath=<folder>
using System.Collections;
using System.Configuration.Install;
using VBRUICustomAction;

class Program
{
    static void Main(string[] args)
    {
        var action = new RUICustomAction();
        // Set before the loop, which stores AppPath in its Parameters.
        action.Context = new InstallContext();
        bool uninstall = false;
        foreach (string arg in args)
        {
            // AppPath keeps all text after the equals sign, including a trailing slash.
            if (arg == "/u")
                uninstall = true;
            else if (arg.StartsWith("/AppPath="))
                action.Context.Parameters["AppPath"] = arg.Substring("/AppPath=".Length);
        }
        if (uninstall)
            action.Uninstall(new Hashtable());
        else
            action.Install(new Hashtable());
    }
}
