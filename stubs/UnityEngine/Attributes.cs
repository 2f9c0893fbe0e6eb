// Stand-ins for the Unity editor attributes the scripts carry; they have no effect here.
using System;

namespace UnityEngine
{
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
