using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace de.solleNix.paperCMD.UI.Blinking
{
    /// <summary>
    /// Guides the user: a control blinks in a colour a number of times; once it is clicked it stops, and the next
    /// control of its queue blinks the same way.
    /// </summary>
    internal static class Blinker
    {
        private const int Interval = 250;

        public static void Start(Control control, int times, Color color)
        {
            Color backColor = control.BackColor;
            Timer timer = new Timer { Interval = Interval };
            int ticks = 0;
            EventHandler clicked = null;
            timer.Tick += (sender, e) =>
            {
                control.BackColor = ticks % 2 == 0 ? color : backColor;
                if (++ticks >= 2 * times)
                {
                    timer.Stop();
                }
            };
            clicked = (sender, e) =>
            {
                timer.Stop();
                timer.Dispose();
                if (control.BackColor == color)
                {
                    control.BackColor = backColor;
                }
                control.Click -= clicked;
                Queue<IBlinkingControl> queue = ((IBlinkingControl)control).BlinkQueue;
                if (queue != null && queue.Count > 0)
                {
                    IBlinkingControl next = queue.Dequeue();
                    next.BlinkQueue = queue;
                    Start((Control)next, times, color);
                }
            };
            control.Click += clicked;
            timer.Start();
        }
    }
}
