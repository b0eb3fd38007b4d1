/*
 * Sets a button's text and state, or a label's text and colour, from any thread. Called off the
 * control's thread, each method re-runs itself there through Invoke, which blocks until done, then
 * returns so the properties are set only on that thread.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DocumentManagerCommon
{
    public static class UIDelegateMethods
    {
        public static void SetButtonStatus(Button button, string text, bool enabled, bool visible)
        {
            if (button.InvokeRequired)
            {
                button.Invoke((MethodInvoker)(() => SetButtonStatus(button, text, enabled, visible)));
                return;
            }
            button.Text = text;
            button.Enabled = enabled;
            button.Visible = visible;
        }

        public static void SetTextValue(Label label, string text, Color color)
        {
            if (label.InvokeRequired)
            {
                label.Invoke((MethodInvoker)(() => SetTextValue(label, text, color)));
                return;
            }
            label.Text = text;
            label.ForeColor = color;
        }
    }
}
