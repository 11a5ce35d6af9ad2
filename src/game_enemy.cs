/*
 * An enemy that walks toward the player's x position while grounded. Its speed rises by 0.3 for
 * each rescued patient. Any contact other than the floor removes it, takes its HP from
 * enemy_total_hp and heals the patient by 10. It also hurts the player by 20 if the player was
 * hit, or spawns an effect otherwise. A stage reset removes it as well.
 */
using UnityEngine;

public class game_enemy : MonoBehaviour {


	public Rigidbody2D tempGO;
	public GameObject effectObject;
	private int attack_type;
	private int enemy_type;
	private int enemy_hp = 10;
	// Use this for initialization
	void Start () {

	}
	
	void FixedUpdate () {
		enemy_motion ();
	}

	void Update () {
		if (game_class.stage_reset_bool)
			Destroy (gameObject);
	}

	public void gen_type(){
		// Random.Range(1, 3) yields 1 or 2.
		enemy_type = Random.Range (1, 3);
	}

	public void enemy_motion(){
		tempGO = GameObject.Find ("player").GetComponent<Rigidbody2D> ();
		float x_target = tempGO.position.x;
		float y_target = tempGO.position.y;
		
		float x_this = gameObject.GetComponent<Rigidbody2D> ().position.x;
		float vel_y = gameObject.GetComponent<Rigidbody2D> ().velocity.y;
		float vel_bonus = (float)(game_class.total_patient*0.3);
		// It steers only when vertical velocity is exactly zero, so falling enemies keep their
		// motion. With 2 patients the speed is 0.4 + 0.6 = 1.0.
		if (vel_y == 0) {
			if (x_this - x_target > 0)
				gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-0.4f-vel_bonus, 0f);
			else if (x_this - x_target < 0)
				gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0.4f+vel_bonus, 0f);
			else
				gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
		}
	}

	void OnCollisionEnter2D(Collision2D coll)	{
		if(coll.gameObject.name !="floor"){
			game_class.enemy_total_hp-=enemy_hp;
			if(coll.gameObject.name=="player")
				game_class.UpdateHP(-20);
			else
				Instantiate(effectObject, gameObject.GetComponent<Transform>().position, Quaternion.identity);
			game_class.UpdatePatient(10);
			Destroy(gameObject);
		}
	}

}
