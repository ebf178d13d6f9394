/*
 * Builds small dialogs in code. InputDialog.Show creates a modal form with one or two text boxes
 * prefilled from the ref arguments. It shows the form, copies the box text back and disposes it,
 * leaving the caller to decide by the returned DialogResult. MessageDialog is a form shown without
 * blocking. Its Show lays out an optional system icon, wrapped text and an OK button, then
 * registers the dialog under its id in Global.OpenForms.messageDialogList, and closing the form
 * removes that entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ISIM
{
    public class ShowDialogs
    {
        public class InputDialog
        {
            /// <summary>
            /// The ref value is both the initial text and the result; it is overwritten with the
            /// box text on OK and on Cancel alike, so callers must check the returned DialogResult
            /// before using it.
            /// </summary>
            public static DialogResult Show(string title, string promptText, ref string value)
            {
                Form form = new Form();
                Label label = new Label();
                TextBox textBox = new TextBox();
                Button buttonOk = new Button();
                Button buttonCancel = new Button();

                form.Text = title;
                label.Text = promptText;
                textBox.Text = value;

                buttonOk.Text = "OK";
                buttonCancel.Text = Global.LangManager.Translate("cancel");
                // Setting DialogResult on the buttons makes a click close the modal form and hand
                // that result to ShowDialog, with no click handlers needed.
                buttonOk.DialogResult = DialogResult.OK;
                buttonCancel.DialogResult = DialogResult.Cancel;

                label.SetBounds(9, 20, 9 + 363, 13);
                textBox.SetBounds(12, 36, 372, 20);
                buttonOk.SetBounds(228, 72, 75, 23);
                buttonCancel.SetBounds(309, 72, 75, 23);

                label.AutoSize = true;
                // Adding Right to the default Top|Left anchor makes the box stretch when the width
                // is changed below; the buttons, anchored Bottom|Right, move with the right edge.
                textBox.Anchor |= AnchorStyles.Right;
                buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

                form.ClientSize = new Size(396, 107);
                form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
                // The controls are added before this resize so their anchors apply. The width is
                // the auto-sized label's right edge plus 10, but never under 300: a label ending
                // at 250 gives 300, one ending at 450 gives 460.
                form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.AcceptButton = buttonOk;
                form.CancelButton = buttonCancel;

                // Blocks until a button, Enter (AcceptButton) or Escape (CancelButton) closes the
                // form.
                DialogResult dialogResult = form.ShowDialog();
                value = textBox.Text;
                // The text is read before Dispose; a form shown with ShowDialog is not disposed
                // when it closes.
                form.Dispose();
                return dialogResult;
            }

            /// <summary>
            /// Two-box variant of the method above: the second box sits at y 60, the form is 13
            /// pixels taller, and both ref values are overwritten whatever the result.
            /// </summary>
            public static DialogResult Show(string title, string promptText, ref string value, ref string value2)
            {
                Form form = new Form();
                Label label = new Label();
                TextBox textBox = new TextBox();
                TextBox textBox2 = new TextBox();
                Button buttonOk = new Button();
                Button buttonCancel = new Button();

                form.Text = title;
                label.Text = promptText;
                textBox.Text = value;
                textBox2.Text = value2;

                buttonOk.Text = "OK";
                buttonCancel.Text = Global.LangManager.Translate("cancel");
                buttonOk.DialogResult = DialogResult.OK;
                buttonCancel.DialogResult = DialogResult.Cancel;

                label.SetBounds(9, 20, 9 + 363, 13);
                textBox.SetBounds(12, 36, 372, 20);
                textBox2.SetBounds(12, 60, 372, 20);
                buttonOk.SetBounds(228, 85, 75, 23);
                buttonCancel.SetBounds(309, 85, 75, 23);

                label.AutoSize = true;
                textBox.Anchor |= AnchorStyles.Right;
                textBox2.Anchor |= AnchorStyles.Right;
                buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

                form.ClientSize = new Size(396, 120);
                form.Controls.AddRange(new Control[] { label, textBox, textBox2, buttonOk, buttonCancel });
                form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.AcceptButton = buttonOk;
                form.CancelButton = buttonCancel;

                DialogResult dialogResult = form.ShowDialog();
                value = textBox.Text;
                value2 = textBox2.Text;
                form.Dispose();
                return dialogResult;
            }
        }

        public class MessageDialog : Form
        {
            /// <summary>
            /// A unique ID for this form
            /// </summary>
            string id;

            /// <summary>
            /// Maps message box icons to actual icon instances
            /// </summary>
            Dictionary<MessageBoxIcon, Icon> icons;

            /// <summary>
            /// Creates a new nonblocking message dialog with the specified id
            /// </summary>
            /// <param name="id">A user-defined id for this message dialog</param>
            public MessageDialog(string id)
            {
                // Map icons provided by windows
                icons = new Dictionary<MessageBoxIcon, Icon>();
                // MessageBoxIcon.Error and Stop share Hand's value, while Warning and Information
                // share Exclamation's and Asterisk's, so these five keys cover every member of the
                // enum.
                icons.Add(MessageBoxIcon.Hand, SystemIcons.Error);
                icons.Add(MessageBoxIcon.Asterisk, SystemIcons.Information);
                // None maps to null, which Show reads as no icon.
                icons.Add(MessageBoxIcon.None, null);
                icons.Add(MessageBoxIcon.Question, SystemIcons.Question);
                icons.Add(MessageBoxIcon.Exclamation, SystemIcons.Warning);

                this.id = id;
            }

            /// <summary>
            /// Shows the message dialog
            /// </summary>
            /// <param name="text">Message to show in the dialog</param>
            /// <param name="title">Title of the dialog</param>
            /// <param name="icon">Icon type to show</param>
            public void Show(string text, string title, MessageBoxIcon icon)
            {
                Label message = new Label();
                PictureBox iconBox = new PictureBox();
                Button ok = new Button();

                // Configure icon display and content
                iconBox.Size = new Size(0, 0); // Hide by default (if no icon given)
                // The lookup always finds a key (see the constructor); a null entry leaves the
                // picture box at 0 x 0 so the text starts near the left edge.
                if (icons[icon] != null)
                {
                    iconBox.Image = icons[icon].ToBitmap();
                    iconBox.Size = new Size(iconBox.Image.Width, iconBox.Image.Height);
                }

                // Configure message text
                message.Text = text;
                message.Font = new Font(FontFamily.GenericSansSerif, 10);
                // The text wraps inside the 400-pixel client width minus the icon and a 20-pixel
                // margin: a 32-pixel icon gives 348, no icon gives 380.
                message.MaximumSize = new Size(400 - iconBox.Size.Width - 20, 0);
                message.AutoSize = true;

                // Calculate message height
                int height = 0;
                // The height is measured at the same wrap width as the label, so the form grows
                // with long messages.
                using (Graphics graphics = this.CreateGraphics())
                    height = (int)graphics.MeasureString(message.Text, message.Font, message.MaximumSize.Width).Height;

                // Configure OK button
                ok.Text = "OK";
                ok.Click += new EventHandler(button_Click);

                // Configure form
                this.Text = title;
                // E.g. a measured height of 40 with the 23-pixel default button height gives a
                // client area 113 pixels high.
                this.ClientSize = new Size(400, height + ok.Height + 50);
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                this.StartPosition = FormStartPosition.CenterScreen;
                // Without a control box, OK or Enter is the visible way to close the dialog.
                this.ControlBox = false;
                this.AcceptButton = ok;
                this.BackColor = Color.White;
                this.FormClosing += new FormClosingEventHandler(form_FormClosing);

                // Position components
                message.SetBounds(iconBox.Width + 20, 20, message.Width, message.Height);
                // The icon sits a third of the way down, y 37 in the 113-pixel example; OK sits 10
                // pixels in from the bottom-right corner, at 315, 80 there.
                iconBox.SetBounds(10, ClientSize.Height / 3, iconBox.Width, iconBox.Height);
                ok.SetBounds(
                    ClientSize.Width - ok.Width - 10,
                    ClientSize.Height - ok.Height - 10,
                    ok.Width,
                    ok.Height);

                // Show components
                this.Controls.AddRange(new Control[] { message, iconBox, ok });
                
                //Don't show message if DND
                if (Global.dnd)
                    this.WindowState = FormWindowState.Minimized;
                
                // base.Show returns at once, so the caller keeps running while the dialog is up;
                // in do-not-disturb mode the dialog opens minimized.
                base.Show();

                // Registered only after it is shown; form_FormClosing removes the same id when the
                // form closes.
                Global.OpenForms.messageDialogList.Add(id, this);
            }

            void form_FormClosing(object sender, FormClosingEventArgs e)
            {
                Global.OpenForms.messageDialogList.Remove(id);
            }

            void button_Click(object sender, EventArgs e)
            {
                // Close raises FormClosing, which removes this dialog from the list.
                Close();
            }
        }
    }
}
