/*
 * Swaps between a low-detail and a high-detail background object when the graphics setting
 * changes, and points the scene's CameraFollow at the active one through its bgTransform.
 */
using UnityEngine;

public class BackgroundSettings : MonoBehaviour
{
    private CameraFollow _cameraFollow;

    [SerializeField] private GameObject _low, _high;

    public void OnSettingsChanged(GraphicsSettings.SettingOptions option)
    {
        // Options other than Low and High leave both objects and the camera target unchanged.
        switch (option)
        {
            case GraphicsSettings.SettingOptions.Low:
                SetState(_low, true);
                SetState(_high, false);
                SetTarget(_low.transform);
                break;

            case GraphicsSettings.SettingOptions.High:
                SetState(_low, false);
                SetState(_high, true);
                SetTarget(_high.transform);
                break;
        }
    }

    /// <summary>
    /// A background slot left unassigned is skipped rather than toggled.
    /// </summary>
    private void SetState(GameObject go, bool state)
    {
        if (go != null)
            go.SetActive(state);
    }

    private void SetTarget(Transform t)
    {
        // The CameraFollow is looked up once and cached; if none exists, the target is simply not
        // set.
        if (_cameraFollow == null)
            _cameraFollow = FindObjectOfType<CameraFollow>();

        if (_cameraFollow != null)
            _cameraFollow.bgTransform = t;
    }
}
