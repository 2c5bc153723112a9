/*
 * Hides its own window, then polls every ten seconds until every process named "gu" found at start
 * has exited, then deletes the folder named by the first argument under both GU_DX9 and GU_DX10
 * Resources in the current directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace cleaner
{
    class Program
    {
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        static void Main(string[] args)
        {
            Process cur = Process.GetCurrentProcess();
            IntPtr winHandle = cur.MainWindowHandle;
            if (winHandle != IntPtr.Zero)
            {
                // Command 0 hides the window.
                ShowWindow(winHandle, 0);
            }

            if (args.Length <= 0) return;

            // The list is taken once, so later "gu" processes are not awaited.
            var proc = Process.GetProcessesByName("gu");
            if (proc == null) return;

            bool IsAllExited;
            do
            {
                Thread.Sleep(10000);
                IsAllExited = true;

                // An empty list skips this body, ending the outer loop after one sleep.
                foreach (var p in proc)
                {
                    // Tests every process, not just p, so deletion waits until all have exited.
                    if (Array.Exists(proc, q => !q.HasExited))
                    {
                        IsAllExited = false;
                        break;
                    }

                    string dirPath = Path.Combine(Directory.GetCurrentDirectory(), "GU_DX9", "Resources", args[0]);
                    if (Directory.Exists(dirPath))
                        Directory.Delete(dirPath, true);

                    dirPath = Path.Combine(Directory.GetCurrentDirectory(), "GU_DX10", "Resources", args[0]);
                    if (Directory.Exists(dirPath))
                        Directory.Delete(dirPath, true);
                }

            } while (!IsAllExited);
        }
    }
}
