/*
 * Mirrors vertical scrolling onto another control: after handling its own WM_VSCROLL or
 * WM_MOUSEWHEEL message, the multiline box forwards the same message and parameters to Buddy
 * through the Win32 SendMessage, provided Buddy is set and its handle exists.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;



namespace EPGCleanerPlugin.UI
{
    /// <summary>
    /// TextBox Subclass to handle Synchronised Scrolling
    /// </summary>
    class SyncTextBox : TextBox
    {
        const int WM_VSCROLL = 0x115;
        const int WM_MOUSEWHEEL = 0x20A;

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Static, so the guard is shared by every instance: while one box forwards, a buddy that
        /// is itself a SyncTextBox does not send the message back.
        /// </summary>
        static bool scrolling = false;

        public SyncTextBox()
        { 
            this.Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public Control Buddy { get; set; }

        [System.Diagnostics.DebuggerStepThrough]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);

            // Trap WM_VSCROLL message to update Buddy
            if (m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL)
            {
                // prevent feedback loop
                if (!scrolling)
                {
                    if (Buddy != null && Buddy.IsHandleCreated)
                    {
                        scrolling = true;
                        SendMessage(Buddy.Handle, m.Msg, m.WParam, m.LParam);
                        scrolling = false;
                    }
                }
            }
        }
    }
}
