public enum Controls
{
	Touch,
	Button,
	// MainScript reads Tap where ChangeControls sets Touch; both are the touch controls.
	Tap = Touch
}
