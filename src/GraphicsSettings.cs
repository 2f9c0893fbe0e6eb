using UnityEngine;

/// <summary>
/// Loads the saved graphics option at start and saves the one chosen with the Low and High toggles.
/// </summary>
public class GraphicsSettings : MonoBehaviour
{
    public enum SettingOptions
    {
        Low,
        High
    }

    [SerializeField] private GraphicSettingsLoader _loader;
    [SerializeField] private BackgroundSettings _background;

    private void Start()
    {
        SettingOptions option = (SettingOptions)PlayerPrefs.GetInt("GraphicsSettings");
        _loader.OnLoaded(option);
        _background.OnSettingsChanged(option);
    }

    public void ChangeSettings(SettingOptions option)
    {
        PlayerPrefs.SetInt("GraphicsSettings", (int)option);
        _background.OnSettingsChanged(option);
    }
}
