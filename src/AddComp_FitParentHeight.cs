using UnityEngine;

// 同步父物体的大小
public class SyncParentWH : MonoBehaviour 
{
	void Start () 
	{

	}

	/// <summary>
	/// Update is called every frame, if the MonoBehaviour is enabled.
	/// </summary>
	void Update()
	{
		// Size comes every frame from the object named Img_Bg_Content, not transform.parent.
		Vector2 parentWH = GameObject.Find("Img_Bg_Content").GetComponent<RectTransform>().sizeDelta;
		gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(parentWH.x, parentWH.y);
	}
}
