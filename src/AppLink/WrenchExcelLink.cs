using System;
using System.Diagnostics;
using System.IO;

namespace AppLink
{
    /// <summary>
    /// Opens an exported file in the system's spreadsheet program.
    /// </summary>
    /// <remarks>
    /// ConnectToExcel chooses how the file will be opened: through the desktop's file
    /// association (xdg-open on Linux and other Unix systems, the shell on Windows).
    /// OpenTextFile then opens the file that way.
    /// </remarks>
    public class WrenchExcelLink
    {
        /// <summary>
        /// How the spreadsheet program is shown.
        /// </summary>
        public enum ShowMode
        {
            Normal = 0
        }

        /// <summary>
        /// Result of OpenTextFile.
        /// </summary>
        public enum ReturnCodes
        {
            rcFAILURE = 0,
            rcSUCCESS = 1
        }

        /// <summary>
        /// Seconds to wait for xdg-open to report whether it could hand the file over.
        /// </summary>
        private const int iOpenTimeoutSeconds = 10;

        private ShowMode eShowMode = ShowMode.Normal;
        private string sLauncher = null;

        /// <summary>
        /// Chooses the program that opens files and how it is shown.
        /// </summary>
        /// <param name="eMode">How the program is shown.</param>
        /// <param name="sFilePath">Set to the launcher used (xdg-open), or empty when the Windows
        /// shell opens the file.</param>
        public void ConnectToExcel(ShowMode eMode, ref string sFilePath)
        {
            eShowMode = eMode;
            sLauncher = IsUnix() ? "xdg-open" : string.Empty;
            sFilePath = sLauncher;
        }

        /// <summary>
        /// Opens a tab-separated text file in the spreadsheet program.
        /// </summary>
        /// <param name="sFile">The file to open.</param>
        /// <param name="sFilePath">Set to the file opened, or to why it could not be opened.</param>
        /// <returns>rcSUCCESS when the file was handed to the program, otherwise rcFAILURE.</returns>
        public ReturnCodes OpenTextFile(string sFile, ref string sFilePath)
        {
            try
            {
                if (string.IsNullOrEmpty(sFile) || !File.Exists(sFile))
                {
                    sFilePath = "File not found: " + sFile;
                    return ReturnCodes.rcFAILURE;
                }
                if (sLauncher == null)
                {
                    string sDummy = string.Empty;
                    ConnectToExcel(eShowMode, ref sDummy);
                }

                string sFullName = Path.GetFullPath(sFile);
                if (sLauncher.Length == 0)
                {
                    // Windows: the shell opens the file with the program registered for it.
                    ProcessStartInfo oStart = new ProcessStartInfo(sFullName);
                    oStart.UseShellExecute = true;
                    oStart.WindowStyle = ProcessWindowStyle.Normal;
                    Process.Start(oStart);
                }
                else
                {
                    // xdg-open returns 0 once the file is handed to the desktop's program and a
                    // non-zero code when there is none (or no desktop). Some desktops run the
                    // program in the foreground, so one still running after the wait is open.
                    ProcessStartInfo oStart = new ProcessStartInfo(sLauncher, "\"" + sFullName.Replace("\"", "\\\"") + "\"");
                    oStart.UseShellExecute = false;
                    oStart.CreateNoWindow = true;
                    using (Process oProc = Process.Start(oStart))
                    {
                        if (oProc == null || (oProc.WaitForExit(iOpenTimeoutSeconds * 1000) && oProc.ExitCode != 0))
                        {
                            sFilePath = "No program could open " + sFullName;
                            return ReturnCodes.rcFAILURE;
                        }
                    }
                }
                sFilePath = sFullName;
                return ReturnCodes.rcSUCCESS;
            }
            catch (Exception exp)
            {
                // For example no xdg-open installed, or no program registered for the file.
                sFilePath = exp.Message;
                return ReturnCodes.rcFAILURE;
            }
        }

        /// <summary>
        /// True on Linux, macOS and other Unix systems (also under Mono).
        /// </summary>
        private static bool IsUnix()
        {
            PlatformID ePlatform = Environment.OSVersion.Platform;
            return ePlatform == PlatformID.Unix || ePlatform == PlatformID.MacOSX || (int)ePlatform == 128;
        }
    }
}
