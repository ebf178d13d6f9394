using System;
using System.Drawing;
using System.Windows.Forms;

namespace ISIM
{
    /// <summary>
    /// The chat window's tabs, named by contact id. Each tab shows the contact's availability icon,
    /// and its caption is bold while there are unread messages and ends in "..." while typing.
    /// </summary>
    public class ChatTabs : TabControl
    {
        public ChatTabs()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
            SizeMode = TabSizeMode.Fixed;
            ItemSize = new Size(150, 22);
        }

        public void AddTab(ISIMContact contact, bool selectTab)
        {
            if (!TabPages.ContainsKey(contact.id))
            {
                TabPages.Add(new ChatTabPage(contact));
            }
            if (selectTab)
            {
                // Selecting the tab that is already selected, such as the first one, raises no event.
                if (SelectedTab == TabPages[contact.id])
                {
                    OnSelectedIndexChanged(EventArgs.Empty);
                }
                SelectedTab = TabPages[contact.id];
            }
        }

        /// <summary>
        /// The selected tab's messages count as read, and its shown name becomes the window title.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            ChatTabPage page = SelectedTab as ChatTabPage;
            if (page == null)
            {
                return;
            }
            page.contact.unreadedMessage = false;
            FindForm().Text = Global.Converter.GetRenamedContactName(page.contact);
            Refresh();
            Global.OpenForms.mainForm.contactListView.Refresh();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            ChatTabPage page = TabPages[e.Index] as ChatTabPage;
            Rectangle bounds = e.Bounds;
            e.Graphics.FillRectangle(SystemBrushes.Control, bounds);
            e.Graphics.DrawImage(Global.Converter.GetContactAvailabilityImage(page.contact.availability), bounds.X + 3, bounds.Y + (bounds.Height - 16) / 2, 16, 16);
            using (Font font = new Font(Font, page.contact.unreadedMessage ? FontStyle.Bold : FontStyle.Regular))
            {
                TextRenderer.DrawText(e.Graphics, page.Text + (page.contact.isComposingMessage ? " ..." : ""), font,
                    new Rectangle(bounds.X + 21, bounds.Y, bounds.Width - 21, bounds.Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }

    /// <summary>
    /// One conversation: the history box above and the input box below. Enter sends the text.
    /// </summary>
    public class ChatTabPage : TabPage
    {
        public ISIMContact contact;
        ConversationRTB conversation;
        TextBox input;

        public ChatTabPage(ISIMContact contact)
        {
            this.contact = contact;
            Name = contact.id;
            Text = TextEdit.ReduceText(Global.Converter.GetRenamedContactName(contact), 20);

            conversation = new ConversationRTB();
            conversation.Dock = DockStyle.Fill;
            conversation.ReadOnly = true;
            conversation.BackColor = SystemColors.Window;
            input = new TextBox();
            input.Dock = DockStyle.Bottom;
            input.Multiline = true;
            input.Height = 60;
            input.KeyDown += new KeyEventHandler(input_KeyDown);
            input.TextChanged += new EventHandler(input_TextChanged);
            Controls.Add(conversation);
            Controls.Add(input);

            conversation.AppendText(Global.ISIMFunctions.LoadConversation(contact.id));
        }

        void input_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !e.Shift)
            {
                e.SuppressKeyPress = true;
                if (input.Text.Trim().Length > 0)
                {
                    Global.ISIMFunctions.SendChatMessage(contact, input.Text);
                }
                input.Clear();
            }
        }

        void input_TextChanged(object sender, EventArgs e)
        {
            if (input.Text.Length > 0)
            {
                Global.ISIMFunctions.SendComposingNotification(contact);
            }
        }

        /// <summary>
        /// Appends the message under a header in the conversation file's format and saves it there.
        /// Colour 1 is the user's own message, 2 is ISIM's and 3 the contact's.
        /// </summary>
        public void AddChatMessage(ISIMContact contact, string message, DateTime time, string from)
        {
            int color = from == Global.myNick ? 1 : (from == Global.ISIM ? 2 : 3);
            string text = "\n[color:" + color + "]" + from + " (" + time.ToString("H:mm:ss  dd/MM/yyyy") + ")[/color:" + color + "]\n" + TextEdit.CloseTags(message);
            conversation.AppendText(text);
            conversation.Scroll();
            Global.ISIMFunctions.SaveConversation(contact.id, text);
        }
    }
}
