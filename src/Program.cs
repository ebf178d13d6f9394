/*
 * Starts the application by loading the interface language. On Windows it exits unless the
 * registry records a .NET 3.5 service pack. On Linux it opens the main form directly. On Windows
 * it opens the main form only when this is the sole running copy, and otherwise hands off to
 * Global.SingleInstance.ShowForm.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using Microsoft.Win32;

namespace ISIM
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main ()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The language loads first so that the framework error dialog below is already
            // translated.
            Global.LangManager.SetLangFromFile();

            if (!Global.IsLinux)
            {
                RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v3.5");
                object spValue = key != null ? key.GetValue("SP") : null;
                string SPVersion = spValue != null ? spValue.ToString() : null;
                // A missing key, a missing SP value or an SP of "0" all count as unavailable.
                // Answering Yes opens the download page, and either way Main returns.
                if (string.IsNullOrEmpty(SPVersion) || SPVersion == "0")
                {
                    if (MessageBox.Show(Global.LangManager.Translate("netFrameworkIsNotAvailable"), Global.LangManager.Translate("error"),MessageBoxButtons.YesNo,MessageBoxIcon.Error) == DialogResult.Yes)
                        Process.Start("http://www.microsoft.com/download/en/details.aspx?id=22");
                    return;
                }
            }
            string processName = Process.GetCurrentProcess().ProcessName;
            if (Global.IsLinux)
            {
                Global.OpenForms.mainForm = new MainForm();
                Application.Run(Global.OpenForms.mainForm);
                return;
            }

            bool singleInstanceCheck;
            // singleInstanceCheck is true only if this call created the named mutex.
            Mutex mutex = new Mutex(true, Global.appName, out singleInstanceCheck);

            // Both tests must pass: the mutex is new, and exactly one process, this one, has this
            // name.
            if (singleInstanceCheck && Process.GetProcessesByName(processName).Length == 1)
            {
                mutex.ReleaseMutex();
                Global.OpenForms.mainForm = new MainForm();
                Application.Run(Global.OpenForms.mainForm);
                return;
            }
            // Another copy exists, so Main ends here without starting its own message loop.
            Global.SingleInstance.ShowForm();
        }
    }
}
