/*
 * Shows the score that the play scene carried over, then loads scene 1 on Enter or a tap.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	ScoreLoad scoreData;
	GUIText Display;

	void Awake()
	{
		scoreData = GameObject.Find("ScoreLoader").GetComponent<ScoreLoad>();
		Display = GameObject.Find("ScoreText").guiText;
		Display.text = "Score: " + scoreData.score;
		// The carrier is destroyed after reading because Main keeps it alive across scene loads.
		Destroy(scoreData.gameObject);
	}
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Return) || (Input.touchCount > 0 && Input.GetTouch(0).tapCount > 0))
		{
			Application.LoadLevel(1);
		}
	
	}
}
