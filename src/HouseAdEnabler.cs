using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Represents a house ad enabler class that will deactivate the image and 
/// its button and then enable it.
/// </summary>
public class HouseAdEnabler : MonoBehaviour
{
	#region PrivateFields
	
	private Image _image;
	private Button _button;
	
	#endregion PrivateFields

	#region PublicMethods

	/// <summary>
	/// Enables the house ad button and image.
	/// </summary>
	public void Enable ()
	{
		// Fetches the components again in case Enable or Disable is called before Awake has run.
		Instantiation ();
		ChangeState (true);
	}

	/// <summary>
	/// Disables the house ad button and image.
	/// </summary>
	public void Disable ()
	{
		Instantiation ();
		ChangeState (false);
	}

	#endregion PublicMethods

	#region PrivateMethods
	
	private void Awake ()
	{
		Instantiation ();
	}

	/// <summary>
	/// Looks up each component only while the cached reference is still null.
	/// </summary>
	private void Instantiation ()
	{
		if (_image == null) 
		{
			_image = GetComponent<Image> ();
		}

		if (_button == null) 
		{
			_button = GetComponent<Button> ();
		}
	}

	private void ChangeState (bool state)
	{
		ChangeImageState (state);
		ChangeButtonState (state);
	}

	private void ChangeImageState (bool state)
	{
		_image.enabled = state;
	}

	private void ChangeButtonState (bool state)
	{
		_button.interactable = state;
	}
	
	#endregion PrivateMethods
}
