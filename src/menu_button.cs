/*
 * Handles menu clicks by object name. menu_char_1 to menu_char_4 set the character, reset all
 * state and load scene 1. button_share opens a WhatsApp send link quoting the best record.
 * button_tutorial loads scene 3. Update polls the back key only on the button_share and tutorial
 * objects.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class menu_button : MonoBehaviour
{

	void Start () {
	
	}

	void Update () {
		if(gameObject.name =="button_share" || gameObject.name =="tutorial") {
			game_class.BackButton();
		}
	}
	void OnMouseDown(){
		for (int i = 1; i <= 4; i++) {
			if(gameObject.name =="menu_char_"+i){
				game_class.user_type=i;
				game_class.ResetAll();
				Application.LoadLevel (1);	
			}
		}


		if(gameObject.name =="button_share") {
			string text = "I've saved "+game_class.patient_record+ " patient(s) in Rider Action X.";
			Application.OpenURL("whatsapp://send?text="+text+"   https://play.google.com/store/apps/dev?id=0000000000000000000");
		}
		if(gameObject.name =="button_tutorial") {
			Application.LoadLevel (3);
		}


	}
}
