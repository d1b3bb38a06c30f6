/*
 * Shows a 16x16 info icon that displays a captioned tooltip while the mouse is over it and hides
 * it when the mouse leaves. Entries are added with AddToolStrip and kept in order. With exactly
 * one entry, that entry is shown directly. Otherwise, subscribers to OnResolveHelp choose which
 * entry to show by index. Any exception thrown while showing the tip is swallowed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace LorsaRia
{
    internal class HelpControl : UserControl
    {
        /// <summary>
        /// Returns an index into the added entries; an index outside 0 to count-1 shows nothing.
        /// </summary>
        public delegate int ResolveHelp(HelpControl sender);
        private ResolveHelp resolveHelpHandler;
        /// <summary>
        /// Entries kept in the order added; OnMouseEnter picks one of them by position.
        /// </summary>
        private List<ToolTipItem> Items;
        public event ResolveHelp OnResolveHelp
        {
            // Combines handlers into a multicast delegate, so with several subscribers only the
            // last handler's return value is used.
            add { resolveHelpHandler = (ResolveHelp)Delegate.Combine(resolveHelpHandler, value); }
            remove { resolveHelpHandler = (ResolveHelp)Delegate.Remove(resolveHelpHandler, value); }
        }
        private ToolTip DescriptionToolText;
        public HelpControl()
            :
            base()
        {
            BackgroundImage = Bitmaps.Info16;
            Size = new Size(16, 16);
            Items = new List<ToolTipItem>();
            DescriptionToolText = new System.Windows.Forms.ToolTip();
            DescriptionToolText.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            DescriptionToolText.UseFading = true;
            DescriptionToolText.UseAnimation = true;
            DescriptionToolText.ReshowDelay = 0;
            DescriptionToolText.InitialDelay = 0;
            DescriptionToolText.AutoPopDelay = 0;
            // The later assignment takes effect, so AutoPopDelay ends up at 20000 ms.
            DescriptionToolText.AutoPopDelay = 20000;
        }
        public void AddToolStrip(string Caption, string Text)
        {
            Items.Add(new ToolTipItem(Caption, Text));
        }
        /// <summary>
        /// Plain caption and text pair stored for each added entry.
        /// </summary>
        private class ToolTipItem
        {
            public string Caption;
            public string Text;
            public ToolTipItem(string c, string t)
            {
                Caption = c;
                Text = t;
            }
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            try
            {
                // A single entry is shown without asking the handler. With no entries, no index
                // the handler returns can pass the range check below.
                if (Items.Count == 1)
                {
                    DescriptionToolText.ToolTipTitle = Items[0].Caption;
                    DescriptionToolText.Show(Items[0].Text, this, 0);
                }
                else if (resolveHelpHandler != null)
                {
                    // With three entries, a handler returning 1 shows the second caption and text,
                    // while returning -1 or 3 shows nothing.
                    int i = resolveHelpHandler(this);
                    if (i >= 0 && i < Items.Count)
                    {
                        DescriptionToolText.ToolTipTitle = Items[i].Caption;
                        DescriptionToolText.Show(Items[i].Text, this, 0);
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Closes the tooltip shown on entry once the pointer leaves the icon.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            DescriptionToolText.Hide(this);
        }
    }

}
