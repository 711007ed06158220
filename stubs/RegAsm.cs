// Stand-in for the .NET Framework's regasm.exe, which Mono does not ship: it registers nothing,
// it checks that the input assembly exists and reports its arguments on standard error.
using System;
using System.IO;

class RegAsm
{
    static int Main(string[] args)
    {
        if (!File.Exists(args[0]))
        {
            Console.Error.WriteLine("RegAsm : error RA0000 : Unable to locate input assembly '" + args[0] + "'");
            return 100;
        }
        // Options such as /u and /tlb are only echoed; regasm.exe acts on them.
        Console.Error.WriteLine("RegAsm " + string.Join(" ", args));
        return 0;
    }
}
