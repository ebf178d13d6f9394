/*
 * Text box that draws a gray placeholder over itself while it is empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ISIM
{
    class TextBoxExtended:TextBox
    {
        [Description("Text which will be shown if no text entered"), Category("Appearance"), DefaultValue("")]
        public string PlaceHolder { get; set; }

        /// <summary>
        /// For message 0x000F the base handling runs first and CustomPaint then draws over its
        /// result; other messages pass through unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x000F:
                    Invalidate();
                    base.WndProc(ref m);
                    CustomPaint();
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        private void CustomPaint()
        {
            Graphics g = this.CreateGraphics();

            // placeholder text
            if (!String.IsNullOrEmpty(this.PlaceHolder) && this.Text.Length == 0)
                g.DrawString(this.PlaceHolder, this.Font, Brushes.Gray, 0, 0);
            g.Dispose();
        }
    }
}
