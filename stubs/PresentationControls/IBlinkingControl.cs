// paperCMD's IBlinkingControl (de.solleNix.paperCMD.UI.Blinking), kept with this stand-in because paperCMD's guide
// blinks a CheckBoxComboBox too: a control that blinks to guide the user, then hands on to the controls queued after it.
using System.Collections.Generic;

namespace de.solleNix.paperCMD.UI.Blinking
{
	public interface IBlinkingControl
	{
		/// <summary>The controls that blink one after the other once the user has clicked this one; null for none</summary>
		Queue<IBlinkingControl> BlinkQueue { get; set; }
	}
}
