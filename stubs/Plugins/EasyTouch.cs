// Stand-in for the EasyTouch plug-in: the switches and pickable layer it keeps, and the on-screen
// joystick's axes, which the host sets with its axis command.
using System.Collections.Generic;
using UnityEngine;

public static class EasyTouch
{
	public static bool enableAutoSelect, autoUpdatePickedObject;
	static LayerMask pickableLayers3D;

	public static void SetEnableAutoSelect (bool enable) { enableAutoSelect = enable; }
	public static void SetAutoUpdatePickedObject (bool value) { autoUpdatePickedObject = value; }
	public static LayerMask Get3DPickableLayer () { return pickableLayers3D; }
	public static void Set3DPickableLayer (LayerMask mask) { pickableLayers3D = mask; }
}

public static class ETCInput
{
	static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

	public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float v) ? v : 0; }
	public static void SetAxis (string axisName, float value) { axes[axisName] = value; }
}
