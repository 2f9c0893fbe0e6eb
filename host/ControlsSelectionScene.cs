using UnityEngine;
using static SceneKit;

/// <summary>
/// The controls selection: DefaultControls sets the starting control type, the Touch and Button
/// buttons call ChangeControls, and the next button loads UnicornGame through the loading screen.
/// </summary>
public static class ControlsSelectionScene
{
	public static void Build()
	{
		GameObject screen = Obj("ControlsSelection");
		screen.AddComponent<DefaultControls>().startControl = Controls.Touch;
		screen.AddComponent<ChangeControls>();
		Label("Title", screen.transform, "CHOOSE YOUR CONTROLS");
		Label("TouchButton", screen.transform, "TOUCH");
		Label("ButtonButton", screen.transform, "BUTTONS");
		Label("NextButton", screen.transform, "PLAY");
	}
}
