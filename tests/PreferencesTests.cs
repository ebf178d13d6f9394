/*
 * Checks that OK in the Preferences window stores the Jabber port, autoconnect, chat font and
 * language. The fields are set and OK is clicked on the UI thread; the finally block deletes
 * lang.ini and removes the stored keys so later tests start from the defaults.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ISIM.Tests
{
    public class PreferencesTests : AppTest
    {
        [Fact]
        public void OkStoresFontLanguageAutoconnectAndJabberPort()
        {
            // The chat font is set first so the font name and size stored by OK are known.
            Global.chatFont = new Font(FontFamily.GenericSansSerif, 10f);
            App.Click("preferencesMenuItem");
            Form preferences = App.WaitForForm(f => f is PreferencesForm, "the Preferences window");
            App.Ui(() =>
            {
                ((TextBox)preferences.Controls.Find("portTextBox", true)[0]).Text = "5333";
                ((CheckBox)preferences.Controls.Find("AutoConnectChBox", true)[0]).Checked = true;
                ((ComboBox)preferences.Controls.Find("LangComboBox", true)[0]).Text = "cs-CZ";
                ((Button)preferences.Controls.Find("OkBtn", true)[0]).PerformClick();
            });
            try
            {
                Assert.Equal("5333", Global.settingsDictionary["ISIMsettings"]["jabberXmppPort"]);
                Assert.Equal("True", Global.settingsDictionary["ISIMsettings"]["autoConnect"]);
                Assert.Equal(FontFamily.GenericSansSerif.Name, Global.settingsDictionary["ISIMsettings"]["fontName"]);
                Assert.Equal(10f.ToString(), Global.settingsDictionary["ISIMsettings"]["fontSize"]);
                // The chosen language goes to the first line of lang.ini, not into the settings
                // dictionary.
                Assert.Equal("cs-CZ", File.ReadLines(Global.appDataFolder + "lang.ini").First());
            }
            finally
            {
                File.Delete(Global.appDataFolder + "lang.ini");
                // jabberBoshPort is removed as well, since OK may have stored it along with the
                // XMPP port.
                foreach (string key in new[] { "jabberXmppPort", "jabberBoshPort", "autoConnect", "fontName", "fontSize" })
                {
                    Global.settingsDictionary["ISIMsettings"].Remove(key);
                }
            }
        }
    }
}
