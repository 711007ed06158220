/*
 * Runs example.exe as a child process and checks what it writes to standard error, for an install,
 * an uninstall and a run without AppPath. Each path test first creates its own temporary folder
 * holding an empty assembly file.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class RUICustomActionTests
{
    static string Run(string arguments)
    {
        var startInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.exe"), arguments);
        startInfo.UseShellExecute = false;
        startInfo.RedirectStandardError = true;
        using (var process = Process.Start(startInfo))
        {
            // Standard error is read to the end before WaitForExit, so the child cannot block on a
            // full pipe.
            string error = process.StandardError.ReadToEnd();
            process.WaitForExit();
            return error.Trim();
        }
    }

    static string NewAppFolder()
    {
        // The space in the name makes the path depend on correct quoting; the GUID keeps folders
        // apart between tests.
        string folder = Path.Combine(Path.GetTempPath(), "My App " + Guid.NewGuid());
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, "Agilent.AgilentMr.dll"), new byte[0]);
        return folder;
    }

    [Fact]
    public void InstallRegistersWithTypeLibrary()
    {
        string folder = NewAppFolder();
        // AppPath arrives as "folder/" with its quote marks, yet the expected output has neither
        // quotes nor a doubled slash.
        Assert.Equal("RegAsm " + folder + "/Agilent.AgilentMr.dll /tlb", Run("\"/AppPath=\\\"" + folder + "/\\\"\""));
    }

    [Fact]
    public void UninstallUnregisters()
    {
        string folder = NewAppFolder();
        Assert.Equal("RegAsm " + folder + "/Agilent.AgilentMr.dll /u", Run("/u \"/AppPath=" + folder + "/\""));
    }

    [Fact]
    public void InstallWithoutAppPathReportsMissingAssembly()
    {
        // With no arguments AppPath is never set, so only the bare file name is looked up and the
        // error is expected alongside an InstallException.
        string output = Run("");
        Assert.StartsWith("RegAsm : error RA0000 : Unable to locate input assembly 'Agilent.AgilentMr.dll'", output);
        Assert.Contains("InstallException", output);
    }
}
