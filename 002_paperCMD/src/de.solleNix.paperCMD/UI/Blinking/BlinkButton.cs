using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace de.solleNix.paperCMD.UI.Blinking
{
    /// <summary>
    /// A button that blinks to guide the user; its text and tip are named entries ("name.Text") of the resources of
    /// the form it stands on.
    /// </summary>
    public class BlinkButton : Button, IBlinkingControl
    {
        private ToolTip m_ToolTip = new ToolTip();
        private ComponentResourceManager m_Resources;

        public Queue<IBlinkingControl> BlinkQueue { get; set; }

        public void Blink(int times, Color color)
        {
            Blinker.Start(this, times, color);
        }

        /// <summary>
        /// Shows the text named textName and the text named tipName as the tip.
        /// </summary>
        public void SetTextAndTip(string textName, string tipName)
        {
            SetTextString(textName);
            m_ToolTip.SetToolTip(this, LookupText(tipName));
        }

        /// <summary>
        /// Shows the text named textName.
        /// </summary>
        public void SetTextString(string textName)
        {
            Text = LookupText(textName);
        }

        protected override void Dispose(bool disposing)
        {
            // The tool tip is not held in a container, so the button disposes of it itself.
            if (disposing)
                m_ToolTip.Dispose();
            base.Dispose(disposing);
        }

        private string LookupText(string name)
        {
            // The resources are fetched once, from the first form the button is found on. Until
            // the button stands on a form nothing is cached, and every lookup tries again.
            if (m_Resources == null && FindForm() != null)
                m_Resources = new ComponentResourceManager(FindForm().GetType());
            string text = m_Resources == null ? null : m_Resources.GetString(name + ".Text");
            // A missing entry, or no form yet, shows the name itself.
            return text ?? name;
        }
    }
}
