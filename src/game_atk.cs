/*
 * Drives one projectile, set up in Start by its GameObject name. Player shots ("user_atk" and
 * "user_atk_2" clones) read weapon type, lifetime and speed from game_class tables indexed by user
 * type and weapon, then fly horizontally in the user's facing direction. Boss shots spawn at the
 * boss's x and fly toward the player at 3 units. FixedUpdate counts the lifetime down each physics
 * step and destroys the shot at zero or on stage reset. A collision with a differently named
 * object also destroys it.
 */
using UnityEngine;

public class game_atk : MonoBehaviour { 
    /// <summary>
    /// Static, so it is shared by every instance; each new player shot overwrites it with the
    /// current weapon type.
    /// </summary>
    public static int weapon_type = 0;

    /// <summary>
    /// Stays -1 for objects matching neither name, so FixedUpdate never reaches 0 and only a stage
    /// reset or a collision removes them.
    /// </summary>
    public int weapon_timer =-1;
    // Use this for initialization

    void Start()
    {
        if (gameObject.name == "user_atk(Clone)" || gameObject.name == "user_atk_2(Clone)")
        {
            weapon_type = game_class.user_weapon_type;
            weapon_timer = game_class.user_weapon_time[game_class.user_type,weapon_type];
            // The resource name is built from user type and weapon, e.g. user_type 1 and weapon 2
            // load "char_1_atk_2".
            this.gameObject.GetComponent<SpriteRenderer>().sprite = Sprite.Create((Texture2D)Resources.Load("char_" + game_class.user_type + "_atk_" + weapon_type), new Rect(0, 0, 400, 400), new Vector2(0.4f, 0.4f));
            // A user_dir of 1 mirrors the sprite with negative x scale and sends the shot toward
            // negative x.
            if (game_class.user_dir == 1)
            {
                this.gameObject.GetComponent<Transform>().localScale = new Vector2(-0.4f, 0.4f);
                this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-game_class.user_weapon_speed[game_class.user_type,weapon_type], 0);
            }
            else
            {
                this.gameObject.GetComponent<Transform>().localScale = new Vector2(0.4f, 0.4f);
                this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(game_class.user_weapon_speed[game_class.user_type,weapon_type], 0);
            }
        }
        else if (gameObject.name == "boss_atk(Clone)")
        {
            weapon_timer = 600;
            float player_x = GameObject.Find("player").GetComponent<Transform>().position.x;
            float player_y = GameObject.Find("player").GetComponent<Transform>().position.y;
            float boss_x = GameObject.Find("enemy_boss(Clone)").GetComponent<Transform>().position.x;
            // Spawn height is the player's y when at or below 0, otherwise 0; a player at y 2.5
            // gets a shot at y 0.
            if (player_y <= 0)
            {
                this.gameObject.GetComponent<Transform>().position = new Vector2(boss_x, player_y);
            }
            else
            {
                this.gameObject.GetComponent<Transform>().position = new Vector2(boss_x, 0);
            }
            // Ties (boss_x equal to player_x) send the shot toward negative x.
            if ((boss_x - player_x) >= 0)
            {
                this.gameObject.GetComponent<Transform>().localScale = new Vector2(-0.8f, 0.8f);
                this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-3, 0);
            }
            else
            {
                this.gameObject.GetComponent<Transform>().localScale = new Vector2(0.8f, 0.8f);
                this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(3f, 0);
            }

        }


    }

    private void FixedUpdate()
    {

        if (weapon_timer == 0 || game_class.stage_reset_bool )
        {
            Destroy(gameObject);
        }

        else
        {
            if(weapon_timer>0){
            // Decrementing only while positive keeps -1 from ever counting down to the destroy
            // value.
            weapon_timer--;
            }
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Two shots with the same name pass through each other; any other contact removes this
        // shot.
        if (coll.gameObject.name != gameObject.name)
        {
            if (coll.gameObject.name == "player")
            {
                // Applies to any shot reaching the player, player-fired ones included.
                game_class.UpdateHP(-30);
            }
            Destroy(gameObject);
        }


    }

    
    

}
