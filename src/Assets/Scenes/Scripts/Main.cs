/*
 * Runs the play scene. Each frame it moves bombs and coins toward negative z, spins them and the
 * ring, and resolves hits and escapes. Every removed item is replaced at once by addNewItem, so
 * the number of items on screen only grows, as DropManage opens slots and raises fall speed at
 * score thresholds. Coins add 10 points and bombs cost one of four health. At zero health,
 * CheckHealth stores the score in the ScoreLoader and loads scene 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class Main : MonoBehaviour {

	// Player variables
	
	GameObject ship;
	
	/// <summary>
	/// Starts at 4 in Awake, one per heart, and each bomb hit lowers it by one.
	/// </summary>
	public int health;
   
	// Rotation speed for the bombs
	public Vector3 rotateSpeed;
	
		
	GameObject ring;
	public int score = 0;
	/// <summary>
	/// Counts the item slots that DropManage has opened; each slot keeps one item falling, because
	/// every removal spawns a replacement.
	/// </summary>
	public int itemsInPlay = 0;
	public float dropSpeed;
	
	// GameObjects for hearts
	GameObject heart1;
	GameObject heart2;
	GameObject heart3;
	GameObject heart4;
	
	// GameObjects for prefabs
	GameObject mBomb;
	GameObject mCoin;
	
	// Scripts for prefab game objects
	ItemDrop mBombCode;
	ItemDrop mCoinCode;
	
	GameObject scoreSaver;
	
	// Script for saving the score
	ScoreLoad scoreSaveCode;
	
	

   
    // List for Objects 
    public List<GameObject> bombs;
    /// <summary>
    /// Holds the live clones only; the tagged templates found in Awake never enter either list, so
    /// Update does not move them.
    /// </summary>
    public List<GameObject> coins;

    // Score For GUI
    GUIText scoreGUI;



    void Awake() {
        // Player things
        ship = GameObject.FindGameObjectWithTag("Player");

        // Object Things
        ring = GameObject.FindGameObjectWithTag("Orbit");
        mBomb = GameObject.FindGameObjectWithTag("Bomb");
        mCoin = GameObject.FindGameObjectWithTag("Coin");
		
		// Load ScoreSaver
		scoreSaver = GameObject.Find("ScoreLoader");
		scoreSaveCode = scoreSaver.gameObject.GetComponent<ScoreLoad>();

        // Get Hearts
        heart1 = GameObject.Find("Heart1").gameObject;
        heart2 = GameObject.Find("Heart2").gameObject;
        heart3 = GameObject.Find("Heart3").gameObject;
        heart4 = GameObject.Find("Heart4").gameObject;

        // Get Score Display
        scoreGUI = GameObject.Find("Score").guiText;
       
        // Get Other Code
        mBombCode = mBomb.GetComponent<ItemDrop>();
        mCoinCode = mCoin.GetComponent<ItemDrop>();

        // Set Health to 4
        health = 4;



        // Variables
        rotateSpeed = new Vector3(0, 0, 4.5f);
		// Starting fall per frame, raised to 0.25, 0.30 and 0.35 once the score passes 10, 60 and
		// 150.
		dropSpeed = 0.2f;
        


        
    }

    /// <summary>
    /// CheckHealth runs before the item loops, so health lost this frame is acted on next frame.
    /// </summary>
    void Update()
    {

        // Check hearts
        CheckHealth();
		
		// Check to see is enough time has passed to add an item
		DropManage();

        // Update score display
        scoreGUI.text = "Score: " + score;

     

        


		
        // Lets deal with bombs falling
        for (int i = 0; i < bombs.Count; i++)
        {
            // Code to move bomb items
            Vector3 tempVector = bombs[i].transform.position;
            tempVector.z = tempVector.z - dropSpeed;
            bombs[i].transform.position = tempVector;

            // Let's check to see if the player has hit the item
            ItemHit tempBombCode = bombs[i].GetComponent<ItemHit>();

            // The hit is checked before rotation and the off-screen test, so a hit bomb is removed
            // only once.
            if (tempBombCode.hasHit == true)
            {
                health--;
                Destroy(bombs[i]);
                bombs.RemoveAt(i);
                addNewItem();
                // Stepping i back after RemoveAt stops the next item, now at index i, from being
                // skipped; a bomb added by addNewItem joins the end of this list and is moved this
                // same frame.
                i--;
                continue;

            }

            bombs[i].transform.Rotate(rotateSpeed);

            // Let's check to see if the bomb item has went off the screen

            if (bombs[i].transform.position.z < -14.0f)
            {
                // Items spawn at z 17 and fall by dropSpeed per frame, so at 0.2 a missed item
                // passes -14 after about 155 frames.
                Destroy(bombs[i]);
                bombs.RemoveAt(i);
                addNewItem();
                i--;

            }

        }
		
		// Lets deal with coin items
        for (int i = 0; i < coins.Count; i++)
        {
            // Code to move coin items
            Vector3 tempVector = coins[i].transform.position;
            tempVector.z = tempVector.z - dropSpeed;
            coins[i].transform.position = tempVector;
            coins[i].transform.Rotate(rotateSpeed);

            // Let's check to see if the player has hit the item
            ItemHit tempCoinCode = coins[i].GetComponent<ItemHit>();

            // Unlike bombs, coins rotate before the hit check; each hit is worth 10 points.
            if (tempCoinCode.hasHit == true)
            {
                score = score + 10;
                Destroy(coins[i]);
                coins.RemoveAt(i);
                addNewItem();
                i--;
                continue;

            }
            
            // Let's check to see if the coin item has went off the screen

            if (coins[i].transform.position.z < -14.0f)
            {
                Destroy(coins[i]);
                coins.RemoveAt(i);
                addNewItem();
                i--;

            }

        }


        // Rotation Code
        ring.transform.Rotate(rotateSpeed);


    }

    /// <summary>
    /// Opens at most one slot per call: the first branch whose score floor is met and whose slot
    /// cap is not reached wins. For example, score 35 with 2 items fails the first two branches and
    /// takes the third, making 3. Because the branches run in ascending order, a score of 200 lets
    /// the count climb by one per frame up to 7.
    /// </summary>
    public void DropManage()
    {
        // Score starts at 0 and only rises, so this branch guarantees one item from the first
        // frame.
        if (score >= 0 && itemsInPlay < 1)
        {
            itemsInPlay++;
            addNewItem();
        }

        else if (score >= 10 && itemsInPlay < 2)
        {
            itemsInPlay++;
            addNewItem();
            dropSpeed = 0.25f;
        }

        else if (score >= 30 && itemsInPlay < 3)
        {
            itemsInPlay++;
            addNewItem();
        }

        else if (score >= 60 && itemsInPlay < 4)
        {
            itemsInPlay++;
            addNewItem();
            dropSpeed = 0.30f;
        }

        else if (score >= 100 && itemsInPlay < 5)
        {
            itemsInPlay++;
            addNewItem();
        }

        else if (score >= 150 && itemsInPlay < 6)
        {
            itemsInPlay++;
            addNewItem();
            dropSpeed = 0.35f;
        }
        else if (score >= 200 && itemsInPlay < 7)
        {
            itemsInPlay++;
            addNewItem();
        }
       
    }

    /// <summary>
    /// Clones a template at a random spawn point into the matching list; it leaves itemsInPlay
    /// alone, so replacements keep the count steady.
    /// </summary>
    public void addNewItem()
    {
        // First we decide what item to create


        // 4 in 9 new items will be a bomb
        int randomNumber = Random.Range(1, 10);

        // Int Random.Range excludes its upper bound, so values run from 1 to 9 and 1 to 4 make a
        // bomb.
        if (randomNumber <= 4)
        {
            // Create a new bomb
            GameObject newBomb = (GameObject)Instantiate(mBomb);

            newBomb.transform.position = SpawnNewVector();

            bombs.Add(newBomb);

        }
        else
        {
            // Create a new Coin

            GameObject newCoin = (GameObject)Instantiate(mCoin);

            newCoin.transform.position = SpawnNewVector();

            coins.Add(newCoin);
        }



    }

    /// <summary>
    /// Each health value removes the heart that should be gone: heart4 at 3, heart3 at 2 and heart2
    /// at 1; heart1 is never removed, because zero ends the game.
    /// </summary>
    public void CheckHealth()
    {
        if (health == 3)
        {

            Destroy(heart4);
        }
        else if (health == 2)
        {
            Destroy(heart3);
        }
        else if (health == 1)
        {

            Destroy(heart2);
        }
        else if (health <= 0)
        {
            // Set player score
            scoreSaveCode.score = score;
            // Prevent it from being destroyed...
            DontDestroyOnLoad(scoreSaver);
            
            
            // The ScoreLoader kept alive above survives this load, so the next scene can read the
            // score.
            Application.LoadLevel(2);
        }


    }


    /// <summary>
    /// Float Random.Range includes both bounds; the x span nearly matches the -3.55 to 2.38 clamp
    /// that TouchInput puts on the player.
    /// </summary>
    public Vector3 SpawnNewVector()
    {

        // This will be the spawn vector
        Vector3 temp = new Vector3();

        // Random X generation between -3.5 and 2.4
        temp.x = Random.Range(-3.5f, 2.4f);
        temp.y = 0;
        // Items start at z 17 and are removed below -14, a fall of 31 units.
        temp.z = 17.0f;


        return temp;

    }



}
