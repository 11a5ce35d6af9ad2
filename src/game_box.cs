/*
 * Places a breakable box and handles its destruction. On start it claims a random free slot in
 * game_class.box_bool, moves to that slot's grid position and loads a sprite chosen by user type.
 * Any non-player contact breaks it at once, while the player must touch it six times. Breaking
 * frees the slot, decrements total_box and spawns an effect and a coin at the box.
 */
using UnityEngine;

public class game_box : MonoBehaviour {

    /// <summary>
    /// Counts player contacts; it is held at 0 on every frame while a stage reset is flagged.
    /// </summary>
    public int hit_time = 0;
    public int box_no = 0;

    public GameObject effectObject;


    public GameObject coinObject;

	// Use this for initialization
	void Start () {

        gen_box();
        this.gameObject.GetComponent<SpriteRenderer>().sprite =
             Sprite.Create((Texture2D)Resources.Load("box_" + game_class.user_type), new Rect(0, 0, 300, 300), new Vector2(0.3f, 0.3f));
    }

    void Update()
    {
        if (game_class.stage_reset_bool)
        {
            hit_time = 0;
        }


    }

    public void gen_box()
    {
        int slot = 0;
        bool searching = true;
        while (searching){
            // Integer Random.Range excludes its maximum, so slots run from 1 to 18 and slot 0 is
            // never used. At least one slot must be free for the loop to finish.
            slot = Random.Range(1, 19);
            if (!game_class.box_bool[slot])
            {
                game_class.box_bool[slot] = true;
                box_no = slot;
                // Slots map to rows of six at y -2, 0.8 and 3.0, with x = slot%6 - 2. Slot 8 gives
                // (0, 0.8).
                float x = slot % 6 - 2;
                float y = 0;
                // Slots 1–6, 7–12 and 13–18 form the three rows; multiples of six wrap, so slot 12
                // gets x -2.
                if (slot >= 13)
                {
                    y = 3.0f;
                }
                else if (slot >= 7)
                {
                    y = 0.8f;
               }
               else
                {
                    y = -2f;
                }
                this.gameObject.GetComponent<Transform>().position = new Vector2(x, y);
                searching = false;
            }
        }
    }
   

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Projectiles or any other non-player collider break the box on first contact.
        if (coll.gameObject.name != "player")
        {
            game_class.total_box--;
            game_class.box_bool[box_no] = false;
            Instantiate(effectObject, gameObject.GetComponent<Transform>().position, Quaternion.identity);
            Instantiate(coinObject, gameObject.GetComponent<Transform>().position, Quaternion.identity);
            Destroy(this.gameObject);
        }
        else
        {

            hit_time++;
            // The sixth player contact (hit_time 6) breaks it.
            if (hit_time > 5)
            {
                game_class.total_box--;
                game_class.box_bool[box_no] = false;
                Instantiate(effectObject, gameObject.GetComponent<Transform>().position, Quaternion.identity);
                Instantiate(coinObject, gameObject.GetComponent<Transform>().position, Quaternion.identity);
                Destroy(this.gameObject);
            }
        }
    }
}
