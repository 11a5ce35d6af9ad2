using UnityEngine;

/// <summary>
/// A breakable box on a free grid slot. It breaks on any non-player hit or on the sixth player
/// touch, and drops a coin.
/// </summary>
public class game_box : MonoBehaviour {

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

    /// <summary>
    /// Draws slots 1 to 18 (the upper bound is exclusive) until a free one turns up. At least one
    /// slot must be free or this never returns.
    /// </summary>
    public void gen_box()
    {
        int n = 0;
        bool k = true;
        while (k){
            n = Random.Range(1, 19);
            if (!game_class.box_bool[n])
            {
                game_class.box_bool[n] = true;
                box_no = n;
                // Slots map to rows of six at y -2, 0.8 and 3.0, with x = n%6 - 2. Slot 8 gives
                // (0, 0.8).
                float x = n % 6 - 2;
                float y = 0;
                if (n >= 13)
                {
                    y = 3.0f;
                }
                else if (n >= 7)
                {
                    y = 0.8f;
               }
               else
                {
                    y = -2f;
                }
                this.gameObject.GetComponent<Transform>().position = (new Vector2(x, y));
                k = false;
            }
        }
    }
   

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.name != "player")
        {
            game_class.total_box--;
            // Frees the slot so gen_box can reuse it.
            game_class.box_bool[box_no] = false;
            Instantiate(effectObject, gameObject.GetComponent<Transform>().position, Quaternion.identity);
            Instantiate(coinObject, gameObject.GetComponent<Transform>().position, Quaternion.identity);
            Destroy(this.gameObject);
        }
        else
        {

            hit_time++;
            // The sixth contact with the player breaks the box.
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
