/*
 * Answers incoming chats on the user's behalf in two ways. ElisCore.AutoRespond sends a translated
 * away or do-not-disturb notice, at most once per quiet spell per contact. ElisCore.IQPokydRespond
 * passes the message to a native plugin on a background thread and sends back the plugin's reply.
 * CommunicationCore wraps that plugin: it loads the library, binds three exported functions to
 * delegates, and runs every native call with the plugins folder as the process's current
 * directory, restoring the previous directory afterwards. ElisCore creates the single shared
 * instance only when Global.elisActivated is set; otherwise cc stays null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;

namespace ISIM
{
    public static class ElisCore
    {
        /// <summary>
        /// Null unless Global.elisActivated was true when ElisCore was first used; IQPokydRespond
        /// checks the same flag before touching it.
        /// </summary>
        public static readonly CommunicationCore cc;
        /// <summary>
        /// Time of the latest incoming message for each contact id, recorded even when no notice is
        /// sent.
        /// </summary>
        private static Dictionary<string, DateTime> lastMessagesTime = new Dictionary<string, DateTime>();

        static ElisCore()
        {
            if(Global.elisActivated)
                cc = new CommunicationCore();
        }

        public static void AutoRespond(ISIMContact contact, bool doNotRespond=false)
        {
            // Nothing happens unless the autoRespondCheckBox setting exists and is true, and the
            // user is away or in do-not-disturb; bool.Parse throws if the stored text is not a
            // boolean.
            if (!Global.settingsDictionary["ISIMsettings"].ContainsKey("autoRespondCheckBox") || !bool.Parse(Global.settingsDictionary["ISIMsettings"]["autoRespondCheckBox"]) || (!Global.away && !Global.dnd))
                return;
            // A contact with no entry keeps DateTime.MinValue here, so its first message always
            // passes the five-minute test.
            DateTime lastMessageTime = DateTime.MinValue;
            if (!lastMessagesTime.ContainsKey(contact.id))
            {
                lastMessagesTime.Add(contact.id, DateTime.Now);
            }
            else
            {
                lastMessageTime = lastMessagesTime[contact.id];
                // The stored time moves forward on every message, including those with
                // doNotRespond set. A notice therefore follows only five minutes of silence:
                // messages at minutes 0, 3 and 7 get a notice only at minute 0.
                lastMessagesTime[contact.id] = DateTime.Now;
            }
            if (!doNotRespond)
            {
                if (lastMessageTime < DateTime.Now.AddMinutes(-5.0))
                {
                    String n = contact.name == contact.id ? Global.Converter.GetRenamedContactName(contact) : contact.name;
                    if (Global.LangManager.currentCulture == "cs-CZ")
                    {
                        SklonovaniCeskychJmen sc = new SklonovaniCeskychJmen();
                        n = sc.Sklonuj(n);
                    }
                    String message = "Elis: " + Global.LangManager.Translate("hello") + " " + n + ". " + Global.LangManager.Translate("iAmSorryBut") + " " + Global.LangManager.Translate("myLord") + " ";
                    if (Global.dnd)
                    {
                        message += Global.LangManager.Translate("isDND") + ".";
                    }
                    else
                    {
                        message += Global.LangManager.Translate("isAFK") + ".";
                    }
                    if (Global.settingsDictionary["ISIMsettings"].ContainsKey("awayReason") && Global.settingsDictionary["ISIMsettings"]["awayReason"].Replace(" ", "").Length > 0)
                        message += " " + Global.LangManager.Translate("message") + ": " + Global.settingsDictionary["ISIMsettings"]["awayReason"];
                    // The notice is sent to the contact, then added to the local conversation with
                    // Global.ISIM as the sender.
                    Global.ISIMFunctions.SendChatMessage(contact, message, false);
                    Global.ISIMFunctions.AddChatMessage(contact, message, DateTime.Now, Global.ISIM);
                }
            }
        }

        public static void IQPokydRespond(ISIMContact contact, String message)
        {
            if (!Global.elisActivated)
                return;
            // A message made only of one emoticon key, ignoring surrounding whitespace, gets no
            // reply.
            if (TextEdit.EmoticonsList.Keys.Contains(message.Trim()))
                return;
            // The reply is produced off the calling thread, since the callback sleeps and then
            // blocks in native code.
            Thread thread = new Thread(delegate()
                {
                    IQPokydRespondCallback(contact, message);
                });
            thread.Start();
        }
        private static void IQPokydRespondCallback(ISIMContact contact, String message)
        {
            Random rnd = new Random();
            // Random.Next excludes its upper bound, so the wait is 3, 4, 5 or 6 whole seconds.
            Thread.Sleep(rnd.Next(3, 7) * 1000);
            String messagereply = cc.buildReply(message);
            Global.ISIMFunctions.SendChatMessage(contact, messagereply, false);
            Global.ISIMFunctions.AddChatMessage(contact, messagereply, DateTime.Now, Global.ISIM);
        }
    }

    public class CommunicationCore
    {


        [DllImport("kernel32", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string libraryName);
        [DllImport("kernel32", EntryPoint = "GetProcAddress")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32", EntryPoint = "FreeLibrary")]
        public static extern IntPtr FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Loaded by a field initializer, before the constructor body runs; a failed load leaves
        /// IntPtr.Zero.
        /// </summary>
        IntPtr iq_dll = LoadLibrary(Global.appRunPath + "plugins\\IQPokyd.dll");


        IntPtr iq_dll_start;
        IntPtr iq_dll_reply;
        IntPtr iq_dll_exit;

        delegate void voidPointer();
        delegate String stringPointer(String message);

        voidPointer START;
        stringPointer REPLY;
        voidPointer EXIT;
        
        public CommunicationCore()
        {
            String oldDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Global.appRunPath + "plugins");
            iq_dll_start = GetProcAddress(iq_dll, "KYBLSoft_IQ_Pokyde_Nastartuj_Se");
            iq_dll_reply = GetProcAddress(iq_dll, "KYBLSoft_IQ_Pokyde_Odpovez_Na_Vetu");
            iq_dll_exit = GetProcAddress(iq_dll, "KYBLSoft_IQ_Pokyde_Ukonci_Se");

            // Each exported address becomes a managed delegate: START and EXIT take and return
            // nothing, and REPLY maps one string to another.
            START = (voidPointer)Marshal.GetDelegateForFunctionPointer(iq_dll_start, typeof(voidPointer));
            REPLY = (stringPointer)Marshal.GetDelegateForFunctionPointer(iq_dll_reply, typeof(stringPointer));
            EXIT = (voidPointer)Marshal.GetDelegateForFunctionPointer(iq_dll_exit, typeof(voidPointer));
            Directory.SetCurrentDirectory(oldDirectory);
        }

        public void start()
        {
            String oldDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Global.appRunPath + "plugins");
            START();
            Directory.SetCurrentDirectory(oldDirectory);
            Console.WriteLine("IQ Pokyd byl zaveden - debug message");
        }

        /// <summary>
        /// Each reply runs on a thread of its own, so the calls take turns: the current directory
        /// belongs to the whole process.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public String buildReply(String recieved)
        {
            String oldDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Global.appRunPath + "plugins");
            string reply = REPLY(recieved);
            Directory.SetCurrentDirectory(oldDirectory);
            return reply;
        }

        /// <summary>
        /// An AccessViolationException from the plugin's exit call is caught, so the library is
        /// always freed and the old directory restored.
        /// </summary>
        public void finish()
        {
            String oldDirectory = Directory.GetCurrentDirectory();
            try
            {
                Directory.SetCurrentDirectory(Global.appRunPath + "plugins");
                EXIT();
                Directory.SetCurrentDirectory(oldDirectory);
            }
            catch (AccessViolationException)
            {
                Directory.SetCurrentDirectory(oldDirectory);
                Console.WriteLine("Chyba při čištění paměti IQ pokydu");               
            }
            // After FreeLibrary the bound delegates point into unloaded code, so finish must be
            // the last call on this instance.
            FreeLibrary(iq_dll);
        }

    }
}
