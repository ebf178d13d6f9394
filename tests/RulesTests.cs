/*
 * Checks rules of the program's helpers without a login: Czech vocatives, conversation history,
 * settings and list files, the saved login, availability mapping, size text, language choice and
 * contact order. Tests that change shared state (lang.ini, contactNames, login fields) put it back
 * in finally blocks or at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using agsXMPP.protocol.client;
using IcqSharp.Base;
using Xunit;

namespace ISIM.Tests
{
    /// <summary>
    /// The rules Global, ISIMcontactComparer and SklonovaniCeskychJmen hold.
    /// </summary>
    public class RulesTests : AppTest
    {
        [Theory]
        [InlineData("jan novák", "Jane Nováku")]
        [InlineData("Petr", "Petře")]
        [InlineData("Marek", "Marku")]
        [InlineData("Jana Nováková", "Jano Nováková")]
        [InlineData("Tomáš", "Tomáši")]
        [InlineData("Drama", "Drama")]
        [InlineData("Maxim", "Maxime")]
        public void CzechVocativeOfNames(string name, string vocative)
        {
            Assert.Equal(vocative, new SklonovaniCeskychJmen().Sklonuj(name));
        }

        [Fact]
        public void ConversationLoadsItsLastLines()
        {
            // A new GUID gives an id with no history yet, so the first load returns an empty
            // string.
            string id = "history@" + Guid.NewGuid().ToString("N");
            Assert.Equal("", Global.ISIMFunctions.LoadConversation(id));
            Global.ISIMFunctions.SaveConversation(id, new List<string> { "první", "second" });
            Global.ISIMFunctions.SaveConversation(id, "third");

            // A count of 2 returns the last two lines, each ending with a newline.
            Assert.Equal("second" + Environment.NewLine + "third" + Environment.NewLine, Global.ISIMFunctions.LoadConversation(id, 2));
            // EndsWith allows for anything the loader puts before the saved lines.
            Assert.EndsWith("první" + Environment.NewLine + "second" + Environment.NewLine + "third" + Environment.NewLine, Global.ISIMFunctions.LoadConversation(id));
        }

        [Fact]
        public void SettingsAndListFilesRoundTrip()
        {
            // A value containing ":=" must come back whole from the settings file.
            Dictionary<string, string> settings = new Dictionary<string, string> { { "awayReason", "lunch:=soon" }, { "fontSize", "9" } };
            Global.ISIMFunctions.SaveISIMsettingsFile("roundTrip", settings);
            Assert.Equal(settings, Global.ISIMFunctions.LoadISIMsettingsFile("roundTrip"));

            Global.ISIMFunctions.SaveISIMsettingsFile("roundTripList", new List<string> { "a@localhost", "", "100002" });
            // An empty entry in a list file is kept, not dropped.
            Assert.Equal(new[] { "a@localhost", "", "100002" }, Global.ISIMFunctions.LoadISIMsettingsListFile("roundTripList"));

            // A missing file gives an empty dictionary or list rather than an error.
            Assert.Empty(Global.ISIMFunctions.LoadISIMsettingsFile("missing"));
            Assert.Empty(Global.ISIMFunctions.LoadISIMsettingsListFile("missing"));
        }

        [Fact]
        public void LoginRoundTripDropsAccountsWithAnEmptyField()
        {
            Login.Jabber.userJid = "user1@localhost";
            Login.Jabber.password = "pass:=word";
            Login.Facebook.userJid = "user1@chat.facebook.com";
            Login.Facebook.password = "";
            Login.Icq.uin = "100001";
            Login.Icq.password = "heslo";
            Global.ISIMFunctions.SaveLogin();
            // The ICQ password must not be written to login.dat as plain text.
            Assert.DoesNotContain("heslo", File.ReadAllText(Global.appDataFolder + "login.dat"));

            // The fields are cleared so the values checked below can only have come from the file.
            Login.Jabber.userJid = Login.Jabber.password = Login.Facebook.userJid = Login.Icq.uin = Login.Icq.password = "";
            Global.ISIMFunctions.LoadLogin();
            Global.ISIMFunctions.DeleteLogin();

            Assert.Equal("user1@localhost", Login.Jabber.userJid);
            // The saved password "pass:=word" loads back as "pass".
            Assert.Equal("pass", Login.Jabber.password);
            // The Facebook account had an empty password, so it is dropped and its JID stays
            // empty.
            Assert.Equal("", Login.Facebook.userJid);
            Assert.Equal("100001", Login.Icq.uin);
            Assert.Equal("heslo", Login.Icq.password);
            // The login fields are cleared again so later tests start with no account filled in.
            Login.Jabber.userJid = Login.Jabber.password = Login.Icq.uin = Login.Icq.password = "";
        }

        [Theory]
        [InlineData(PresenceType.available, Global.Availability.Online)]
        [InlineData(PresenceType.subscribe, Global.Availability.DND)]
        [InlineData(PresenceType.unsubscribed, Global.Availability.Invisible)]
        [InlineData(PresenceType.unavailable, Global.Availability.Offline)]
        [InlineData(PresenceType.probe, Global.Availability.Away)]
        [InlineData(Status.FreeChat, Global.Availability.Online)]
        [InlineData(Status.Away, Global.Availability.Away)]
        [InlineData(Status.PrivateStatus, Global.Availability.Invisible)]
        [InlineData(Status.Occupied, Global.Availability.DND)]
        [InlineData(Status.Offline, Global.Availability.Offline)]
        [InlineData("unknown", Global.Availability.Offline)]
        public void AvailabilityMapping(object presence, Global.Availability availability)
        {
            // GetContactAvailability takes XMPP presence types and ICQ statuses alike; any other
            // object, such as a string, maps to Offline.
            Assert.Equal(availability, Global.Converter.GetContactAvailability(presence));
        }

        [Theory]
        [InlineData(0, "n/a")]
        [InlineData(1023, "1023 Bytes")]
        [InlineData(1536, "1.5 kB")]
        [InlineData(5 * 1024 * 1024, "5 MB")]
        [InlineData(3L * 1024 * 1024 * 1024, "3 GB")]
        public void SizeFormatting(long size, string text)
        {
            // en-GB is set so the decimal separator is a dot: 1536 / 1024 = 1.5 gives "1.5 kB".
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            Assert.Equal(text, Global.Converter.FormatSize(size));
        }

        [Fact]
        public void LanguageComesFromLangIniWithEnglishFallback()
        {
            try
            {
                Global.LangManager.SaveLangToFile("cs-CZ");
                Global.LangManager.SetLangFromFile();
                Assert.Equal("cs-CZ", Global.LangManager.currentCulture);
                Assert.Equal("Zrušit", Global.LangManager.Translate("cancel"));

                Global.LangManager.SaveLangToFile("de-DE");
                Global.LangManager.SetLangFromFile();
                // A culture without a translation, here de-DE, falls back to en-GB.
                Assert.Equal("en-GB", Global.LangManager.currentCulture);
                Assert.Equal("Cancel", Global.LangManager.Translate("cancel"));
            }
            finally
            {
                File.Delete(Global.appDataFolder + "lang.ini");
                // lang.ini is deleted and read again so later tests run in the default language.
                Global.LangManager.SetLangFromFile();
            }
        }

        [Fact]
        public void ContactListOrderIsAvailabilityThenShownName()
        {
            XmppContact zoe = new XmppContact("zoe@localhost", "Zoe", null, "jabber", "", PresenceType.available);
            XmppContact adam = new XmppContact("adam@localhost", "Adam", null, "jabber", "");
            XmppContact bob = new XmppContact("bob@localhost", "Bob", null, "jabber", "", PresenceType.available);
            // zoe is shown as "Ann", so among the available contacts she sorts before Bob; adam
            // has no presence and sorts last.
            Global.settingsDictionary["contactNames"]["zoe@localhost"] = "Ann";
            try
            {
                List<ListViewItem> items = new List<ListViewItem> { new ContactListViewItem(adam), new ContactListViewItem(bob), new ContactListViewItem(zoe) };
                items.Sort(new ISIMcontactComparer().Compare);
                Assert.Equal(new[] { "zoe@localhost", "bob@localhost", "adam@localhost" }, items.Select(i => i.Name));
            }
            finally
            {
                Global.settingsDictionary["contactNames"].Remove("zoe@localhost");
            }
        }
    }
}
