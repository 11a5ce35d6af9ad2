/*
 * In the end scene, user_char shows the chosen character's sprite and polls the back key, and
 * text_newrecord removes itself unless the run set a new record.
 */
using UnityEngine;

public class game_end : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		if (gameObject.name == "user_char") {
			gameObject.GetComponent<SpriteRenderer>().sprite = Sprite.Create((Texture2D) Resources.Load("char_" + game_class.user_type),new Rect(0,0,400,400),new Vector2(0.5f, 0.5f));
		}
		if (gameObject.name == "text_newrecord") {
			if(!game_class.new_record)
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (gameObject.name == "user_char") {
			game_class.BackButton();
		}
		
	}
}
