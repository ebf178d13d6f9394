using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ISIM.Tests
{
    /// <summary>
    /// Runs the program's main window on a UI thread of its own, as Program.Main does, with the
    /// data folder in a new temporary folder and the stand-in servers of stubs/ started.
    /// </summary>
    public static class App
    {
        static Thread uiThread;

        static App()
        {
            Global.appRunPath = Path.GetDirectoryName(typeof(App).Assembly.Location) + Path.DirectorySeparatorChar;
            Global.appDataFolder = Path.Combine(Path.GetTempPath(), "isim-tests-" + Process.GetCurrentProcess().Id) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Global.appDataFolder);
            Environment.SetEnvironmentVariable("XMPP_HOST", "localhost");
            Application.EnableVisualStyles();
            // Servers left running by the README's start hold the ports; the tests run their own
            // in the data folder, apart from the ICQ contact lists that the user's runs built.
            Servers("stop", null);
            Servers("start", Global.appDataFolder);
            AppDomain.CurrentDomain.ProcessExit += delegate
            {
                Servers("stop", Global.appDataFolder);
                Directory.Delete(Global.appDataFolder, true);
            };
        }

        /// <summary>
        /// Runs stubs/servers.sh with its folder; null is the script's own default.
        /// </summary>
        static void Servers(string command, string folder)
        {
            string script = Path.GetFullPath(Path.Combine(Global.appRunPath, "..", "..", "..", "..", "stubs", "servers.sh"));
            ProcessStartInfo info = new ProcessStartInfo("bash", "\"" + script + "\" " + command) { UseShellExecute = false };
            info.EnvironmentVariables.Remove("ISIM_SERVERS_DIR");
            if (folder != null)
            {
                info.EnvironmentVariables["ISIM_SERVERS_DIR"] = folder;
            }
            Process process = Process.Start(info);
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }

        public static MainForm Main
        {
            get
            {
                if (Global.OpenForms.mainForm == null || Global.OpenForms.mainForm.IsDisposed)
                {
                    Start();
                }
                return Global.OpenForms.mainForm;
            }
        }

        /// <summary>
        /// Opens the main window as Program.Main does and waits until it is shown.
        /// </summary>
        public static void Start()
        {
            Global.LangManager.SetLangFromFile();
            ManualResetEvent shown = new ManualResetEvent(false);
            uiThread = new Thread(() =>
            {
                Global.LangManager.SetLangFromFile();
                Global.OpenForms.mainForm = new MainForm();
                Global.OpenForms.mainForm.Shown += delegate { shown.Set(); };
                Application.Run(Global.OpenForms.mainForm);
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            Assert.True(shown.WaitOne(30000), "the main window did not show");
        }

        /// <summary>
        /// Closes the main window as the user does, which saves the settings and disconnects.
        /// </summary>
        public static void Stop()
        {
            if (Global.OpenForms.mainForm == null)
            {
                return;
            }
            Ui(() =>
            {
                if (Global.OpenForms.chatForm != null)
                {
                    Global.OpenForms.chatForm.Close();
                }
                Global.OpenForms.mainForm.Close();
            });
            WaitForExit();
        }

        /// <summary>
        /// Waits until the main window has closed and its thread has ended.
        /// </summary>
        public static void WaitForExit()
        {
            Assert.True(uiThread.Join(30000), "the main window did not close");
            Global.OpenForms.mainForm = null;
        }

        public static void Restart()
        {
            Stop();
            Start();
        }

        public static void Ui(Action action)
        {
            Main.Invoke(action);
        }

        public static T Ui<T>(Func<T> function)
        {
            return (T)Main.Invoke(function);
        }

        /// <summary>
        /// Waits until the condition, checked on the UI thread, holds.
        /// </summary>
        public static void Until(Func<bool> condition, string what, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Ui(condition))
            {
                Assert.True(DateTime.Now < end, "timed out waiting for: " + what);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Clicks a menu item of the main window the way the user does, without waiting for the
        /// dialogs it may open.
        /// </summary>
        public static void Click(string menuItemName)
        {
            Ui(() => Main.BeginInvoke(new Action(MenuItem(Main.MainMenuStrip.Items.Cast<ToolStripItem>().Concat(Main.contactListView.ContextMenuStrip.Items.Cast<ToolStripItem>()), menuItemName).PerformClick)));
        }

        static ToolStripMenuItem MenuItem(System.Collections.Generic.IEnumerable<ToolStripItem> items, string name)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                ToolStripMenuItem found = item.Name == name ? item : MenuItem(item.DropDownItems.Cast<ToolStripItem>(), name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static Form WaitForForm(Func<Form, bool> match, string what)
        {
            Form form = null;
            Until(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(match)) != null, what);
            return form;
        }

        /// <summary>
        /// Answers the input dialog that is open, as the user does: types the text and presses OK.
        /// </summary>
        public static void Answer(string text)
        {
            Form dialog = WaitForForm(f => f.Modal && f.Controls.OfType<TextBox>().Any(), "an input dialog");
            Ui(() =>
            {
                dialog.Controls.OfType<TextBox>().First().Text = text;
                dialog.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
            });
        }

        /// <summary>
        /// Fills the Protocols window as the user does and presses connect; empty fields log out.
        /// </summary>
        public static void LogIn(string jabber = "", string facebook = "", string google = "", string icq = "", string password = "password")
        {
            Click("protocolsMenuItem");
            Form form = WaitForForm(f => f is ProtocolsForm, "the Protocols window");
            Ui(() =>
            {
                string[] fields = { "jabberName", jabber, "facebookEmail", facebook, "googleEmail", google, "icqUin", icq };
                for (int i = 0; i < fields.Length; i += 2)
                {
                    form.Controls.Find(fields[i], true)[0].Text = fields[i + 1];
                    form.Controls.Find(fields[i].Replace("Name", "Password").Replace("Email", "Password").Replace("Uin", "Password"), true)[0].Text = fields[i + 1] == "" ? "" : password;
                }
                ((Button)form.Controls.Find("connectButton", true)[0]).PerformClick();
            });
        }

        /// <summary>
        /// Selects the contact in the list and clicks an item of its contact menu.
        /// </summary>
        public static void ClickContactMenu(string id, string menuItemName)
        {
            Ui(() => Item(id).Selected = true);
            Click(menuItemName);
        }

        /// <summary>
        /// Presses a button of the message box that is open and gives back its texts.
        /// </summary>
        public static string AnswerMessageBox(string button)
        {
            Form box = WaitForForm(f => f.Modal && !f.Controls.OfType<TextBox>().Any(), "a message box");
            return Ui(() =>
            {
                string texts = string.Join("\n", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
                return texts;
            });
        }

        /// <summary>
        /// Empties the Protocols window and connects: every account is disconnected and its
        /// contacts leave the list.
        /// </summary>
        public static void LogOut()
        {
            LogIn();
            Until(() => Main.jabber == null && Main.fb == null && Main.gt == null && Main.icq == null && Main.contactListView.Items.Count == 0, "logged out");
        }

        public static ContactListViewItem Item(string id)
        {
            return Ui(() => Main.contactListView.Items[id] as ContactListViewItem);
        }

        public static string GroupOf(string id)
        {
            return Ui(() => Main.contactListView.Items.ContainsKey(id) && Main.contactListView.Items[id].Group != null ? Main.contactListView.Items[id].Group.Name : null);
        }
    }

    /// <summary>
    /// Base of every test class: the test process is set up before the first test.
    /// </summary>
    public abstract class AppTest
    {
        protected AppTest()
        {
            Assert.NotNull(App.Main);
        }
    }
}
