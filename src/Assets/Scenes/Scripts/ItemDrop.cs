/*
 * Plain data holder for a position and for bomb, expiry and hit flags.
 */
using UnityEngine;

public class ItemDrop : MonoBehaviour {

	public Vector3 pos;
	public bool isBomb = false;
	public bool hasExpired = false;
	public bool hasHit = false;



}
