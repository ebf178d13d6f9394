/*
 * A read-only rich text box for one conversation that formats each chunk of text appended to it.
 * AppendText records where the new text starts, colours its [color:N] sections, swaps emoticon
 * keys for their mapped RTF, and drops the oldest lines once the box grows too large. Scroll
 * follows new text with the caret when the box has focus, and with a scroll message otherwise.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ISIM
{
    /// <summary>
    /// This class is just extended RTB - better view when appending text
    /// </summary>
    public class ConversationRTB : RichTextBox
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
        const int WM_VSCROLL = 0x115;
        const int SB_PAGEBOTTOM = 7;

        /// <summary>
        /// Start of the most recently appended text; ColorText searches only from here.
        /// </summary>
        int lastAppendIndex = 0;

        private IContainer components;

        public ConversationRTB()
        {
            InitializeComponent();
            Font = Global.chatFont;
        }

        public void EmoticonsAsImages()
        {
            // Returns at once on Linux, leaving emoticon keys as plain text.
            if (Global.IsLinux)
                return;
            int j, k;
            foreach (var n in TextEdit.EmoticonsList)
            {
                j = 0;
                k = 0;
                // Each found key is deleted from the text, so the next search from j reaches the
                // following occurrence, while k tracks the matching position in the RTF source.
                while (Text.IndexOf(n.Key, j) != -1)
                {
                    try
                    {
                        j = Text.IndexOf(n.Key, j);
                        k = Rtf.IndexOf(n.Key, k);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        break;
                    }
                    if (j != -1)
                    {
                        // The mapped value is inserted into the RTF just before the key, then the
                        // key itself is selected and removed from the visible text.
                        Rtf = Rtf.Insert(Rtf.IndexOf(n.Key, k), n.Value);
                        Select(Text.IndexOf(n.Key, j), n.Key.Length);
                        SelectedText = "";
                    }
                }
            }
        }

        public void ColorText()
        {
            Select(lastAppendIndex, TextLength - lastAppendIndex);
            SelectionFont = Global.chatFont;
            int j;
            // Only markers 1, 2 and 3 are recognised; they give bold blue, green and red.
            for (int i = 1; i <= 3; ++i)
            {
                j = lastAppendIndex;
                while ((j = Text.IndexOf("[color:" + i + "]", j)) != -1)
                {
                    try
                    {
                        j = Text.IndexOf("[color:" + i + "]", j);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        break;
                    }
                    // Stops for this colour when no closing marker follows the opening one.
                    if ((Text.IndexOf("[/color:" + i + "]", j) - j) < 0)
                        break;
                    SelectionStart = j + "[color:x]".Length;
                    SelectionLength = Text.IndexOf("[/color:" + i + "]", j) - j;
                    SelectionFont = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
                    switch (i)
                    {
                        case 1:
                            {
                                SelectionColor = Color.Blue;
                                break;
                            }
                        case 2:
                            {
                                SelectionColor = Color.Green;
                                break;
                            }
                        case 3:
                            {
                                SelectionColor = Color.Red;
                                break;
                            }
                    }
                    // Both markers are found again and removed, opening first; the closing marker
                    // is searched afresh because removing the first marker shifts it.
                    Select(Text.IndexOf("[color:" + i + "]", j), "[color:x]".Length);
                    SelectedText = "";
                    Select(Text.IndexOf("[/color:" + i + "]", j), "[/color:x]".Length);
                    SelectedText = "";
                }
            }
        }
        public new void AppendText(string text)
        {
            ReadOnly = false;
            // Captured before the base append so the formatting below touches only the new text.
            lastAppendIndex = TextLength;
            base.AppendText(text);
            ColorText();
            // Emoticon replacement is on unless the enableEmoticons setting exists and is false.
            if (!Global.settingsDictionary["ISIMsettings"].ContainsKey("enableEmoticons") || bool.Parse(Global.settingsDictionary["ISIMsettings"]["enableEmoticons"]))
            {
                EmoticonsAsImages();
            }
            if (Lines.Length > 128 || Rtf.Length >= this.MaxLength)
            {
                SelectionStart = 0;
                SelectionLength = GetFirstCharIndexFromLine(16);
                this.SelectedText = "";
            }
            ReadOnly = true;
        }
        private void ScrollToBottom()
        {
            SendMessage(Handle, WM_VSCROLL, (IntPtr)SB_PAGEBOTTOM, IntPtr.Zero);
        }

        public void Scroll(int caretPos = 0)
        {
            if (this.Focused)
            {
                // A caretPos of zero means the end of the text, so the very start cannot be
                // requested.
                if (caretPos == 0)
                    caretPos = TextLength;
                this.SelectionStart = caretPos;
                this.ScrollToCaret();
            }
            else
            {
                // Without focus, the page-bottom scroll message moves the view without changing
                // the selection.
                ScrollToBottom();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

    }
}
