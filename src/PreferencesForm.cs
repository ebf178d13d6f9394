/*
 * Lets the user edit startup, connection port, font and language options. The constructor
 * registers the form in Global.OpenForms, builds the controls and translates their captions, using
 * the designer texts as resource keys. Loading fills the controls from ISIMsettings, falling back
 * to Login defaults and Global.chatFont, and hides the Windows-only startup options on Linux. OK
 * writes the values into ISIMsettings, the Run registry entry and lang.ini and then disposes the
 * form; Cancel only disposes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using IcqSharp.Base;

namespace ISIM 
{
    public partial class PreferencesForm : Form 
    {
		
		public PreferencesForm ()
		{
            new Thread(() =>
            {
                try
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Global.LangManager.currentCulture);
                }
                catch { MessageBox.Show("Invalid culture exception. Please restart ISIM."); }
            }).Start();

            Global.OpenForms.preferencesForm = this;
			InitializeComponent();
			
            // Protocol tab names are fixed and are not translated.
            XmppTab.Text = "Jabber";
            FacebookTab.Text = "Facebook";
            GoogleTalkTab.Text = "Google Talk";
            IcqTab.Text = "Icq";

            // Each caption's designer text is the key passed to Translate, so renaming a caption
            // in the designer needs a matching resource string.
            this.Text = Global.LangManager.Translate(this.Text);

            OkBtn.Text = Global.LangManager.Translate(OkBtn.Text);
            CancelBtn.Text = Global.LangManager.Translate(CancelBtn.Text);

            tabStartup.Text = Global.LangManager.Translate(tabStartup.Text);
            tabLang.Text = Global.LangManager.Translate(tabLang.Text);

            groupBoxStartupOptions.Text = Global.LangManager.Translate(groupBoxStartupOptions.Text);
            AutoConnectChBox.Text = Global.LangManager.Translate(AutoConnectChBox.Text);
            AutoStartupChBox.Text = Global.LangManager.Translate(AutoStartupChBox.Text);

            groupBoxFont.Text = Global.LangManager.Translate(groupBoxFont.Text);
		}
		
		
		void PreferencesFormLoad(object sender, EventArgs e)
		{
            // On Linux the startup controls are hidden, since RegistryManager does nothing there.
            if (Global.IsLinux)
            {
                this.AutoStartupChBox.Visible = false;
                this.AutoConnectOnStartUpLbl.Visible = false;
                this.StartupWithWindowsLbl.Visible = false;
            }
            else
            {
                this.AutoStartupChBox.Checked = Global.RegistryManager.IsOnStartup();
            }

            // Stored ports win; otherwise the Login defaults are shown. The BOSH box receives
            // Login.Jabber.boshUrl.
            if (Global.settingsDictionary["ISIMsettings"].ContainsKey("jabberXmppPort"))
            {
                this.loginFormXmpp.portTextBox.Text = Global.settingsDictionary["ISIMsettings"]["jabberXmppPort"];
            }
            else
            {
                this.loginFormXmpp.portTextBox.Text = Login.Jabber.port;
            }

            if (Global.settingsDictionary["ISIMsettings"].ContainsKey("jabberBoshPort"))
            {
                this.loginFormXmpp.portBoshTextBox.Text = Global.settingsDictionary["ISIMsettings"]["jabberBoshPort"];
            }
            else
            {
                this.loginFormXmpp.portBoshTextBox.Text = Login.Jabber.boshUrl;
            }

            if (Global.settingsDictionary["ISIMsettings"].ContainsKey("fontName"))
            {
                this.FontNameLbl.Text = Global.settingsDictionary["ISIMsettings"]["fontName"];
            }
            else
            {
                this.FontNameLbl.Text = Global.chatFont.Name;
            }

            if (Global.settingsDictionary["ISIMsettings"].ContainsKey("fontSize"))
            {
                this.FontSizeLbl.Text = Global.settingsDictionary["ISIMsettings"]["fontSize"];
            }
            else
            {
                this.FontSizeLbl.Text = Global.chatFont.Size.ToString();
            }

            // Auto-connect stays at its designer state when the setting is absent. A stored value
            // must parse as a bool.
            if (Global.settingsDictionary["ISIMsettings"].ContainsKey("autoConnect"))
            {
                this.AutoConnectChBox.Checked = bool.Parse(Global.settingsDictionary["ISIMsettings"]["autoConnect"]);
            }

            // Items come from LangManager.Languages, and the box shows the culture now in use.
            this.LangComboBox.Items.AddRange(Global.LangManager.Languages.ToArray());
            this.LangComboBox.Text = Global.LangManager.currentCulture;
		}
		
		
		void FontBtnClick(object sender, EventArgs e)
		{
            FontDialog fontDialog = new FontDialog();
            fontDialog.Font = Global.chatFont;
            if (fontDialog.ShowDialog() != DialogResult.Cancel)
            {
                // The chosen font is applied to Global.chatFont at once. Only its name and size
                // text are stored, and only when OK is pressed.
                Global.chatFont = fontDialog.Font;
                this.FontNameLbl.Text = fontDialog.Font.Name;
                this.FontSizeLbl.Text = fontDialog.Font.Size.ToString();
            }
		}
		
		
		void OkBtnClick(object sender, EventArgs e)
		{
            if (!Global.IsLinux)
            {
                Global.RegistryManager.SetOnStartup(AutoStartupChBox.Checked);
            }
            // The choice is only written to lang.ini and takes effect when that file is read
            // again.
            Global.LangManager.SaveLangToFile(LangComboBox.Text);

            // ISIMsettings keeps text only: the auto-connect flag is stored as the bool's
            // ToString, and the ports and font values as entered.
            Global.ChangeISIMsettings("autoConnect", AutoConnectChBox.Checked.ToString());

            Global.ChangeISIMsettings("jabberXmppPort", this.loginFormXmpp.portTextBox.Text);
            Global.ChangeISIMsettings("jabberBoshPort", this.loginFormXmpp.portBoshTextBox.Text);

            Global.ChangeISIMsettings("fontName", this.FontNameLbl.Text);
            Global.ChangeISIMsettings("fontSize", this.FontSizeLbl.Text);

            this.Dispose();
		}
		
		
		
		void CancelBtnClick(object sender, EventArgs e)
		{
			this.Dispose();
		}
		
		
	}
}
