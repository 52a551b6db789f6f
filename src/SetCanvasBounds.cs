/*
 * Fits a panel to the device's safe area by setting its anchors to the safe-area rectangle as
 * fractions of the screen size, once in Awake.
 */
using UnityEngine;
public class SetCanvasBounds:MonoBehaviour{
	public RectTransform canvas;
	public RectTransform _panel;
	Rect _lastSafeArea = new Rect(0, 0, 0, 0);
	void Awake(){
		Rect safeArea = Screen.safeArea;
		if (safeArea != _lastSafeArea)ApplySafeArea(safeArea);
	}
	void Start(){
	}
	void ApplySafeArea(Rect area){
		var anchorMin = area.position;
		var anchorMax = area.position + area.size;
		// For example, a 2400-pixel-high screen with a safe area starting at y 80 and 2240 high
		// gives anchorMin.y 80/2400 ≈ 0.033 and anchorMax.y 2320/2400 ≈ 0.967.
		anchorMin.x = anchorMin.x / Screen.width;
		anchorMin.y = anchorMin.y / Screen.height;
		anchorMax.x = anchorMax.x / Screen.width;
		anchorMax.y = anchorMax.y / Screen.height;
		_panel.anchorMin = anchorMin;
		_panel.anchorMax = anchorMax;
		_lastSafeArea = area;
	}
}
