/*
 * One script shared by many scene objects, each branching on its GameObject name. Every frame it
 * draws its value from game_class: text readouts, ten-segment HP, MP and enemy bars, and the
 * current coin icon. The bg object also loads the saved record when it starts in scene 0.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class game_display : MonoBehaviour {

	// Use this for initialization
	void Start(){
		if (gameObject.name == "bg") {
			if(Application.loadedLevel==0)
				game_class.read_user_info();
			// The background texture follows the chosen character, for example bg_2 for user_type
			// 2.
			gameObject.GetComponent<SpriteRenderer>().sprite = Sprite.Create((Texture2D) Resources.Load("bg_" + game_class.user_type),new Rect(0,0,1000,800),new Vector2(0.5f, 0.5f));
			gameObject.GetComponent<Transform>().position = new Vector3(0, 0, 4);
		}
	}

	// Update is called once per frame
	void Update () {
		if (gameObject.name == "display_best") {
			gameObject.GetComponent<TextMesh>().text = "Best Record: "+game_class.patient_record+" Patient(s)";
		}
		if (gameObject.name == "bg") {
			gameObject.GetComponent<Transform>().position = new Vector3(0, 0, 4);
		}

		if (gameObject.name == "display_coin") {
			// Rebuilt every frame from item_type, so coin_0 is shown while no effect is active.
			gameObject.GetComponent<SpriteRenderer>().sprite = Sprite.Create((Texture2D) Resources.Load("coin_" + game_class.item_type),new Rect(0,0,300,300),new Vector2(0.2f, 0.2f));
					}
		if(gameObject.name=="display_enemy"){
		}
		if(gameObject.name=="display_patient"){
			gameObject.GetComponent<TextMesh>().text = ""+game_class.patient_hp;
		}
		if(gameObject.name=="display_save"){
			gameObject.GetComponent<TextMesh>().text = "Total Patient: "+game_class.total_patient;
		}
		if(gameObject.name=="display_hp"){
			gameObject.GetComponent<TextMesh>().text = "HP: "+game_class.user_hp;
		}
		if(gameObject.name=="display_mp"){
			gameObject.GetComponent<TextMesh>().text ="MP: "+game_class.user_mp;
		}
		// Integer division lights segment i once the value is at least i*10; MP 35 lights segments
		// 1 to 3 and greys 4 to 10.
		for (int i = 1; i <= 10; i++) {
			if (gameObject.name == "user_mp (" + i + ")") {
				if (game_class.user_mp / (i*10) >= 1)
					gameObject.GetComponent<SpriteRenderer>().color = Color.white;
				else
					gameObject.GetComponent<SpriteRenderer>().color = Color.grey;
					
			}
			if (gameObject.name == "user_hp (" + i + ")") {
				if (game_class.user_hp / (i*10) >= 1)
					gameObject.GetComponent<SpriteRenderer>().color = Color.white;
				else
					gameObject.GetComponent<SpriteRenderer>().color = Color.grey;
			}
			if (gameObject.name == "enemy_total (" + i + ")") {
				// Segments above the spawned fraction are white. With 3 of 10 enemies spawned the
				// value is 3, so segments 1 to 3 turn grey and 4 to 10 stay white.
				if ((((float)game_class.total_enemy/game_class.level_enemy)*10)-i< 0)
					gameObject.GetComponent<SpriteRenderer>().color = Color.white;
				else
					gameObject.GetComponent<SpriteRenderer>().color = Color.grey;
				
			}

		}
	}
}
