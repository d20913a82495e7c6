/*
 * Base for the filing editor views: GetFiling returns null and SetFiling does nothing until a
 * subclass overrides them.
 */
using System.Windows.Forms;

namespace paperCMD
{
    public class FilingBaseView : UserControl
    {
        public virtual Filing GetFiling()
        {
            return null;
        }
        public virtual void SetFiling(Filing f)
        {

        }
    }
}
