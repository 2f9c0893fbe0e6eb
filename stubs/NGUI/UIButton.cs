// Stand-in for NGUI's UIButton: a button that sends its click to the scripts of its object.
using UnityEngine;

public class UIButton : MonoBehaviour
{
}
