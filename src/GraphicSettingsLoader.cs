/*
 * Updates the Low and High toggles to match a loaded graphics setting.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicSettingsLoader : MonoBehaviour
{
    private GraphicsSettings _settings;

    [SerializeField] private Toggle _lowToggle, _highToggle;

    /// <summary>
    /// An unassigned toggle is skipped.
    /// </summary>
    private void SetToggle(Toggle toggle, bool state)
    {
        if (toggle != null)
            toggle.isOn = state;
    }

    public void OnLoaded(GraphicsSettings.SettingOptions option)
    {
        // The other toggle is cleared before the chosen one is set, so the two are never on at the
        // same time.
        if (option == GraphicsSettings.SettingOptions.Low)
        {
            SetToggle(_highToggle, false);
            SetToggle(_lowToggle, true);
        }

        // Options other than Low or High leave both toggles unchanged.
        if (option == GraphicsSettings.SettingOptions.High)
        {
            SetToggle(_lowToggle, false);
            SetToggle(_highToggle, true);
        }
    }
}
