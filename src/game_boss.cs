/*
 * Runs a boss enemy. A physics-step countdown fires an attack at the boss's position, drains 10
 * patient and re-arms. Contact with the player costs the player 5 HP. Each player shot subtracts
 * weapon damage plus item_atk from both boss_hp and game_class.enemy_total_hp. The boss is
 * destroyed on a stage reset, or when a hit would leave it at 0 HP or below.
 */
using UnityEngine;

public class game_boss : MonoBehaviour {

    public GameObject attackObject;
    public GameObject effectObject;
    /// <summary>
    /// The first attack comes after 300 physics steps.
    /// </summary>
    private int attack_timer = 300;
    private int boss_hp = 100;

	// Use this for initialization
	void Start () {


	}
	
    void FixedUpdate()
    {

        if (attack_timer == 0)
        {

            // The interval shrinks by 20 per total_patient with a floor of 50: total_patient 5
            // gives 200, and 13 gives 40, raised to 50.
            attack_timer = 300 - game_class.total_patient * 20;
            if (attack_timer < 50)
            {
                attack_timer = 50;
            }
            game_class.UpdatePatient(-10);
            Instantiate(attackObject, gameObject.GetComponent<Transform>().position, Quaternion.identity);

        }

        else
        {
            attack_timer--;
        }
        
	}

    void Update()
    {

        if (game_class.stage_reset_bool)
        {
            Destroy(this.gameObject);
        }

    }

    void OnCollisionEnter2D(Collision2D coll)
    {

        if (coll.gameObject.name == "player")
        {
            game_class.UpdateHP(-5);
        }
        //player attack
        if (coll.gameObject.name == "user_atk(Clone)")
        {
            // Column 1 of user_weapon_hp is the damage for user_atk shots. With boss_hp 100,
            // weapon 30 and item_atk 5, boss_hp drops to 65.
            if (boss_hp - game_class.user_weapon_hp[game_class.user_type, 1] - game_class.item_atk > 0)
            {
                game_class.enemy_total_hp = game_class.enemy_total_hp - game_class.user_weapon_hp[game_class.user_type, 1] - game_class.item_atk;
                boss_hp = boss_hp - game_class.user_weapon_hp[game_class.user_type, 1] - game_class.item_atk;
                Instantiate(effectObject, gameObject.GetComponent<Transform>().position, Quaternion.identity);
            }

            else
            {
                // Only the HP the boss has left comes off the total, so a 35-damage hit on a 20-HP
                // boss subtracts 20.
                game_class.enemy_total_hp -= boss_hp;
                boss_hp = 0;
                game_class.UpdatePatient(30);
                Instantiate(effectObject, gameObject.GetComponent<Transform>().position, Quaternion.identity);
                Destroy(this.gameObject);
            }


        }
        // The same rule as above, using weapon column 2 for user_atk_2 shots.
        if (coll.gameObject.name == "user_atk_2(Clone)")
        {
            if (boss_hp - game_class.user_weapon_hp[game_class.user_type, 2] - game_class.item_atk > 0)
            {
                game_class.enemy_total_hp = game_class.enemy_total_hp - game_class.user_weapon_hp[game_class.user_type, 2] - game_class.item_atk;
                boss_hp = boss_hp - game_class.user_weapon_hp[game_class.user_type, 2] - game_class.item_atk;
                Instantiate(effectObject, gameObject.GetComponent<Transform>().position, Quaternion.identity);
            }

            else
            {
                game_class.enemy_total_hp -= boss_hp;
                boss_hp = 0;
                game_class.UpdatePatient(30);
                Instantiate(effectObject, gameObject.GetComponent<Transform>().position, Quaternion.identity);
                Destroy(this.gameObject);
            }

        }
    }
}
