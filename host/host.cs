// An example standing in for the Unity engine's player, not part of the game: it builds the four
// scenes of the scripts in code, starts in scene 0 and plays them by typed commands, one a line:
//   tap NAME        OnMouseDown on the live object of that name
//   back            the Escape key is down during the next frame
//   step N          N frames
//   hit NAME NAME   a contact between two live objects
//   show            each live object with its values
// It ends when its input ends or the game quits.
using System;
using UnityEngine;

public static class host {
	public static void Main() {
		start();
		string line;
		// The loop ends on Application.Quit as well as at the end of input. A failing command is
		// printed and the next line is still read.
		while (Application.isPlaying && (line = Console.ReadLine()) != null) {
			try {
				run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void start() {
		// This is set again so that a host that quit can be started once more, as each test does.
		Application.isPlaying = true;
		// This must come before LoadLevel, which builds the scene through it.
		Engine.BuildScene = build_scene;
		Engine.LoadLevel(0);
	}

	public static void run(string line) {
		// The line splits into at most two parts, so a name with spaces stays whole in rest.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		string rest = words.Length > 1 ? words[1].Trim() : "";
		int frames;
		// A step count that is not a number falls through to the usage message. Stepping stops
		// early once the game quits.
		if (command == "tap")
			Engine.Tap(live(rest));
		else if (command == "back")
			Engine.PressKey(KeyCode.Escape);
		else if (command == "step" && int.TryParse(rest, out frames))
			for (int i = 0; i < frames && Application.isPlaying; i++)
				Engine.Step();
		else if (command == "hit")
			hit(rest);
		else if (command == "show")
			show();
		else
			Console.WriteLine("error: commands are tap NAME, back, step N, hit NAME NAME, show");
	}

	static GameObject live(string name) {
		// Throwing here keeps a null target away from Engine.Tap.
		GameObject found = GameObject.Find(name);
		if (found == null)
			throw new ArgumentException("no live object named '" + name + "'");
		return found;
	}

	// Names may hold spaces, so the line is split where both halves name live objects.
	static void hit(string names) {
		// For "a b c" this tries "a" with "b c", then "a b" with "c". The first pair whose names
		// are both live wins.
		for (int i = names.IndexOf(' '); i > 0; i = names.IndexOf(' ', i + 1)) {
			GameObject a = GameObject.Find(names.Substring(0, i)), b = GameObject.Find(names.Substring(i + 1));
			if (a != null && b != null) {
				Engine.Hit(a, b);
				return;
			}
		}
		throw new ArgumentException("hit needs the names of two live objects");
	}

	static void show() {
		foreach (GameObject o in Engine.objects) {
			Transform transform = o.GetComponent<Transform>();
			string line = o.name + " position " + transform.position + " scale " + transform.localScale;
			Rigidbody2D body = o.GetComponent<Rigidbody2D>();
			if (body != null)
				line += " velocity " + body.velocity;
			SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
			if (renderer != null)
				line += " sprite " + (renderer.sprite == null || renderer.sprite.texture == null ? "-" : renderer.sprite.texture.name) + " colour " + renderer.color;
			TextMesh mesh = o.GetComponent<TextMesh>();
			if (mesh != null)
				line += " text \"" + mesh.text + "\"";
			Console.WriteLine(line);
		}
	}

	/// <summary>
	/// Only objects made through add are live. Those made with new alone are prefabs, reached only
	/// through their clones.
	/// </summary>
	static GameObject add(string name, params Type[] components) {
		GameObject o = new GameObject(name, components);
		Engine.objects.Add(o);
		return o;
	}

	static GameObject scaled(GameObject o, float scale) {
		o.GetComponent<Transform>().localScale = new Vector3(scale, scale, 1);
		return o;
	}

	static void build_scene(int level) {
		Console.WriteLine("scene " + level);
		// Every scene has bg. Scene 0 is the menu, 1 the run, 2 the end and 3 the tutorial.
		add("bg", typeof(game_display), typeof(SpriteRenderer));
		if (level == 0) {
			add("display_best", typeof(game_display), typeof(TextMesh));
			foreach (string name in new[] { "menu_char_1", "menu_char_2", "menu_char_3", "menu_char_4", "button_share", "button_tutorial" })
				add(name, typeof(menu_button));
			add("ads", typeof(GoogleAdsScript));
		}
		if (level == 1)
			build_game();
		if (level == 2) {
			add("user_char", typeof(game_end), typeof(SpriteRenderer));
			add("text_newrecord", typeof(game_end), typeof(TextMesh));
			add("display_best", typeof(game_display), typeof(TextMesh));
			add("display_save", typeof(game_display), typeof(TextMesh));
		}
		if (level == 3)
			add("tutorial", typeof(menu_button));
	}

	static void build_game() {
		add("floor");
		// These are not added: they are the prefabs the scripts clone, seen as "effect(Clone)" and
		// so on.
		GameObject effect = new GameObject("effect", typeof(game_text_effect));
		GameObject coin = new GameObject("coin", typeof(game_coin), typeof(SpriteRenderer));
		game_box box = new GameObject("box", typeof(game_box), typeof(SpriteRenderer)).GetComponent<game_box>();
		box.effectObject = effect;
		box.coinObject = coin;
		game_enemy enemy = new GameObject("enemy", typeof(game_enemy), typeof(Rigidbody2D)).GetComponent<game_enemy>();
		enemy.effectObject = effect;
		game_boss boss = new GameObject("enemy_boss", typeof(game_boss)).GetComponent<game_boss>();
		boss.attackObject = new GameObject("boss_atk", typeof(game_atk), typeof(Rigidbody2D));
		boss.effectObject = effect;

		// The player's x scale of 0.35 is what a turn mirrors to -0.35 in the tests.
		game_user user = scaled(add("player", typeof(game_user), typeof(Rigidbody2D), typeof(SpriteRenderer)), 0.35f).GetComponent<game_user>();
		user.boxObject = box.gameObject;
		user.attackObject = new GameObject("user_atk", typeof(game_atk), typeof(Rigidbody2D), typeof(SpriteRenderer));
		user.attackObject2 = new GameObject("user_atk_2", typeof(game_atk), typeof(Rigidbody2D), typeof(SpriteRenderer));
		user.enemyObject = enemy.gameObject;
		user.bossObject = boss.gameObject;
		user.effectObject = effect;

		foreach (string name in new[] { "button_jump", "button_left", "button_right", "button_a", "button_b" })
			scaled(add(name, typeof(game_button)), 0.5f);
		add("display_coin", typeof(game_display), typeof(SpriteRenderer));
		foreach (string name in new[] { "display_patient", "display_save", "display_hp", "display_mp" })
			add(name, typeof(game_display), typeof(TextMesh));
		add("display_enemy", typeof(game_display));
		// Each bar has ten segments, named "user_hp (1)" to "user_hp (10)".
		foreach (string bar in new[] { "user_hp", "user_mp", "enemy_total" })
			for (int i = 1; i <= 10; i++)
				add(bar + " (" + i + ")", typeof(game_display), typeof(SpriteRenderer));
	}
}
