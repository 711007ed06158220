/*
 * Registers a DLL from the install folder for COM, including its type library, by running the
 * current runtime's regasm.exe as an installer custom action, and unregisters it on uninstall.
 * Each override first runs the base installer, then builds the DLL path from the AppPath context
 * parameter, starts regasm with no window and waits for it to finish.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;

namespace VBRUICustomAction
{
    /// <summary>
    /// RunInstaller(true) lets install tooling find and run this class.
    /// </summary>
    [RunInstallerAttribute(true)]
    public class RUICustomAction : System.Configuration.Install.Installer {
        private System.ComponentModel.IContainer components;

        public RUICustomAction()
        {
            InitializeComponent();
        }

        //Override the 'Dispose' method to clean up the component container.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThroughAttribute()]
 private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);
            // Regasm 
            string Argument;
            System.Diagnostics.Process regasmProcess;
            System.Diagnostics.ProcessStartInfo startInfo;
          
            // GetRuntimeDirectory ends with a directory separator, so the file name can be
            // appended directly.
            string regasmPath = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory() + "regasm.exe";

            // A null AppPath becomes empty, leaving a bare file name; quotes are stripped because
            // the path is wrapped in quotes below. The value must end in a backslash, since the
            // DLL name is appended directly: C:\App\ gives C:\App\ followed by the DLL name.
            string pathToAssembly = (Context.Parameters["AppPath"] ?? string.Empty).Replace("\"", string.Empty);
            Argument = "\"" + pathToAssembly + "Agilent.AgilentMr.dll\" /tlb";
            startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.CreateNoWindow = true;
            startInfo.Arguments = Argument;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.FileName = regasmPath;
            regasmProcess = System.Diagnostics.Process.Start(startInfo);
            // Reading redirected output to the end before WaitForExit keeps regasm from blocking
            // on a full pipe.
            regasmProcess.StandardOutput.ReadToEnd();
            regasmProcess.WaitForExit();
            // A nonzero exit throws InstallException, which fails the install.
            if (regasmProcess.ExitCode != 0)
                throw new InstallException(regasmPath + " exited with code " + regasmProcess.ExitCode);
        }

        public override void Uninstall(System.Collections.IDictionary mySavedState)
        {
            base.Uninstall(mySavedState);
            // Regasm 
            string Argument;
            System.Diagnostics.Process regasmProcess;
            System.Diagnostics.ProcessStartInfo startInfo;
            string regasmPath = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory() + "regasm.exe";
            string pathToAssembly = (Context.Parameters["AppPath"] ?? string.Empty).Replace("\"", string.Empty);
            // The exit code is not checked here, so uninstall goes on even if unregistering fails.
            Argument = "\"" + pathToAssembly + "Agilent.AgilentMr.dll\" /u";
            startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.CreateNoWindow = true;
            startInfo.Arguments = Argument;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.FileName = regasmPath;
            regasmProcess = System.Diagnostics.Process.Start(startInfo);
            regasmProcess.StandardOutput.ReadToEnd();
            regasmProcess.WaitForExit();
        }
    }
}
