/*
 * A Text subclass whose Awake only calls the base Awake.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Touchable:Text{
	protected override void Awake(){
		base.Awake();
	}
}
