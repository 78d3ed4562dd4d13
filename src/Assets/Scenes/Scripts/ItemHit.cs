/*
 * Sets hasHit when a Player-tagged collider enters this item's trigger, and Main polls that flag.
 */
using UnityEngine;

public class ItemHit : MonoBehaviour {

    // Variables
    public bool hasHit = false;   
	
	void OnTriggerEnter (Collider other) {
        if (other.gameObject.tag == "Player")
        {
            hasHit = true;
        }
	}
}
