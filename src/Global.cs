/*
 * Holds the messenger's shared state and helpers in one static class with nested static classes.
 * Chat text flows through ISIMFunctions. SendChatMessage passes text to the XMPP or ICQ connection
 * and echoes it through AddChatMessage, which opens or reuses the single ChatForm, marks unread
 * tabs and starts Elis replies. The contact list, chat tabs and dialogs are reached through the
 * form references in OpenForms, and changes to them are marshalled onto their UI thread with
 * Invoke or BeginInvoke. Settings, banned contacts, custom names and special lists live in
 * dictionaries seeded by the static constructor; the helpers read and write ':='-separated .ini
 * files, conversations, cached avatars and a login file under the per-user data folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Net;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Net.Mail;
using agsXMPP;
using agsXMPP.Xml.Dom;
using agsXMPP.protocol;
using agsXMPP.protocol.client;
using agsXMPP.protocol.iq.vcard;
using IcqSharp.Base;
using System.Media;

namespace ISIM
{
    public static class Global
    {
        public static bool disconnected = true;

        /// <summary>
        /// The user's own sender name. AddChatMessage compares from against it to tell the user's
        /// text from a contact's, and SendChatMessage echoes sent text under it.
        /// </summary>
        public static string myNick;

        /// <summary>
        /// Sender name for messages the program adds itself, such as send failures, banned replies
        /// and availability reminders. AddChatMessage never asks Elis to answer text from this
        /// sender.
        /// </summary>
        public static string ISIM = "ISIM";
        public static string appName = "ISIM messenger";
        public static string developerEmail = "developer@mail.example";
        /// <summary>
        /// Ends with a separator, so the sounds, graphics and updater paths are appended directly.
        /// </summary>
        public static string appRunPath = Application.StartupPath + Path.DirectorySeparatorChar;
        /// <summary>
        /// Ends with a separator, so names such as "login.dat" are appended directly. The static
        /// constructor creates the folder before any helper uses it.
        /// </summary>
        public static string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + appName + Path.DirectorySeparatorChar;

        public static Font chatFont = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);

        public static bool elisActivated = false;

        /// <summary>
        /// These flags are set by ChangeMyAvailability. dnd also mutes PlaySound and keeps
        /// OpenChatForm from activating a new chat window.
        /// </summary>
        public static bool awayAuto = false;
        public static bool away = false;
        public static bool dnd = false;

        /// <summary>
        /// The static constructor creates the ISIMsettings, bannedList and contactNames sections,
        /// and the code reads them with the indexer, so they must exist. bannedList maps an id to a
        /// block reason, and contactNames maps an id to a custom name.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> settingsDictionary = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Lists of contact ids: remindWhenAvailable holds one-time online reminders, and
        /// favouriteList holds the contacts kept in the favourite group.
        /// </summary>
        public static Dictionary<string, List<string>> userSpecialList = new Dictionary<string, List<string>>();

        /// <summary>
        /// Offline is the fallback value in GetContactAvailability and GetContactAvailabilityImage.
        /// </summary>
        public enum Availability
        {
            Online = 1, 
            Away = 2, 
            DND = 3, 
            Invisible = 4, 
            Blocked = 5, 
            Offline = 6, 
            Conference = 7
        };

        /// <summary>
        /// Checked before Windows-only calls such as the user32 imports and the registry.
        /// </summary>
        public static bool IsLinux
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Unix;
            }
        }

        /// <summary>
        /// Runs before Global is first used, so the data folder and every named section exist
        /// before any helper indexes them.
        /// </summary>
        static Global()
        {
            if (!Directory.Exists(Global.appDataFolder))
            {
                Directory.CreateDirectory(Global.appDataFolder);
            }

            settingsDictionary.Add("ISIMsettings", new Dictionary<string, string>());
            settingsDictionary.Add("bannedList", new Dictionary<string, string>());
            settingsDictionary.Add("contactNames", new Dictionary<string, string>());

            userSpecialList.Add("remindWhenAvailable", new List<string>());
            userSpecialList.Add("favouriteList", new List<string>());
        }

        /// <summary>
        /// Inserts the key or replaces its value. Values are always stored as text, so bool
        /// settings are later read back with bool.Parse.
        /// </summary>
        public static void ChangeISIMsettings(string key, string value)
        {
            if (Global.settingsDictionary["ISIMsettings"].ContainsKey(key))
            {
                Global.settingsDictionary["ISIMsettings"][key] = value;
            }
            else
            {
                Global.settingsDictionary["ISIMsettings"].Add(key, value);
            }
        }


        /// <summary>
        /// A null chatForm means no chat window is tracked, and OpenChatForm then creates or adopts
        /// one. The dialog dictionaries are keyed by id.
        /// </summary>
        public static class OpenForms
        {
            public static MainForm mainForm;
            public static ChatForm chatForm;
            public static PreferencesForm preferencesForm;
            public static Dictionary<string, ShowDialogs.MessageDialog> messageDialogList = new Dictionary<string, ShowDialogs.MessageDialog>();
            public static Dictionary<string, FileTransferringDialog> fileTransferringDialogList = new Dictionary<string, FileTransferringDialog>();
            public static Dictionary<string, IncommingCallDialog> incommingCallDialogList = new Dictionary<string, IncommingCallDialog>();
        }

        public static class SingleInstance
        {
            /// <summary>
            /// RegisterWindowMessage gives every process that registers "ISIM_SHOW_FORM" the same
            /// message number.
            /// </summary>
            public static int WM_SHOWME = RegisterWindowMessage("ISIM_SHOW_FORM");
            public const int HWND_BROADCAST = 0xFFFF;

            [DllImport("user32", EntryPoint = "PostMessage")]
            public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
            [DllImport("user32", EntryPoint = "RegisterWindowMessage")]
            public static extern int RegisterWindowMessage(string message);

            /// <summary>
            /// Broadcasts the message to all top-level windows. PostMessage queues it and returns
            /// without waiting for any window to handle it.
            /// </summary>
            public static void ShowForm()
            {
                PostMessage((IntPtr)HWND_BROADCAST, WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public static class ISIMFunctions
        {
            // Prevent lock application on showing notify form, dialog..
            private static object locker = new object();

            [DllImport("user32.dll")]
            private static extern IntPtr GetForegroundWindow();

            // Open ChatForm, if not opened, open and add ISIMContact
            public static void OpenChatForm(ISIMContact contact, bool selectTab = false)
            {
                // The lock serialises callers on different threads, so two messages arriving
                // together cannot both see chatForm as null and build two ChatForms.
                lock (locker)
                {
                    // If chat form not exist - open it
                    if (Global.OpenForms.chatForm == null)
                    {
                        // Set inside the UI delegate and read after Invoke returns. Invoke waits
                        // for the delegate to finish, so the value is final at that point.
                        bool adopted = false;
                        Global.OpenForms.mainForm.Invoke((MethodInvoker)delegate
                        {
                            // A ChatForm may already be open while the static reference is null.
                            // It is adopted here, and the recursive call after the Invoke then
                            // takes the add-tab branch. It runs on the thread that holds the lock,
                            // which is re-entrant, so this does not deadlock.
                            if (Application.OpenForms.OfType<ChatForm>().Any())
                            {
                                Global.OpenForms.chatForm = Application.OpenForms.OfType<ChatForm>().First();
                                adopted = true;
                                return;
                            }

                            // A missing dontActivateChatWindow key means the window is activated.
                            // A stored value must be text that bool.Parse accepts, such as True or
                            // False.
                            bool dontActivateChatWindow = false;
                            if (Global.settingsDictionary["ISIMsettings"].ContainsKey("dontActivateChatWindow"))
                            {
                                dontActivateChatWindow = bool.Parse(Global.settingsDictionary["ISIMsettings"]["dontActivateChatWindow"]);
                            }

                            Global.OpenForms.chatForm = new ChatForm(contact);
                            // With do-not-disturb or the setting on, a new form starts minimized
                            // unless the caller asked to select the tab.
                            if (Global.dnd || dontActivateChatWindow)
                            {
                                if (!selectTab)
                                {
                                    Global.OpenForms.chatForm.WindowState = FormWindowState.Minimized;
                                }
                            }
                            
                            Global.OpenForms.chatForm.Show();

                            // Activation is the reverse rule: it happens when neither DND nor the
                            // setting is on, or whenever selectTab is true.
                            if (!(Global.dnd || dontActivateChatWindow) || selectTab)
                            {
                                Global.OpenForms.chatForm.Activate();
                            }

                            // GetForegroundWindow comes from user32, so it is only called off
                            // Linux. When another window has focus, the chat form flashes instead
                            // of taking focus.
                            if (!Global.IsLinux)
                            {
                                if (GetForegroundWindow() != Global.OpenForms.chatForm.Handle)
                                {
                                    FlashWindow.Flash(Global.OpenForms.chatForm);
                                }
                            }
                        });
                        if (adopted)
                        {
                            OpenChatForm(contact, selectTab);
                        }
                    }
                    else
                    {
                        // Chat form is opened, add tab to chat form
                        Global.OpenForms.chatForm.BeginInvoke((MethodInvoker)delegate
                        {
                            // The add is queued with BeginInvoke, so this method returns before
                            // the tab exists. AddChatMessage then queues its own delegate on the
                            // same form, and that form's thread runs them in posting order, so the
                            // tab lookup there finds the page.
                            Global.OpenForms.chatForm.chatTabs.AddTab(contact, selectTab);
                            if (selectTab)
                            {
                                // Choosing the tab also restores a minimized window before
                                // activating it.
                                Global.OpenForms.chatForm.WindowState = FormWindowState.Normal;
                                Global.OpenForms.chatForm.Activate();
                            }

                            if (!Global.IsLinux)
                            {
                                if (GetForegroundWindow() != Global.OpenForms.chatForm.Handle)
                                {
                                    FlashWindow.Flash(Global.OpenForms.chatForm);
                                }
                            }
                        });
                    }
                }
            }

            /// <summary>
            /// Either drops a message from a banned contact after replying and logging it, or shows
            /// it in the contact's chat tab and then lets Elis react. The from argument decides
            /// whether the text counts as the user's (myNick), the program's (ISIM) or the
            /// contact's.
            /// </summary>
            public static void AddChatMessage(ISIMContact contact, string message, DateTime time, string from)
            {
                // X is in banned contacts - send reply and echo message
                if (Global.settingsDictionary["bannedList"].ContainsKey(contact.id))
                {
                    // The automatic reply is built from translated phrases. The reason is appended
                    // only when the stored reason holds some character other than a space, so a
                    // reason of three spaces is left out.
                    string bannedMessage = "Elis: " + Global.LangManager.Translate("iAmSorryBut") + " " + Global.LangManager.Translate("youAreInBannedList") + ".";
                    if (Global.settingsDictionary["bannedList"][contact.id].Replace(" ", "").Length > 0)
                    {
                        bannedMessage += " " + Global.LangManager.Translate("reason") + ": " + Global.settingsDictionary["bannedList"][contact.id];
                    }
                    // addToChatForm must stay false here. Echoing would call AddChatMessage again
                    // for the same banned contact, which would send the reply again without end.
                    Global.ISIMFunctions.SendChatMessage(contact, bannedMessage, addToChatForm: false);

                    // The log entry pairs the incoming text with the reply, each under a coloured
                    // header of sender and time. The '/' in the format becomes the current
                    // culture's date separator. Because this text holds several newlines,
                    // LoadConversation counts it as several rows.
                    string aMessage = "\n[color:3]" + Global.Converter.GetRenamedContactName(contact) + " (" + time.ToString("H:mm:ss  dd/MM/yyyy") + ")[/color:3]" + "\n" +
                                        TextEdit.CloseTags(message) + "\n" +
                                        "[color:2]" + Global.ISIM + " (" + time.ToString("H:mm:ss  dd/MM/yyyy") + ")[/color:2]\n" +
                                        bannedMessage;
                    // Returning here keeps banned messages out of the chat form and skips the Elis
                    // calls below.
                    SaveConversation(contact.id, aMessage);
                   
                    return;
                }

                // Open chat
                Global.ISIMFunctions.OpenChatForm(contact);

                // The lookup by contact.id assumes OpenChatForm has made or queued a tab with that
                // key ahead of this delegate.
                Global.OpenForms.chatForm.BeginInvoke((MethodInvoker)delegate
                    {
                        // Add message
                        (Global.OpenForms.chatForm.chatTabs.TabPages[contact.id] as ChatTabPage).AddChatMessage(contact, message, time, from);

                        
                        // A message counts as unread when its tab is not the selected one or the
                        // whole window is minimized. A message in the visible tab of a normal
                        // window changes no flags.
                        if ((Global.OpenForms.chatForm.chatTabs.TabPages[contact.id] != Global.OpenForms.chatForm.chatTabs.SelectedTab) || (Global.OpenForms.chatForm.WindowState == FormWindowState.Minimized))
                        {
                            // A new message also ends the typing indicator for that contact.
                            contact.unreadedMessage = true;
                            contact.isComposingMessage = false;
                            
                            // The window title switches to this contact's shown name even when
                            // another tab is selected.
                            Global.OpenForms.chatForm.Text = Global.Converter.GetRenamedContactName(contact);
                            
                            // This Invoke targets the form whose thread is already running this
                            // delegate, so the chat form repaints at once. The main form is
                            // repainted afterwards.
                            Global.OpenForms.chatForm.Invoke((MethodInvoker)delegate
                            {
                                Global.OpenForms.chatForm.Refresh();
                            });
                            
                            Global.OpenForms.mainForm.Invoke((MethodInvoker)delegate
                            {
                                Global.OpenForms.mainForm.Refresh();
                            });
                        }
                    });

                // Elis auto respond
                if ((from != Global.myNick) && (from != Global.ISIM))
                {
                    // IQPokydRespond runs only for text from the contact, never for the user's own
                    // or the program's messages, and only when elisActive is set on that contact.
                    if (contact.elisActive)
                    {
                        ElisCore.IQPokydRespond(contact, message);
                    }
                }
                // AutoRespond is called for every message that gets past the ban check. Its second
                // argument tells it whether the sender was the user or the program.
                ElisCore.AutoRespond(contact, ((from == Global.myNick) || (from == Global.ISIM)));
            }

            /// <summary>
            /// Sends text over the protocol that matches the contact's object type, then by default
            /// echoes it into the chat tab as the user's own message. A contact whose object is
            /// neither XMPP nor ICQ sends nothing but is still echoed.
            /// </summary>
            public static void SendChatMessage(ISIMContact contact, string message, bool addToChatForm = true)
            {
                if (contact.contactObject is XmppContact.ContactObject)
                {
                    // The XMPP path runs on mainForm's UI thread through Invoke, so this method
                    // waits until the parts have been handed to the client.
                    Global.OpenForms.mainForm.Invoke((MethodInvoker)delegate
                    {
                        // A missing client, or a session that has not reached SessionStarted, adds
                        // a failure note from ISIM to the chat. Only a missing client stops the
                        // send; a client in another state is still handed the parts.
                        if (((contact.contactObject as XmppContact.ContactObject).xmppClient == null) || ((contact.contactObject as XmppContact.ContactObject).xmppClient.XmppConnectionState != XmppConnectionState.SessionStarted))
                        {
                            Global.ISIMFunctions.AddChatMessage(contact, Global.LangManager.Translate("messageSendFailed"), DateTime.Now, Global.ISIM);
                            // This return leaves only the delegate, so with addToChatForm true the
                            // text is still echoed below.
                            if ((contact.contactObject as XmppContact.ContactObject).xmppClient == null)
                            {
                                return;
                            }
                        }

                        // Split string into parts for sending
                        // Other clients prevent this
                        foreach (string part in TextEdit.SplitString(message, 900))
                        {
                            (contact.contactObject as XmppContact.ContactObject).xmppClient.Send(new agsXMPP.protocol.client.Message(new Jid(contact.id), agsXMPP.protocol.client.MessageType.chat, part));
                        }
                    });
                }

                if (contact.contactObject is IcqContact.ContactObject)
                {
                    // message is replaced by the stripped text, so the echo below shows the text
                    // ICQ was given, not the original.
                    message = TextEdit.RemoveDiacritics(message);
                    (contact.contactObject as IcqContact.ContactObject).session.Messaging.Send(new IcqSharp.Base.Message(new IcqSharp.Base.Contact(contact.id), IcqSharp.Base.MessageType.Normal, message));
                }

                // Callers that log or show the text themselves, such as the banned-contact reply,
                // pass false.
                if (addToChatForm == true)
                {
                    Global.ISIMFunctions.AddChatMessage(contact, message, DateTime.Now, Global.myNick);
                }
            }

            /// <summary>
            /// Adds a contact to the list once per id. The list key is contact.id, which
            /// ContactListViewItem is expected to set, because the Items[contact.id] lookups below
            /// depend on it. Invoke returns only once the contact is listed, so a presence handed
            /// on after it finds the id.
            /// </summary>
            public static void AddContact(ISIMContact contact)
            {
                Global.OpenForms.mainForm.Invoke((MethodInvoker)delegate
                {
                    if (!Global.OpenForms.mainForm.contactListView.Items.ContainsKey(contact.id))
                    {
                        ContactListViewItem aNewItem = new ContactListViewItem(contact);
                        aNewItem.Text = Global.Converter.GetRenamedContactName(contact);
                        Global.OpenForms.mainForm.contactListView.Items.Add(aNewItem);

                        // A favourite always goes to the favourite group, whatever its
                        // availability. Other contacts go to the online group for any availability
                        // except Offline, which includes Away, DND and Invisible.
                        if (Global.userSpecialList["favouriteList"].Contains(contact.id))
                        {
                            Global.OpenForms.mainForm.contactListView.Items[contact.id].Group = Global.OpenForms.mainForm.contactListView.Groups["favouriteListViewGroup"];
                        }
                        else
                        {
                            if (contact.availability != Global.Availability.Offline)
                            {
                                Global.OpenForms.mainForm.contactListView.Items[contact.id].Group = Global.OpenForms.mainForm.contactListView.Groups["onlineListViewGroup"];
                            }
                            else
                            {
                                Global.OpenForms.mainForm.contactListView.Items[contact.id].Group = Global.OpenForms.mainForm.contactListView.Groups["offlineListViewGroup"];
                            }
                        }

                        // Sorting after the group is set places the new item in the list's order.
                        Global.OpenForms.mainForm.contactListView.Sort();
                    }
                });
            }

            /// <summary>
            /// Records a contact's new availability, fires a one-time reminder, regroups the item
            /// and redraws an open chat tab. It is queued with BeginInvoke, so it returns at once,
            /// and an id not in the list is ignored when the delegate runs.
            /// </summary>
            public static void EditContactAvailability(string id, Global.Availability availability)
            {
                Global.OpenForms.mainForm.BeginInvoke((MethodInvoker)delegate
                {
                    if (Global.OpenForms.mainForm.contactListView.Items.ContainsKey(id))
                    {
                        ContactListViewItem aListItem = Global.OpenForms.mainForm.contactListView.Items[id] as ContactListViewItem;
                        ISIMContact aContact = aListItem.contact;

                        // The reminder fires only on a change from Offline to anything else, and
                        // it removes the id, so each request fires once. This test must run before
                        // availability is overwritten below, or the old Offline value would be
                        // lost.
                        if (Global.userSpecialList["remindWhenAvailable"].Contains(id) && (aContact.availability == Global.Availability.Offline) && (availability != Global.Availability.Offline))
                        {
                            Global.userSpecialList["remindWhenAvailable"].Remove(id);
                            AddChatMessage(aContact, string.Format(Global.LangManager.Translate("contactIsAvailable"), Global.Converter.GetRenamedContactName(aContact)), DateTime.Now, Global.ISIM);
                        }

                        aContact.availability = availability;

                        // Favourites stay in their group; only other contacts move between the
                        // online and offline groups.
                        if (!Global.userSpecialList["favouriteList"].Contains(aContact.id))
                        {
                            if (availability == Global.Availability.Offline)
                            {
                                Global.OpenForms.mainForm.contactListView.Items[id].Group = Global.OpenForms.mainForm.contactListView.Groups["offlineListViewGroup"];
                            }
                            else
                            {
                                Global.OpenForms.mainForm.contactListView.Items[id].Group = Global.OpenForms.mainForm.contactListView.Groups["onlineListViewGroup"];
                            }
                        }

                        Global.OpenForms.mainForm.contactListView.Sort();

                        // The tabs are repainted only when this contact has a tab open.
                        if (Global.OpenForms.chatForm != null)
                        {
                            Global.OpenForms.chatForm.chatTabs.BeginInvoke((MethodInvoker)delegate
                            {
                                if (Global.OpenForms.chatForm.chatTabs.TabPages.ContainsKey(aContact.id))
                                {
                                    Global.OpenForms.chatForm.chatTabs.Refresh();
                                }
                            });
                        }
                    }
                });
            }
            
            /// <summary>
            /// Removes the list item keyed by contact.id on the UI thread. The settings and special
            /// lists keep their entries for that id.
            /// </summary>
            public static void RemoveContact(ISIMContact contact)
            {
                Global.OpenForms.mainForm.Invoke((MethodInvoker)delegate
                {
                    Global.OpenForms.mainForm.contactListView.Items.RemoveByKey(contact.id);
                });
            }


            /// <summary>
            /// Toggles the block: a contact not in bannedList is added with the given reason (a null
            /// one is stored as empty), and a contact already in it is removed.
            /// </summary>
            public static void BlockContact(ISIMContact contact, string message = null)
            {
                // The dictionary change and the redraw both run on the UI thread, so the list
                // never paints a half-done toggle.
                Global.OpenForms.mainForm.Invoke((MethodInvoker)delegate
                {
                    if (!Global.settingsDictionary["bannedList"].ContainsKey(contact.id))
                    {
                        Global.settingsDictionary["bannedList"].Add(contact.id, message ?? "");
                    }
                    else
                    {
                        Global.settingsDictionary["bannedList"].Remove(contact.id);
                    }

                    // IndexOfKey gives -1 for a contact not in the list. Only a listed item is
                    // redrawn, so it repaints with the changed bannedList.
                    int anIndex = Global.OpenForms.mainForm.contactListView.Items.IndexOfKey(contact.id);
                    if (anIndex != -1) { Global.OpenForms.mainForm.contactListView.RedrawItems(anIndex, anIndex, false); }
                });
            }

            /// <summary>
            /// Toggles favourite status. An item outside the favourite group moves into it and its
            /// id joins favouriteList; an item already there returns to the online or offline group
            /// by availability and leaves the list. The Contains checks keep the list free of
            /// duplicates. The id must be in the contact list.
            /// </summary>
            public static void FavouriteContact(ISIMContact contact)
            {
                Global.OpenForms.mainForm.contactListView.BeginInvoke((MethodInvoker)delegate
                {
                    ContactListViewItem item = Global.OpenForms.mainForm.contactListView.Items[contact.id] as ContactListViewItem;
                    ListView list = Global.OpenForms.mainForm.contactListView;

                    if (item.Group != list.Groups["favouriteListViewGroup"])
                    {
                        item.Group = list.Groups["favouriteListViewGroup"];
                        if (!Global.userSpecialList["favouriteList"].Contains(contact.id))
                        {
                            Global.userSpecialList["favouriteList"].Add(contact.id);
                        }
                    }
                    else
                    {
                        if (contact.availability == Global.Availability.Offline)
                        {
                            item.Group = list.Groups["offlineListViewGroup"];
                        }
                        else
                        {
                            item.Group = list.Groups["onlineListViewGroup"];
                        }
                        if (Global.userSpecialList["favouriteList"].Contains(contact.id))
                        {
                            Global.userSpecialList["favouriteList"].Remove(contact.id);
                        }
                    }

                    list.Sort();
                });
            }

            /// <summary>
            /// Draws the image through a GDI+ colour matrix that sets red, green and blue of each
            /// pixel to 0.30R + 0.59G + 0.11B and keeps alpha. For example, a pixel (200, 100, 50)
            /// becomes 60 + 59 + 5.5 = 124.5 in every channel. The original is left unchanged, and
            /// the returned bitmap is a new one.
            /// </summary>
            public static Bitmap MakeImageGrayscale(Bitmap original)
            {
                Bitmap newBitmap = new Bitmap(original.Width, original.Height);
                Graphics g = Graphics.FromImage(newBitmap);
                // Each row is one input channel's share of the outputs, so the first three rows
                // give every output channel the same weighted sum.
                ColorMatrix colorMatrix = new ColorMatrix(new float[][] {
                    new float[] {0.30f, 0.30f, 0.30f, 0f, 0},
                    new float[]{0.59f, 0.59f, 0.59f, 0, 0},
                    new float[]{0.11f, 0.11f, 0.11f, 0, 0},
                    new float[]{0, 0, 0, 1, 0},
                    new float[]{0, 0, 0, 0, 1}});
                ImageAttributes attributes = new ImageAttributes();
                attributes.SetColorMatrix(colorMatrix);

                // Drawing the full source rectangle into a rectangle of the same size applies the
                // matrix without scaling.
                g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

                g.Dispose();
                return newBitmap;
            }

            /// <summary>
            /// Asks the server for a contact's vCard. The reply arrives later through VcardResult,
            /// which saves the photo and may rename the contact; nothing comes back from this call.
            /// </summary>
            public static void GetXmppContactAvatar(XmppClientConnection connection, Jid identity)
            {
                VcardIq vcardIq = new VcardIq(IqType.get);
                // The request id is the JID text, and IqGrabber uses it to hand the reply to
                // VcardResult.
                vcardIq.Id = (string)identity;
                vcardIq.To = identity;
                vcardIq.Vcard.JabberId = identity;
                connection.IqGrabber.SendIq(vcardIq, VcardResult, null);
            }

            /// <summary>
            /// Handles a vCard reply. Only result replies are used, and only a vCard with a photo
            /// leads to any change, so a vCard without one leaves both the name and the avatar
            /// alone.
            /// </summary>
            private static void VcardResult(object sender, IQ iq, object data)
            {
                if (iq.Type == IqType.result)
                {
                    agsXMPP.protocol.iq.vcard.Vcard vc = iq.Vcard;
                    // The bare JID, without resource, is the key for the contact list and the
                    // avatar file name.
                    string contactId = iq.From.Bare.ToString();

                    if (vc != null)
                    {
                        agsXMPP.protocol.iq.vcard.Photo photo = vc.Photo;
                        if (photo != null)
                        {
                            // The photo is saved before the UI delegate runs, on the thread that
                            // delivered the reply.
                            Global.ISIMFunctions.SaveAvatar(vc.Photo.Image, contactId);
                            Global.OpenForms.mainForm.Invoke((MethodInvoker)delegate
                            {
                                if (Global.OpenForms.mainForm.contactListView.Items.ContainsKey(contactId))
                                {
                                    ISIMContact aContact = (Global.OpenForms.mainForm.contactListView.Items[contactId] as ContactListViewItem).contact;

                                    // A missing or blank vCard full name leaves the contact's
                                    // name as it is. Otherwise it becomes the shown name only when
                                    // the user has not set a custom name.
                                    if (vc.Fullname != null && vc.Fullname.Replace(" ","").Length > 0)
                                    {
                                        // RenameContact stores the name in contactNames. The first
                                        // vCard name therefore becomes a stored name, and later
                                        // vCard names no longer rename the contact, though they
                                        // still update contact.name.
                                        if (!Global.settingsDictionary["contactNames"].ContainsKey(contactId))
                                        {
                                            RenameContact((Global.OpenForms.mainForm.contactListView.Items[contactId] as ContactListViewItem).contact, vc.Fullname);
                                        }
                                        (Global.OpenForms.mainForm.contactListView.Items[contactId] as ContactListViewItem).contact.name = vc.Fullname;
                                    }
                                }
                                // The repaint happens even when the contact is not listed.
                                Global.OpenForms.mainForm.Refresh();
                            });
                        }
                    }
                }
            }


            /// <summary>
            /// Caches a 50×50 PNG copy of an avatar in the data folder's cache directory. The file
            /// is named after the cleaned chat id plus "_avatar.png" and replaces any earlier file.
            /// A null image still creates the folder but writes nothing.
            /// </summary>
            public static void SaveAvatar(Image avatar, string chatId)
            {
                if (!Directory.Exists(Global.appDataFolder + "cache"))
                {
                    Directory.CreateDirectory(Global.appDataFolder + "cache");
                }

                if (avatar != null)
                {
                    try
                    {
                        chatId = TextEdit.RemoveInvalidCharactersFromFileName(chatId);
                        // GetThumbnailImage scales to exactly 50×50 without keeping the aspect
                        // ratio. The using block frees the thumbnail even when Save throws.
                        using (Image thumbnail = avatar.GetThumbnailImage(50, 50, null, IntPtr.Zero))
                        {
                            thumbnail.Save(Global.appDataFolder + "cache" + Path.DirectorySeparatorChar + chatId + "_avatar.png", System.Drawing.Imaging.ImageFormat.Png);
                        }
                    }
                    catch (System.Runtime.InteropServices.ExternalException)
                    {
                        // GDI+ reports save failures as ExternalException. They are only logged,
                        // so an older cached file stays in place.
                        Console.WriteLine("cannot save avatar, file in use");
                    }
                }
            }

            /// <summary>
            /// Wraps one entry in a list so both overloads append through the same writer.
            /// </summary>
            public static void SaveConversation(string chatId, string message)
            {
                List<string> tmpList = new List<string>();
                tmpList.Add(message);
                SaveConversation(chatId, tmpList);
            }
            
            /// <summary>
            /// Appends each entry plus Environment.NewLine to conversations/&lt;id&gt;.txt in
            /// UTF-8, creating the folder and file as needed. The id is cleaned first so it forms a
            /// valid file name. An empty list returns before touching the disk.
            /// </summary>
            public static void SaveConversation(string chatId, List<string> conversation)
            {
                if (conversation.Count == 0)
                {
                    return;
                }

                if (!Directory.Exists(Global.appDataFolder + "conversations"))
                {
                    Directory.CreateDirectory(Global.appDataFolder + "conversations");
                }

                chatId = TextEdit.RemoveInvalidCharactersFromFileName(chatId);
                using (StreamWriter sw = new StreamWriter(Global.appDataFolder + "conversations" + Path.DirectorySeparatorChar + chatId + ".txt", true, System.Text.Encoding.UTF8))
                {
                    foreach (string str in conversation)
                    {
                        sw.Write(str + System.Environment.NewLine);
                    }
                }
            }

            /// <summary>
            /// Returns the last rowsCount lines of the conversation file, starting just after the
            /// newline before them. It returns "" if the file cannot be read.
            /// </summary>
            public static string LoadConversation(string chatId, int rowsCount = 10)
            {
                chatId = TextEdit.RemoveInvalidCharactersFromFileName(chatId);
                string conversation = "";
                try
                {
                    // A missing file throws here and is caught below, so the result is then "".
                    using (StreamReader sr = new StreamReader(Global.appDataFolder + "conversations" + Path.DirectorySeparatorChar + chatId + ".txt", System.Text.Encoding.UTF8))
                    {
                        sr.BaseStream.Seek(0, SeekOrigin.End);

                        int prevChar;
                        int count = 0;
                        long position = -1;

                        while (count <= rowsCount)
                        {
                            // Seeking before the file's start throws. position++ moves back to the
                            // first byte, and count is still at most rowsCount, so the whole file
                            // is returned. For a two-byte file of 'a' and a newline with rowsCount
                            // 10, offsets -1 and -2 are read, -3 throws, and the text from -2 is
                            // both bytes.
                            try { sr.BaseStream.Seek(position, SeekOrigin.End); }
                            catch { position++; break; }

                            prevChar = sr.Read();
                            // The reader buffers ahead, so without discarding that buffer the next
                            // Read would return buffered text instead of the byte at the new
                            // position.
                            sr.DiscardBufferedData();

                            if (prevChar == '\n')
                            {
                                // Each saved entry ends in a newline, so the final newline is
                                // counted too. For "a\nb\n" with rowsCount 1, the scan stops after
                                // the newline at offset -3 and returns "b\n".
                                count++;
                            }
                            position--;
                        }

                        // After a full scan the last newline read sits two bytes after position, and
                        // the text starts just after it.
                        sr.BaseStream.Seek(count > rowsCount ? position + 2 : position, SeekOrigin.End);
                        conversation = sr.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("load conv ex" + ex.Message);
                }

                return conversation;
            }

            /// <summary>
            /// Sets a listed contact's typing flag, redraws its list item and chat tabs, and
            /// schedules a call with stop true ten seconds later. Only a change of state starts the
            /// timer, so repeated composing signals while the flag is set do not extend it, and the
            /// flag clears ten seconds after the first. An unknown id is ignored.
            /// </summary>
            public static void ContactIsComposing(string id, bool stop = false)
            {
                Global.OpenForms.mainForm.contactListView.Invoke((MethodInvoker)delegate
                {
                    if (Global.OpenForms.mainForm.contactListView.Items.ContainsKey(id))
                    {
                        ISIMContact tmpContact = (Global.OpenForms.mainForm.contactListView.Items[id] as ContactListViewItem).contact;
                        if (tmpContact.isComposingMessage != (!stop))
                        {
                            tmpContact.isComposingMessage = !stop;

                            int anIndex = Global.OpenForms.mainForm.contactListView.Items.IndexOfKey(tmpContact.id);
                            if (anIndex != -1) 
                            { 
                                Global.OpenForms.mainForm.contactListView.RedrawItems(anIndex, anIndex, false);
                            }
                             

                            if (Global.OpenForms.chatForm != null)
                            {
                                Global.OpenForms.chatForm.Invoke((MethodInvoker)delegate
                                {
                                    if (Global.OpenForms.chatForm.chatTabs.TabPages.ContainsKey(id))
                                    {
                                        Global.OpenForms.chatForm.chatTabs.Refresh();
                                    }
                                });
                            }
                            // The worker sleeps off the UI thread, and its recursive call marshals
                            // back through Invoke. When that call clears the flag it starts one
                            // more worker, whose later stop call finds no change and does nothing.
                            BackgroundWorker aWorker = new BackgroundWorker();
                            aWorker.DoWork += delegate
                            {
                                Thread.Sleep(TimeSpan.FromSeconds(10));
                                Global.ISIMFunctions.ContactIsComposing(id, true);
                            };
                            aWorker.RunWorkerAsync();
                        }
                    }
                });
            }

            /// <summary>
            /// Tells the contact that the user is typing, over the contact's own protocol. A
            /// contact of any other type is sent nothing.
            /// </summary>
            public static void SendComposingNotification(ISIMContact contact)
            {
                if (contact.contactObject is XmppContact.ContactObject)
                {
                    agsXMPP.protocol.client.Message tmpMessage = new agsXMPP.protocol.client.Message(new Jid(contact.id), agsXMPP.protocol.client.MessageType.chat, "");
                    // The chat message has an empty body and carries only the composing chat-state
                    // element.
                    tmpMessage.AddTag("composing xmlns='http://jabber.org/protocol/chatstates'");
                    (contact.contactObject as XmppContact.ContactObject).xmppClient.Send(tmpMessage);
                }

                if (contact.contactObject is IcqContact.ContactObject)
                {
                    (contact.contactObject as IcqContact.ContactObject).session.Messaging.SendTypingNotification(new IcqSharp.Base.Contact(contact.id), TypingNotification.Typing);
                }
            }

            /// <summary>
            /// Values outside 0 to 3 match no case, so the presence keeps its defaults, ICQ is set
            /// to Offline and the flags are unchanged.
            /// </summary>
            public static void ChangeMyAvailability(int availability) //jabber 0-chat, 1-away, 2-dnd, 3-invisible, icq 1-online, 2-away, 4-dnd, 7-invisible
            {
                Presence xmppAvailability = new Presence();
                Status icqAvailability = Status.Offline;

                switch(availability)
                {
                    case 0:
                        xmppAvailability.Show = ShowType.chat;
                        xmppAvailability.Status = "Online";
                        xmppAvailability.Type = PresenceType.available;
                       icqAvailability = Status.Online;
                        // Going online clears every status flag, including awayAuto.
                        Global.dnd = Global.awayAuto = Global.away = false;
                        break;
                    case 1:
                        xmppAvailability.Show = ShowType.away;
                        xmppAvailability.Status = "Away";
                        xmppAvailability.Type = PresenceType.available;
                        icqAvailability = Status.Away;
                        // Away sets away and clears dnd but leaves awayAuto as it was, unlike the
                        // other cases.
                        Global.away = true;
                        Global.dnd = false;
                        break;
                    case 2:
                        xmppAvailability.Show = ShowType.dnd;
                        xmppAvailability.Status = "DND";
                        xmppAvailability.Type = PresenceType.available;
                        icqAvailability = Status.DND;
                        Global.away = Global.awayAuto = false;
                        Global.dnd = true;
                        break;
                    case 3:
                        xmppAvailability.Show = ShowType.NONE;
                        xmppAvailability.Status = "Invisible";
                        xmppAvailability.Type = PresenceType.invisible;
                        icqAvailability = Status.Invisible;
                        Global.dnd = Global.awayAuto = Global.away = false;
                        break;
                }

                Global.OpenForms.mainForm.Invoke((MethodInvoker)delegate
                {
                    // The presence goes to every account held by mainForm (jabber, fb, gt, icq).
                    // Each is skipped while it has no connection object.
                    if (Global.OpenForms.mainForm.jabber != null && Global.OpenForms.mainForm.jabber.xmppClient != null)
                    {
                        Global.OpenForms.mainForm.jabber.xmppClient.Send(xmppAvailability);
                    }

                    if (Global.OpenForms.mainForm.fb != null && Global.OpenForms.mainForm.fb.xmppClient != null)
                    {
                        Global.OpenForms.mainForm.fb.xmppClient.Send(xmppAvailability);
                    }

                    if (Global.OpenForms.mainForm.gt != null && Global.OpenForms.mainForm.gt.xmppClient != null)
                    {
                        Global.OpenForms.mainForm.gt.xmppClient.Send(xmppAvailability);
                    }

                    if (Global.OpenForms.mainForm.icq != null && Global.OpenForms.mainForm.icq.session != null)
                    {
                        // ICQ takes the status as a property of its session rather than as a sent
                        // presence.
                        Global.OpenForms.mainForm.icq.session.Status = icqAvailability;
                    }
                });
            }

            /// <summary>
            /// Rewrites login.dat from the in-memory Login values. Each account's name and password
            /// become two "key:=value" lines passed through Crypto.QuickEncrypt. An account with an
            /// empty name or password is left out, and since the file is overwritten, that account
            /// is dropped from it.
            /// </summary>
            public static void SaveLogin()
            {
                using (StreamWriter sw = new StreamWriter(Global.appDataFolder + "login.dat", false, System.Text.Encoding.UTF8))
                {
                    if (Login.Jabber.userJid.Length > 0 && Login.Jabber.password.Length > 0)
                    {
                        sw.WriteLine(Crypto.QuickEncrypt("jabberUsername:=" + Login.Jabber.userJid));
                        sw.WriteLine(Crypto.QuickEncrypt("jabberPassword:=" + Login.Jabber.password));
                    }
                    if (Login.Facebook.userJid.Length > 0 && Login.Facebook.password.Length > 0)
                    {
                        sw.WriteLine(Crypto.QuickEncrypt("facebookUsername:=" + Login.Facebook.userJid));
                        sw.WriteLine(Crypto.QuickEncrypt("facebookPassword:=" + Login.Facebook.password));
                    }

                    if (Login.GoogleTalk.userJid.Length > 0 && Login.GoogleTalk.password.Length > 0)
                    {
                        sw.WriteLine(Crypto.QuickEncrypt("googleUsername:=" + Login.GoogleTalk.userJid));
                        sw.WriteLine(Crypto.QuickEncrypt("googlePassword:=" + Login.GoogleTalk.password));
                    }

                    if (Login.Icq.uin.Length > 0 && Login.Icq.password.Length > 0)
                    {
                        sw.WriteLine(Crypto.QuickEncrypt("icqUsername:=" + Login.Icq.uin));
                        sw.WriteLine(Crypto.QuickEncrypt("icqPassword:=" + Login.Icq.password));
                    }
                }
            }

            /// <summary>
            /// Reads login.dat line by line, passes each line through Crypto.QuickDecrypt, and
            /// assigns the text between the first ':=' and any second one to the matching Login
            /// field. Unknown keys are ignored, and a later line overwrites an earlier one. Any
            /// exception, including a missing file, stops reading but keeps the fields already set.
            /// </summary>
            public static void LoadLogin()
            {
                try
                {
                    using (StreamReader sr = new StreamReader(Global.appDataFolder + "login.dat", System.Text.Encoding.UTF8))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            line = Crypto.QuickDecrypt(line);

                            string[] lineParts = line.Split(new string[] { ":=" }, StringSplitOptions.None);

                            if (lineParts[0] == "jabberUsername") { Login.Jabber.userJid = lineParts[1]; }
                            if (lineParts[0] == "jabberPassword") { Login.Jabber.password = lineParts[1]; }
                            if (lineParts[0] == "facebookUsername") { Login.Facebook.userJid = lineParts[1]; }
                            if (lineParts[0] == "facebookPassword") { Login.Facebook.password = lineParts[1]; }
                            if (lineParts[0] == "googleUsername") { Login.GoogleTalk.userJid = lineParts[1]; }
                            if (lineParts[0] == "googlePassword") { Login.GoogleTalk.password = lineParts[1]; }
                            if (lineParts[0] == "icqUsername") { Login.Icq.uin = lineParts[1]; }
                            if (lineParts[0] == "icqPassword") { Login.Icq.password = lineParts[1]; }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("cannot load login" + ex.Message);
                }

                return;
            }

            /// <summary>
            /// Deletes login.dat if present; a failed delete is only logged.
            /// </summary>
            public static void DeleteLogin()
            {
                if (File.Exists(Global.appDataFolder + "login.dat"))
                {
                    try
                    {
                        File.Delete(Global.appDataFolder + "login.dat");
                    }
                    catch
                    {
                        Console.WriteLine("cannot del. login");
                    }
                }
            }

            /// <summary>
            /// Reads appDataFolder + filePath + ".ini" into a new dictionary, one "key:=value" per
            /// line. A missing file gives an empty dictionary. A duplicate key or a line without
            /// ':=' throws, which is caught, so entries read before it are kept and the rest are
            /// skipped.
            /// </summary>
            public static Dictionary<string, string> LoadISIMsettingsFile(string filePath)
            {
                Dictionary<string, string> settingsDictionary = new Dictionary<string, string>();

                try
                {
                    using (StreamReader sr = new StreamReader(Global.appDataFolder + filePath + ".ini", System.Text.Encoding.UTF8))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            string[] lineParts = line.Split(new string[] { ":=" }, StringSplitOptions.None);

                            // Parts after the second are joined back, so only the first ':='
                            // splits the line: "a:=b:=c" gives key "a" and value "b:=c".
                            if (lineParts.Length > 2)
                            {
                                for (int i = 2; i < lineParts.Length; i++)
                                {
                                    lineParts[1] = lineParts[1] + ":=" + lineParts[i];
                                }
                            }
                            settingsDictionary.Add(lineParts[0], lineParts[1]);
                        }
                    }
                }
                catch (Exception)
                {
                    Console.WriteLine("load settings ex - probably file not exists");
                }

                return settingsDictionary;
            }

            /// <summary>
            /// Overwrites the file with one "key:=value" line per entry, the format
            /// LoadISIMsettingsFile reads back.
            /// </summary>
            public static void SaveISIMsettingsFile(string filePath, Dictionary<string, string> dictionary)
            {
                using (StreamWriter sw = new StreamWriter(Global.appDataFolder + filePath + ".ini", false, System.Text.Encoding.UTF8))
                {
                    foreach (KeyValuePair<string, string> entry in dictionary)
                    {
                        sw.WriteLine(entry.Key + ":=" + entry.Value);
                    }
                }
            }

            /// <summary>
            /// Reads each line of the .ini file as one list entry. A missing file yields an empty
            /// list.
            /// </summary>
            public static List<string> LoadISIMsettingsListFile(string filePath)
            {
                List<string> retList = new List<string>();

                try
                {
                    using (StreamReader sr = new StreamReader(Global.appDataFolder + filePath + ".ini", System.Text.Encoding.UTF8))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            retList.Add(line);
                        }
                    }
                }
                catch (Exception)
                {
                    Console.WriteLine("load settings ex - file not exists");
                }

                return retList;
            }

            /// <summary>
            /// List counterpart: overwrites the file with one entry per line.
            /// </summary>
            public static void SaveISIMsettingsFile(string filePath, List<string> list)
            {
                using (StreamWriter sw = new StreamWriter(Global.appDataFolder + filePath + ".ini", false, System.Text.Encoding.UTF8))
                {
                    foreach (string str in list)
                    {
                        sw.WriteLine(str);
                    }
                }
            }

            /// <summary>
            /// Deletes each file in the conversations folder. A file that cannot be deleted is
            /// logged, and the rest are still tried.
            /// </summary>
            public static void DeleteConversations()
            {
                foreach (string file in Directory.GetFiles(Global.appDataFolder + "conversations"))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch
                    {
                        Console.WriteLine("cannot delete file" + file);
                    }
                }
            }


            /// <summary>
            /// Stores newName as the contact's custom name and shows it in the list, on the chat
            /// tab (shortened to 20 by TextEdit.ReduceText) and in the window title when that tab
            /// is selected. An empty or space-only name falls back to contact.name, which is then
            /// stored as the custom name too.
            /// </summary>
            public static void RenameContact(ISIMContact contact, string newName)
            {
                if (newName.Replace(" ", "").Length == 0)
                {
                    newName = contact.name;
                }

                if (Global.settingsDictionary["contactNames"].ContainsKey(contact.id))
                {
                    Global.settingsDictionary["contactNames"][contact.id] = newName;
                }
                else
                {
                    Global.settingsDictionary["contactNames"].Add(contact.id, newName);
                }

                // The list update needs an item keyed by contact.id to exist.
                Global.OpenForms.mainForm.contactListView.Invoke((MethodInvoker)delegate
                {
                    Global.OpenForms.mainForm.contactListView.Items[contact.id].Text = newName;
                    Global.OpenForms.mainForm.contactListView.Sort();
                });
                    
                if (Global.OpenForms.chatForm != null)
                {
                    Global.OpenForms.chatForm.chatTabs.Invoke((MethodInvoker)delegate
                    {
                        if (Global.OpenForms.chatForm.chatTabs.TabPages.ContainsKey(contact.id))
                        {
                            Global.OpenForms.chatForm.chatTabs.TabPages[contact.id].Text = TextEdit.ReduceText(newName, 20);
                            Global.OpenForms.chatForm.chatTabs.Refresh();
                            if (Global.OpenForms.chatForm.chatTabs.SelectedTab.Name == contact.id)
                            {
                                Global.OpenForms.chatForm.Text = newName;
                            }
                        }
                    });
                }
            }

            /// <summary>
            /// Indexed by the Sounds value, so the file order must match the enum order:
            /// incommingMessage uses the first name and incommingCall the second.
            /// </summary>
            private static string[] soundsFileNames = { "incoming_message.wav", "incomming_call.wav" };
            /// <summary>
            /// Set only for looping playback. While a loop plays, every later PlaySound returns at
            /// once until StopSound clears the flag; one-shot sounds never set it.
            /// </summary>
            private static bool isPlaying = false;
            /// <summary>
            /// One player is shared by PlaySound and StopSound, so StopSound stops whatever this
            /// player last started.
            /// </summary>
            private static SoundPlayer sp = new SoundPlayer();
            
            public enum Sounds { incommingMessage, incommingCall };
            public static void PlaySound(Global.ISIMFunctions.Sounds sound, bool loop = false)
            {
                // Sounds are skipped when muteSounds parses as true, during do-not-disturb, or
                // while a loop is playing.
                if ((Global.settingsDictionary["ISIMsettings"].ContainsKey("muteSounds") && bool.Parse(Global.settingsDictionary["ISIMsettings"]["muteSounds"]))
                    || Global.dnd || isPlaying)
                {
                    return;
                }

                try
                {
                    // Sound files come from the sounds folder beside the executable.
                    sp.SoundLocation = appRunPath + "sounds" + Path.DirectorySeparatorChar + soundsFileNames[(int)sound];

                    if (loop)
                    {
                        isPlaying = true;
                        sp.PlayLooping();
                    }
                    else
                    {
                        sp.Play();
                    }

                    Console.WriteLine("playing sound");
                }
                catch
                {
                    // Any error from setting the location or starting playback is only logged.
                    Console.WriteLine("cannot play sound");
                }
            }

            /// <summary>
            /// Stops the shared player and lets PlaySound start new sounds again.
            /// </summary>
            public static void StopSound()
            {
                sp.Stop();
                isPlaying = false;
            }

            /// <summary>
            /// Shows a message dialog keyed by id on the UI thread. If a dialog with that id is
            /// already listed, it is brought to the front instead of opening a second one. This
            /// method reads messageDialogList but does not add to it.
            /// </summary>
            public static void ShowMessage(string id, string title, string message, MessageBoxIcon icon)
            {
                Global.OpenForms.mainForm.Invoke((MethodInvoker)delegate
                {
                    if (Global.OpenForms.messageDialogList.ContainsKey(id))
                    {
                        Global.OpenForms.messageDialogList[id].Invoke((MethodInvoker)delegate
                        {
                            Global.OpenForms.messageDialogList[id].Activate();
                        });
                        return;
                    }
                    new ISIM.ShowDialogs.MessageDialog(id).Show(message, title, icon);
                });
            }

            /// <summary>
            /// Closes the dialog listed under id on its own thread. An unknown id does nothing.
            /// </summary>
            public static void CloseMessage(string id)
            {
                if (Global.OpenForms.messageDialogList.ContainsKey(id))
                {
                    Global.OpenForms.messageDialogList[id].Invoke((MethodInvoker)delegate
                    {
                        Global.OpenForms.messageDialogList[id].Close();
                    });
                }
            }

            /// <summary>
            /// Answers a ringing Skype call by joining the conversation's live session.
            /// </summary>
            public static void AnswerCall(ISIMContact contact)
            {
                (contact.contactObject as SkypeContact.ContactObject).conversation.JoinLiveSession();
            }

            /// <summary>
            /// Leaves the Skype conversation's live session. Like AnswerCall, it expects a Skype
            /// contact object.
            /// </summary>
            public static void EndCall(ISIMContact contact)
            {
                (contact.contactObject as SkypeContact.ContactObject).conversation.LeaveLiveSession();
            }

            public static void Migrate()
            {
            }
        }

        /// <summary>
        /// Maps contact data to shown names, availability values, icons, avatars and size text.
        /// </summary>
        public static class Converter
        {
            public static string GetRenamedContactName(ISIMContact contact)
            {
                return GetRenamedContactName(contact.id, contact.name);
            }
            /// <summary>
            /// A custom name in contactNames always wins over the protocol name.
            /// </summary>
            public static string GetRenamedContactName(string contactId, string contactName)
            {
                if (Global.settingsDictionary["contactNames"].ContainsKey(contactId))
                {
                    return Global.settingsDictionary["contactNames"][contactId];
                }

                return contactName;
            }

            /// <summary>
            /// Turns an XMPP PresenceType or an ICQ Status into an Availability. Any other object,
            /// or a value that no case lists, becomes Offline.
            /// </summary>
            public static Global.Availability GetContactAvailability(object availabilityObject)
            {
                if (availabilityObject is PresenceType)
                {
                    PresenceType availability = (PresenceType)availabilityObject;
                    switch (availability)
                    {
                        case (PresenceType.available):
                            {
                                return Global.Availability.Online;
                            }
                        // By these cases a subscribe request maps to DND, subscription replies to
                        // Invisible, probe to Away, and error to Offline.
                        case (PresenceType.subscribe):
                            {
                                return Global.Availability.DND;
                            }
                        case (PresenceType.subscribed):
                        case (PresenceType.unsubscribe):
                        case (PresenceType.unsubscribed):
                            {
                                return Global.Availability.Invisible;
                            }
                        case (PresenceType.unavailable):
                            {
                                return Global.Availability.Offline;
                            }
                        case (PresenceType.invisible):
                            {
                                return Global.Availability.Invisible;
                            }
                        case (PresenceType.error):
                            {
                                return Global.Availability.Offline;
                            }
                        case (PresenceType.probe):
                            {
                                return Global.Availability.Away;
                            }
                    }
                }

                if (availabilityObject is Status)
                {
                    Status availability = (Status)availabilityObject;
                    // FreeChat counts as Online, PrivateStatus as Invisible, and Occupied as DND.
                    switch (availability)
                    {
                        // offline
                        case (Status.Offline):
                            {
                                return Global.Availability.Offline;
                            }
                        // online
                        case (Status.Online):
                        case (Status.FreeChat):
                            {
                                return Global.Availability.Online;
                            }
                        // away
                        case (Status.Away):
                            {
                                return Global.Availability.Away;
                            }
                        // invisible
                        case (Status.Invisible):
                        case (Status.PrivateStatus):
                            {
                                return Global.Availability.Invisible;
                            }
                        // DND
                        case (Status.DND):
                        case (Status.Occupied):
                            {
                                return Global.Availability.DND;
                            }
                    }
                }

                return Global.Availability.Offline;
            }

            /// <summary>
            /// The icons load once, when Converter is first used, and the same Bitmap objects are
            /// returned to every caller. A missing image file there makes Converter fail to
            /// initialise, so every later use of it throws.
            /// </summary>
            private static Bitmap onlineIcon = new Bitmap(Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "onlineIcon.png");
            private static Bitmap awayIcon = new Bitmap(Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "awayIcon.png");
            private static Bitmap dndIcon = new Bitmap(Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "dndIcon.png");
            private static Bitmap invisibleIcon = new Bitmap(Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "invisibleIcon.png");
            private static Bitmap blockedIcon = new Bitmap(Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "blockedIcon.png");
            private static Bitmap offlineIcon = new Bitmap(Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "offlineIcon.png");
            private static Bitmap conferenceIcon = new Bitmap(Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "conferenceIcon.png");

            /// <summary>
            /// Blocked and Conference have their own icons; any value outside the enum gets the
            /// offline icon.
            /// </summary>
            public static Bitmap GetContactAvailabilityImage(Global.Availability availability)
            {
                switch (availability)
                {
                    case Global.Availability.Conference:    { return Global.Converter.conferenceIcon; }
                    case Global.Availability.Online:        { return Global.Converter.onlineIcon; }
                    case Global.Availability.Away:          { return Global.Converter.awayIcon; }
                    case Global.Availability.DND:           { return Global.Converter.dndIcon; }
                    case Global.Availability.Invisible:     { return Global.Converter.invisibleIcon; }
                    case Global.Availability.Blocked:       { return Global.Converter.blockedIcon; }
                    case Global.Availability.Offline:       { return Global.Converter.offlineIcon; }
                    default:                                { return Global.Converter.offlineIcon; }
                }
            }
                
            private static Bitmap fbIcon = new Bitmap(Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "facebookIcon.png");
            private static Bitmap gtIcon = new Bitmap(Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "googleIcon.png");
            private static Bitmap icqIcon = new Bitmap(Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "icqIcon.png");
            private static Bitmap xmppIcon = new Bitmap(Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "xmppIcon.png");
            /// <summary>
            /// Names are matched exactly and case-sensitively. An unknown or null name gets the
            /// XMPP icon.
            /// </summary>
            public static Bitmap GetProtocolIcon(string protocolName)
            {
                switch (protocolName)
                {
                    case "jabber":
                        {
                            return Global.Converter.xmppIcon;
                        }
                    case "facebook":
                        {
                            return Global.Converter.fbIcon;
                        }
                    case "gtalk":
                        {
                            return Global.Converter.gtIcon;
                        }
                    case "ICQ":
                        {
                            return Global.Converter.icqIcon;
                        }
                    default:
                        {
                            return Global.Converter.xmppIcon;
                        }
                }
            }


            /// <summary>
            /// Checks for the cached file that SaveAvatar writes, after the same file-name
            /// cleaning.
            /// </summary>
            public static bool AvatarExists(string chatId)
            {
                chatId = TextEdit.RemoveInvalidCharactersFromFileName(chatId);

                if (Directory.Exists(Global.appDataFolder + "cache"))
                {
                    if (File.Exists(Global.appDataFolder + "cache" + Path.DirectorySeparatorChar + chatId + "_avatar.png"))
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Returns a new Bitmap from the cache, or the bundled anonymous avatar when none is
            /// cached or the cached file is not a valid image (ArgumentException). GDI+ keeps a
            /// bitmap's source file open while the bitmap lives.
            /// </summary>
            public static Bitmap GetContactAvatar(string id)
            {
                id = TextEdit.RemoveInvalidCharactersFromFileName(id);

                if (AvatarExists(id))
                {
                    try
                    {
                        return new Bitmap(Global.appDataFolder + "cache" + Path.DirectorySeparatorChar + id + "_avatar.png");
                    }
                    catch (System.ArgumentException)
                    {
                    }
                }

                return new Bitmap(Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "anonymousAvatar.png");
            }
            /// <summary>
            /// Uses 1024 steps rounded to two decimals. For example, 1536 gives log base 1024 of
            /// about 1.06, so order 1 and "1.5 kB". A long can reach at most order 6 (EB).
            /// </summary>
            public static string FormatSize(long size)
            {
                // Zero and negative sizes give "n/a", which also keeps Math.Log from receiving a
                // non-positive value.
                if (size <= 0)
                {
                    return "n/a";
                }

                string[] sizes = { " Bytes", " kB", " MB", " GB", " TB", " PB", " EB", " ZB", " YB" };

                int order = (int)Math.Floor(Math.Log(size, 1024));
                // The clamp keeps the index inside sizes.
                if (order > sizes.Length - 1) { order = sizes.Length - 1; }

                // The number becomes text with the current thread's culture, so under cs-CZ 1536
                // shows as "1,5 kB".
                return Math.Round(size / Math.Pow(1024, order), 2) + sizes[order];
            }
        }
        
        /// <summary>
        /// Reports how long the user has been idle, based on the last keyboard or mouse input that
        /// Windows records.
        /// </summary>
        public static class UserActivity
        {
            /// <summary>
            /// Idle threshold, in minutes, used by IsInactive.
            /// </summary>
            public static double afk_time = 5;

            [DllImport("user32.dll")]
            private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

            public struct LASTINPUTINFO
            {
                public uint cbSize;
                public uint dwTime;
            }

            public static bool IsInactive
            {
                // True when the last input is older than afk_time minutes. With afk_time 5 and the
                // last input six minutes ago, now minus six minutes is earlier than now minus
                // five, so the result is true.
                get { return GetInactiveTime() < DateTime.Now.AddMinutes(-afk_time); }
            }

            public static DateTime GetInactiveTime()
            {
                LASTINPUTINFO plii = new LASTINPUTINFO();
                // GetLastInputInfo requires cbSize to hold the struct size before the call.
                plii.cbSize = (uint)Marshal.SizeOf(plii);
                if (GetLastInputInfo(ref plii))
                {
                    // dwTime and TickCount are both milliseconds since boot, so their difference
                    // is the idle time. For example, TickCount 90000 and dwTime 30000 give 60
                    // seconds. Both are taken as unsigned, so the difference stays right after
                    // TickCount wraps past int.MaxValue.
                    return DateTime.Now.Subtract(TimeSpan.FromMilliseconds((uint)Environment.TickCount - plii.dwTime));
                }
                else
                {
                    // If the call fails, the user counts as active right now.
                    return DateTime.Now;
                }
            }
        }
       
        /// <summary>
        /// Manages the per-user Run registry entry that starts the program at logon.
        /// </summary>
        public static class RegistryManager
        {
            /// <summary>
            /// The key is opened writable once, when the class is first used.
            /// </summary>
            private static Microsoft.Win32.RegistryKey rkApp = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

            public static void SetOnStartup(bool run)
            {
                if (Global.IsLinux)
                {
                    return;
                }

                if (run)
                {
                    // The value name is appName, and its data is the current executable path.
                    rkApp.SetValue(Global.appName, Application.ExecutablePath);
                }
                else
                {
                    // Passing false makes deleting a missing value a no-op.
                    rkApp.DeleteValue(Global.appName, false);
                }
            }

            public static bool IsOnStartup()
            {
                if (Global.IsLinux)
                {
                    return false;
                }

                // IsOnStartup also repairs the entry. If the entry names a file that does not
                // exist, or reading it throws, it is rewritten to the current executable path, and
                // the result is still true.
                if (rkApp.GetValue(Global.appName) == null)
                {
                    return false;
                }
                else
                {
                    try
                    {
                        if (!File.Exists(rkApp.GetValue(Global.appName).ToString()))
                        {
                            rkApp.SetValue(Global.appName, Application.ExecutablePath);
                        }
                    }
                    catch
                    {
                        rkApp.SetValue(Global.appName, Application.ExecutablePath);
                    }
                    return true;
                }
            }
        }

        public static class InternetConnection
        {
            public static void CheckForUpdates(bool Silent = true)
            {
                // Run External Program
                new Thread(() =>
                {
                    // The updater is looked up beside the executable. The whole check runs on a
                    // new thread, so the caller does not wait for it.
                    string exePath = Global.appRunPath + "UniversalUpdater.exe";

                    if (File.Exists(exePath))
                    {
                        System.Version this_version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

                        Process extProc = new Process();
                        extProc.StartInfo.FileName = exePath;

                        // The arguments are the running assembly's version, the update URL, " s"
                        // in silent mode, and " xml".
                        extProc.StartInfo.Arguments = " " + this_version + " http://updates.example/script/GetFileInfo/isim-messenger" + (Silent ? " s" : "") + " xml";

                        // When the process starts, the thread waits until it is idle for input.
                        // Silent suppresses both error boxes.
                        if (extProc.Start())
                        {
                            extProc.WaitForInputIdle();
                        }
                        else
                        {
                            if (!Silent)
                            {
                                MessageBox.Show("Error, cannot start process.");
                            }
                        }
                    }
                    else
                    {
                        if (!Silent)
                        {
                            MessageBox.Show("File UniversalUpdater.exe not found, try reinstalling ISIM and do not remove files!");
                        }
                    }
                }).Start();
            }
        }
        
        /// <summary>
        /// Holds the chosen culture and its string resources; Translate looks keys up there.
        /// </summary>
        public static class LangManager
        {
            public static string currentCulture = "";

            public static System.Resources.ResourceManager strings = null;
            /// <summary>
            /// Cultures offered in the preferences. SetLanguage itself recognises only cs-CZ.
            /// </summary>
            public static List<string> Languages = new List<string> { "en-GB", "cs-CZ" };

            /// <summary>
            /// Reads the first line of lang.ini. A missing file passes null, which selects English.
            /// </summary>
            public static void SetLangFromFile()
            {
                String lang = null;
                if (File.Exists(Global.appDataFolder + "lang.ini"))
                {
                    using (StreamReader sr = new StreamReader(Global.appDataFolder + "lang.ini",
                        Encoding.UTF8))
                    {
                        lang = sr.ReadLine();
                    }
                }
                SetLanguage(lang);
            }

            /// <summary>
            /// Only writes the file; the running language does not change until SetLangFromFile
            /// reads it again.
            /// </summary>
            public static void SaveLangToFile(string culture)
            {
                using (StreamWriter sw = new StreamWriter(Global.appDataFolder + "lang.ini", false, System.Text.Encoding.UTF8))
                {
                    sw.WriteLine(culture);
                }
            }

            /// <summary>
            /// Any value other than cs-CZ, including null, selects en-GB and the default resources.
            /// Only the calling thread's CurrentCulture changes, which also affects number and date
            /// formatting on that thread.
            /// </summary>
            public static void SetLanguage(string culture)
            {
                if (culture == "cs-CZ")
                {

                    Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
                    strings = global::ISIM.Properties.Strings.cs_CZ.ResourceManager;
                    currentCulture = "cs-CZ";
                }
                else
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                    strings = global::ISIM.Properties.Strings._default.ResourceManager;
                    currentCulture = "en-GB";
                }
            }

            /// <summary>
            /// Loads English on first use when no language has been set. ResourceManager.GetString
            /// returns null for an unknown key.
            /// </summary>
            public static string Translate(string name)
            {
                if (strings == null)
                {
                    SetLanguage(null);
                }

                return strings.GetString(name);
            }
        }

        public static class SmtpEmail
        {
            /// <summary>
            /// Sends a plain email through Gmail's SMTP server on port 587 with TLS, signing in
            /// with the stored Google Talk login. Any failure returns false instead of throwing.
            /// </summary>
            public static bool SendEmail(string to, string msg_body)
            {
                try
                {
                    SmtpClient SmtpServer = new SmtpClient("smtp.gmail.com", 587)
                    {
                        Credentials = new NetworkCredential(Login.GoogleTalk.userJid, Login.GoogleTalk.password),
                        EnableSsl = true
                    };

                    SmtpServer.Send("elis@mail.example", to, "Elis from ISIM", msg_body);
                    
                    return true;
                }
                catch { return false; }
            }
        }
    }
}
