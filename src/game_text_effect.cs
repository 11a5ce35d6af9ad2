/*
 * A temporary effect that removes itself after 100 physics ticks.
 */
using UnityEngine;

public class game_text_effect : MonoBehaviour {


	private int effect_timer = 100;
	// Use this for initialization
	void Start () {
	}
	void FixedUpdate () {
		effect_timer--;
		if (effect_timer <= 0)
			Destroy (gameObject);
	}

}
