/*
 * Carries the final score from the play scene to the game-over scene.
 */
using UnityEngine;

public class ScoreLoad : MonoBehaviour {

	public int score = 0;
	
}
