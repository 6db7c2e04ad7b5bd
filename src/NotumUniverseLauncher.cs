/*
 * Starts a PowerShell script that sits beside the executable, in a hidden window, and returns
 * without waiting for it; a missing script or a failed start shows an error box and returns 1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

internal static class NotumUniverseLauncher {
    [STAThread]
    private static int Main() {
        string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
        string scriptPath = Path.Combine(baseDirectory, "Open-NotumLauncher.ps1");
        // A full path under the system directory, so PATH is not searched for powershell.exe.
        string powerShellPath = Path.Combine(Environment.SystemDirectory, @"WindowsPowerShell\v1.0\powershell.exe");

        try {
            // A missing script becomes an exception, so it reaches the same message box as a
            // failed start.
            if (!File.Exists(scriptPath)) {
                throw new FileNotFoundException("Open-NotumLauncher.ps1");
            }

            ProcessStartInfo startInfo = new ProcessStartInfo {
                FileName = powerShellPath,
                Arguments = "-NoLogo -NoProfile -STA -ExecutionPolicy RemoteSigned -File \"" + scriptPath + "\"",
                WorkingDirectory = baseDirectory,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            // Only the returned handle is disposed here; the script keeps running after this
            // returns 0.
            using (Process process = Process.Start(startInfo)) {
                return 0;
            }
        } catch (Exception ex) {
            MessageBox.Show(ex.Message, "Notum Universe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 1;
        }
    }
}
