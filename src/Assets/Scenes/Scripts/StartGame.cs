/*
 * Loads scene 1 when Enter is pressed or the first touch is tapped.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Return) || (Input.touchCount > 0 && Input.GetTouch(0).tapCount > 0))
		{
			
			Application.LoadLevel(1);
		}
	}

}
