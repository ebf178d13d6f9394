/*
 * Lays out two labelled text boxes, one for the XMPP port and one for BOSH. Both boxes are public
 * fields, so the containing form reads and fills them itself.
 */
using System.Windows.Forms;

namespace ISIM
{
    /// <summary>
    /// The Jabber account's connection settings on the Preferences window: the XMPP port and BOSH.
    /// </summary>
    public class LoginFormXmpp : UserControl
    {
        public TextBox portTextBox;
        public TextBox portBoshTextBox;
        private Label portLabel;
        private Label portBoshLabel;

        public LoginFormXmpp()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.portLabel = new System.Windows.Forms.Label();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.portBoshLabel = new System.Windows.Forms.Label();
            this.portBoshTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(3, 9);
            this.portLabel.Name = "portLabel";
            this.portLabel.Text = "XMPP port";
            // 
            // portTextBox
            // 
            this.portTextBox.Location = new System.Drawing.Point(80, 6);
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Size = new System.Drawing.Size(60, 20);
            this.portTextBox.TabIndex = 0;
            // 
            // portBoshLabel
            // 
            this.portBoshLabel.AutoSize = true;
            this.portBoshLabel.Location = new System.Drawing.Point(3, 35);
            this.portBoshLabel.Name = "portBoshLabel";
            this.portBoshLabel.Text = "BOSH";
            // 
            // portBoshTextBox
            // 
            this.portBoshTextBox.Location = new System.Drawing.Point(80, 32);
            this.portBoshTextBox.Name = "portBoshTextBox";
            this.portBoshTextBox.Size = new System.Drawing.Size(200, 20);
            this.portBoshTextBox.TabIndex = 1;
            // 
            // LoginFormXmpp
            // 
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.portTextBox);
            this.Controls.Add(this.portBoshLabel);
            this.Controls.Add(this.portBoshTextBox);
            this.Name = "LoginFormXmpp";
            this.Size = new System.Drawing.Size(290, 60);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
