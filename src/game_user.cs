/*
 * Drives each physics tick from the player object. It spawns the attack object requested through
 * user_atk_bool, counts down the coin effect, spawns enemies, runs the 50-tick stage transition
 * after stage_reset_bool is set and regenerates 10 MP every 101 ticks. Start loads the weapon
 * tables and places the first boxes.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class game_user : MonoBehaviour {

	public GameObject boxObject;
	public GameObject attackObject;
	public GameObject attackObject2;
	public GameObject enemyObject;
	public GameObject bossObject;
	public GameObject effectObject;
	public int enemy_timer = 100;
	public int reset_timer = -1;
	public int mp_timer = 100;

	// Use this for initialization
	void Start () {
		game_class.initiateWeapon ();

		gen_box ();
		gameObject.GetComponent<SpriteRenderer>().sprite = Sprite.Create((Texture2D) Resources.Load("char_" + game_class.user_type),new Rect(0,0,400,400),new Vector2(0.35f, 0.35f));
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		check_weapon ();
		if (game_class.item_timer > 0) {
			game_class.item_timer--;
		} else if (game_class.item_timer == 0) {
			game_class.UpdateCoinEffect(0);
		}
		if (!game_class.stage_reset_bool)
			gen_enemy ();
		// reset_timer -1 means idle, so the effect and countdown start once per flag. At 0 the
		// timer drops back to -1 before ResetStage, so the reset runs once. Clearing the flag last
		// lets enemies spawn again.
		if (game_class.stage_reset_bool && reset_timer == -1) {
			reset_timer = 50;
			Instantiate (effectObject, new Vector2 (0, 0), Quaternion.identity);
		}
		if (reset_timer > 0) {
			reset_timer--;
			if (reset_timer == 0) {
				reset_timer--;
				game_class.ResetStage ();
				gen_box ();
				game_class.stage_reset_bool = false;
			}
		}
		// The timer counts 100 down to 0 and then adds MP, which gives 10 MP every 101 ticks.
		if (mp_timer > 0) {
			mp_timer --;
		} else {
			mp_timer = 100;
			game_class.UpdateMP(10);
		}
	}
	public void gen_box(){
		// Tops boxes up to max_box; with total_box 10 and max_box 12 it spawns two. When max_box
		// is not above total_box, it spawns none.
		for (int i = game_class.total_box; i < game_class.max_box; i++) {
			game_class.total_box++;
			Instantiate(boxObject, new Vector2(0, -5), Quaternion.identity);
		}
	}

	public void gen_enemy(){
		if(enemy_timer>0)
		enemy_timer-=1;
		else  {
			enemy_timer=100;
			// Spawns one enemy every 101 ticks while live enemy HP is under 100 and the stage
			// quota is unmet. The fifth is a boss counted as 100 HP, which blocks further spawns
			// until that HP is worn down.
			if(game_class.enemy_total_hp < 100 && game_class.total_enemy < game_class.level_enemy){
				game_class.total_enemy++;
				if(game_class.total_enemy == 5){
					Instantiate (bossObject, new Vector2 (4, 7), Quaternion.identity);
					game_class.enemy_total_hp+=100;				
				}
				else{
					Vector2 pos = new Vector2 (Random.Range (-5, 6), 7);
					Instantiate (enemyObject, pos, Quaternion.identity);
					game_class.enemy_total_hp+=10;
				}
			}
			// Once the quota is spawned and defeated without fully healing the patient, the run
			// ends.
			if( game_class.enemy_total_hp <= 0 && game_class.total_enemy == game_class.level_enemy && game_class.patient_hp < 100){
				game_class.GameEnd();
			}
		}
	}

	public void check_weapon(){
		if (game_class.user_atk_bool){
			if(game_class.user_weapon_type==1)
				Instantiate (attackObject, gameObject.GetComponent<Transform> ().position, Quaternion.identity);
			if(game_class.user_weapon_type==2)
				Instantiate (attackObject2, gameObject.GetComponent<Transform> ().position, Quaternion.identity);
			game_class.user_atk_bool = false;
		}

	}

}
