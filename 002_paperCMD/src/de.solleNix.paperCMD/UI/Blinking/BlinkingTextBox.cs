using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace de.solleNix.paperCMD.UI.Blinking
{
    /// <summary>
    /// A text box that blinks to guide the user
    /// </summary>
    public class BlinkingTextBox : TextBox, IBlinkingControl
    {
        public Queue<IBlinkingControl> BlinkQueue { get; set; }

        public void Blink(int times, Color color)
        {
            Blinker.Start(this, times, color);
        }
    }
}
