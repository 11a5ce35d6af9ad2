/*
 * Each instance behaves according to its GameObject name. In Update, the jump button calls
 * game_class.BackButton on every frame. FixedUpdate runs a weapon cooldown shared through
 * game_class, hiding the a and b buttons by zero scale and restoring them at 0.5 when it ends.
 * Clicks are ignored during a stage reset. Otherwise a click jumps the player, sets its horizontal
 * speed and facing, or fires a weapon when UpdateMP accepts the cost.
 */
using UnityEngine;

public class game_button : MonoBehaviour {
	public Rigidbody2D tempGO;
	public Transform tempTO;
	
	// Update is called once per frame
	void Update () {

		if (gameObject.name == "button_jump")
		{
            game_class.BackButton();

		}

	}

	void FixedUpdate()
	{       
        // Only the button_a instance decrements the shared timer, so the cooldown ends only while
        // that button exists.
        if (gameObject.name == "button_a")
        {
            if (game_class.weapon_button_timer > 0)
            {
                game_class.weapon_button_timer--;
            }
            
            
        }
        if (game_class.weapon_button_timer <= 0)
        {
            if (!game_class.weapon_button_bool)
            {
                game_class.weapon_button_bool = true;
                
            }
            // Hidden buttons (scale under 0.1) are restored once the cooldown reaches 0.
            if (this.gameObject.GetComponent<Transform>().localScale.x < 0.1f)
            {
                this.gameObject.GetComponent<Transform>().localScale = new Vector2(0.5f, 0.5f);

            }
        }
        else
        {

            // While the cooldown runs, both weapon buttons are hidden, so firing either one hides
            // the other too.
            if (gameObject.name == "button_a" || gameObject.name == "button_b")
            {
                if (this.gameObject.GetComponent<Transform>().localScale.x > 0.4f)
                {
                    this.gameObject.GetComponent<Transform>().localScale = new Vector2(0, 0);

                }
            }


        }

	}

	void OnMouseDown()
	{
        if (!game_class.stage_reset_bool)
        {
            if (gameObject.name == "button_jump")
            {
                tempGO = GameObject.Find("player").GetComponent<Rigidbody2D>();
                // Force is added only when vertical velocity is exactly 0, which blocks jumping
                // again while rising or falling.
                if (tempGO.velocity.y == 0)
                {
                    tempGO.AddForce(new Vector2(0, 30));
                }
            }

            if (gameObject.name == "button_left")
            {
                // Speed is the base speed for the user type plus item_vel, negated for left; 3
                // plus 1 gives -4.
                game_class.UpdateUserSpeed(-(game_class.user_speed[game_class.user_type]+game_class.item_vel));
                // The player's sprite is flipped only when checkUserDir returns true; left uses
                // negative x scale.
                if (game_class.checkUserDir(1))
                {
                    tempTO = GameObject.Find("player").GetComponent<Transform>();
                    tempTO.localScale = new Vector2(-0.35f, 0.35f);

                }
            }

            if (gameObject.name == "button_right")
            {
                game_class.UpdateUserSpeed(game_class.user_speed[game_class.user_type]+game_class.item_vel);
                if (game_class.checkUserDir(2))
                {
                    tempTO = GameObject.Find("player").GetComponent<Transform>();
                    tempTO.localScale = new Vector2(0.35f, 0.35f);

                }
            }

            // The name check runs first, so UpdateMP, given the negated cost, is called only for
            // this button. The attack starts only if it returns true.
            if (gameObject.name == "button_a" && game_class.UpdateMP(-game_class.user_weapon_mp[game_class.user_type, 1]))
            {
                game_class.user_weapon_type = 1;
                game_class.user_atk_bool = true;
                game_class.weapon_button_bool = false;
                // A 10-step cooldown for weapon 1, counted down by button_a in FixedUpdate.
                game_class.weapon_button_timer = 10;
                this.gameObject.GetComponent<Transform>().localScale = new Vector2(0, 0);

            }

            if (gameObject.name == "button_b" && game_class.UpdateMP(-game_class.user_weapon_mp[game_class.user_type, 2]))
            {
                game_class.user_weapon_type = 2;
                game_class.user_atk_bool = true;
                game_class.weapon_button_bool = false;
                // Weapon 2 uses a longer 50-step cooldown.
                game_class.weapon_button_timer = 50;
                this.gameObject.GetComponent<Transform>().localScale = new Vector2(0, 0);
            }
        }
	}
}
