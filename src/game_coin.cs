/*
 * A pickup that picks a random type 0 to 3 when it starts and removes itself at once for type 0.
 * Otherwise it shows sprite coin_N. It disappears after 1000 physics ticks or on a stage reset,
 * and on touching the player it applies its effect through UpdateCoinEffect.
 */
using UnityEngine;

public class game_coin : MonoBehaviour {
	private int coin_type;
	private int coin_timer = 1000;
	void Start () {
		// The integer overload of Random.Range excludes its upper bound, so the result is 0 to 3.
		coin_type = Random.Range (0, 4);
		if (coin_type != 0) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = Sprite.Create ((Texture2D)Resources.Load ("coin_" + coin_type), 
			                                                                  new Rect (0, 0, 300, 300),
			                                                                  new Vector2 (0.25f, 0.25f));
		} else
			Destroy (gameObject);
	}
	void FixedUpdate () {
		coin_timer--;
		if (coin_timer <= 0 || game_class.stage_reset_bool)
			Destroy (gameObject);
	}
	void OnCollisionEnter2D(Collision2D coll)	{
		if(coll.gameObject.name=="player") {
			game_class.UpdateCoinEffect(coin_type);
			Destroy (gameObject);
		}
	}
}
