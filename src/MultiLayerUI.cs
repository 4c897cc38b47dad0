/*
 * UI toggle handlers that forward to EasyTouch's auto-select and picked-object auto-update
 * switches, and add or remove layers 8, 9 and 10 in the 3D pickable mask.
 */
using UnityEngine;

public class MultiLayerUI : MonoBehaviour {
	public void SetAutoSelect(bool value){
		EasyTouch.SetEnableAutoSelect(value);
	}
	public void SetAutoUpdate(bool value){
		EasyTouch.SetAutoUpdatePickedObject(value);
	}
	public void Layer1(bool value){
		// Get the instance layer
		LayerMask layer = EasyTouch.Get3DPickableLayer();
		if (value){
			// Add Layer8
			layer = layer | (1 << 8);
		}
		else {
			// Inverting, setting the bit, then inverting back clears only that bit: with layers 0
			// and 8 set, removing 8 leaves just layer 0.
			layer = ~layer;
			layer = ~(layer | (1 << 8));
		}
		
		// Set 3DPickableLayer
		EasyTouch.Set3DPickableLayer( layer);
	}
	public void Layer2(bool value){
		// Get the instance layer
		LayerMask layer = EasyTouch.Get3DPickableLayer();
		if (value){
			// Add Layer9
			layer = layer | (1 << 9);
		}
		else {
			layer = ~layer;
			layer = ~(layer | (1 << 9));
		}
		
		// Set 3DPickableLayer
		EasyTouch.Set3DPickableLayer( layer);
	}
	public void Layer3(bool value){
		// Get the instance layer
		LayerMask layer = EasyTouch.Get3DPickableLayer();
		if (value){
			// Add Layer10
			layer = layer | (1 << 10);
		}
		else {
			layer = ~layer;
			layer = ~(layer | (1 << 10));
		}
		
		// Set 3DPickableLayer
		EasyTouch.Set3DPickableLayer( layer);
	}
}
