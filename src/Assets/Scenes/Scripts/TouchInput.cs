/*
 * On mobile, moves the Player-tagged object each frame by device tilt and clamps it to a fixed
 * rectangle on the x–z plane. isMobile must be set before Awake, because the player is looked up
 * only there; when it is false, Update does nothing.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour
{
  public bool isMobile;
  
  GameObject player;

  Vector2 lastAcceleration;
  Vector2 thisAcceleration;

  
  
  private Vector3 playerPos;
  private Vector3 direction;
  private float speed;
  
  
  
   private void Awake()
   {
      
        if (isMobile == true)

            player = GameObject.FindGameObjectWithTag("Player");
        else
            return;
    }

    void onGUI()
    {
        
    }
    
    void Update()
   {
       
       if (isMobile == true)
       {
           direction = Vector3.zero;

            direction.x = -Input.acceleration.x;

            direction.z = -Input.acceleration.y;

            // A squared length over 3 means a length over about 1.73, and only then is the tilt
            // scaled to unit length.
            if (direction.sqrMagnitude > 3)

                direction.Normalize();

            // Scaling by frame time and then by 15 gives movement per second; a tilt of 1 moves 15
            // units per second along the object's own axes.
            direction *= Time.deltaTime;

            player.transform.Translate(direction * 15);

            // Player position
            playerPos = player.transform.position;


            // Each clamp writes a value just inside its bound; for example, x 2.5 becomes 2.375.
            if (playerPos.x > 2.38f)
            {
                playerPos.x = 2.375f;
            }
            else if (playerPos.x < -3.55f)
            {
                playerPos.x = -3.545f;
            }

            if (playerPos.z > -8.87f)
            {
                playerPos.z = -8.865f;
            }
            else if (playerPos.z < -12.64f)
            {
                playerPos.z = -12.635f;
            }


            player.transform.position = playerPos;
       }
        
       
   }
}
