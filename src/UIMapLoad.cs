/*
 * If the field controller exists, this reparents the object under the field UI and passes its
 * SpriteManager to UIMap.MapLoadComplete.
 */
using UnityEngine;

public class UIMapLoad : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		GameObject obj = GameObject.Find("/GameCommon/FieldUI/FieldCtrl");
		if(obj != null) {
			UIMap uimap = obj.GetComponent<UIMap>();
    		transform.parent = GameObject.Find("/GameCommon/FieldUI").transform;
			uimap.MapLoadComplete(GetComponent<SpriteManager>());
		}
	}
}
