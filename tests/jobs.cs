using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, through the scenes as the host builds them and its tap, back, step and hit.
/// </summary>
public class jobs : play {
	[Fact]
	public void menu_shows_the_saved_record_and_writes_one_where_there_is_none() {
		run("step 1");
		Assert.Contains("<user_score>0</user_score>", record_file());
		Assert.Equal("Best Record: 0 Patient(s)", part<TextMesh>("display_best").text);

		// This writes a record file with score 7, then builds a fresh menu, which must read it.
		File.WriteAllText(Path.Combine(folder, "user_info.xml"), "<info><app_version>1</app_version><user_score>7</user_score></info>");
		// This rebuilds scene 0, so the menu reads the file again.
		host.start();
		run("step 1");
		Assert.Equal("Best Record: 7 Patient(s)", part<TextMesh>("display_best").text);
	}

	[Fact]
	public void a_character_starts_a_run_with_twelve_boxes_on_distinct_slots() {
		// These are values left over from an earlier run, which choosing a character must reset.
		game_class.user_hp = 5;
		game_class.total_patient = 3;
		run("tap menu_char_3");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(100, game_class.user_hp);
		Assert.Equal(0, game_class.total_patient);

		run("step 2");
		Assert.Equal("char_3", sprite("player"));
		Assert.Equal("bg_3", sprite("bg"));
		// box_slots also checks the slots against game_class.box_bool.
		int[] slots = box_slots();
		Assert.Equal(12, slots.Distinct().Count());
		Assert.All(slots, n => Assert.InRange(n, 1, 18));
	}

	[Fact]
	public void share_opens_a_message_with_the_record() {
		game_class.patient_record = 4;
		run("tap button_share");
		Assert.Matches(@"OpenURL: whatsapp://send\?text=.* 4 patient\(s\)", output.ToString());
	}

	[Fact]
	public void tutorial_button_loads_scene_3() {
		run("tap button_tutorial");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void back_key_returns_to_the_menu_and_quits_from_it() {
		// Back leaves scenes 3, 1 and 2 for the menu. Only back on the menu itself quits.
		run("tap button_tutorial", "back", "step 1");
		Assert.Equal(0, Application.loadedLevel);
		run("tap menu_char_1", "back", "step 1");
		Assert.Equal(0, Application.loadedLevel);
		start_run(1);
		game_class.GameEnd();
		run("step 1");
		Assert.Equal(2, Application.loadedLevel);
		run("back", "step 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Application.isPlaying);

		run("back", "step 1");
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void left_and_right_set_the_speed_and_mirror_the_player_on_a_turn() {
		start_run(1);
		run("tap button_left");
		Assert.Equal(-3, part<Rigidbody2D>("player").velocity.x);
		Assert.Equal(-0.35f, part<Transform>("player").localScale.x);

		// item_vel adds to the speed: 3 + 2 = 5.
		game_class.item_vel = 2;
		run("tap button_right");
		Assert.Equal(5, part<Rigidbody2D>("player").velocity.x);
		Assert.Equal(0.35f, part<Transform>("player").localScale.x);
	}

	[Fact]
	public void jump_pushes_up_only_from_a_standstill() {
		start_run(2);
		// The second tap finds the player already moving up, so the speed stays at 30.
		run("tap button_jump", "tap button_jump");
		Assert.Equal(30, part<Rigidbody2D>("player").velocity.y);
	}

	[Fact]
	public void weapons_spend_mp_fire_lock_the_buttons_and_each_shot_keeps_its_own_lifetime() {
		start_run(1);
		// One shot costs 10 of the 100 mp.
		run("tap button_a", "step 2");
		Assert.Equal(90, game_class.user_mp);
		Assert.Equal("char_1_atk_1", sprite("user_atk(Clone)"));
		Assert.Equal(5, part<Rigidbody2D>("user_atk(Clone)").velocity.x);
		// The buttons stay locked at scale 0 for nine frames and are back at 0.5 on the tenth.
		run("step 7");
		Assert.Equal(0, part<Transform>("button_b").localScale.x);
		run("step 1");
		Assert.Equal(0.5f, part<Transform>("button_b").localScale.x);

		// Frame 12: a second shot, to the left; the first one ends at frame 84, this one at 94.
		run("tap button_left", "tap button_a", "step 71");
		Assert.Equal(2, count("user_atk(Clone)"));
		run("step 1");
		Assert.Equal(-5, part<Rigidbody2D>("user_atk(Clone)").velocity.x);
		run("step 10");
		Assert.Equal(0, count("user_atk(Clone)"));

		Assert.Equal(80, game_class.user_mp);
		// mp comes back by 10 on a timer: not within six more frames, but on the seventh.
		run("step 6");
		Assert.Equal(80, game_class.user_mp);
		run("step 1");
		Assert.Equal(90, game_class.user_mp);

		// 20 mp is short of what weapon 2 costs, so the tap does nothing.
		game_class.user_mp = 20;
		run("tap button_b");
		Assert.Equal(20, game_class.user_mp);
		Assert.False(game_class.user_atk_bool);
		// 30 mp is exactly the cost of weapon 2, which takes mp to 0.
		game_class.user_mp = 30;
		run("tap button_b", "step 2");
		Assert.Equal(0, game_class.user_mp);
		Assert.Equal(48, game_class.weapon_button_timer);
		Assert.Equal("char_1_atk_2", sprite("user_atk_2(Clone)"));
	}

	[Fact]
	public void enemies_come_in_waves_of_one_a_hundred_frames_the_fifth_a_boss() {
		start_run(1);
		// No enemy appears in the first 98 frames; the 100th brings one with 10 hp.
		run("step 98");
		Assert.Equal(0, count("enemy(Clone)"));
		run("step 2");
		Assert.Equal(1, count("enemy(Clone)"));
		Assert.Equal(10, game_class.enemy_total_hp);
		float x = part<Transform>("enemy(Clone)").position.x;
		// The enemy walks toward the middle, at speed 0.4 opposite to the sign of its x.
		Assert.Equal(-Math.Sign(x) * 0.4f, part<Rigidbody2D>("enemy(Clone)").velocity.x);

		game_class.enemy_total_hp = 100;
		run("step 100");
		Assert.Equal(1, game_class.total_enemy);
		game_class.enemy_total_hp = 10;
		game_class.total_enemy = 4;
		run("step 101");
		Assert.Equal(1, count("enemy_boss(Clone)"));
		Assert.Equal(110, game_class.enemy_total_hp);
		run("step 101");
		Assert.Equal(5, game_class.total_enemy);
	}

	[Fact]
	public void an_enemy_shot_heals_the_patient_and_one_that_hits_the_player_costs_hp() {
		start_run(1);
		// The enemy comes at frame 100, and the shot fired then meets it two frames later.
		run("step 99", "tap button_a", "step 2", "hit user_atk(Clone) enemy(Clone)");
		Assert.Equal(0, count("enemy(Clone)"));
		Assert.Equal(0, count("user_atk(Clone)"));
		Assert.Equal(1, count("effect(Clone)"));
		Assert.Equal(90, game_class.patient_hp);
		Assert.Equal(0, game_class.enemy_total_hp);

		// Touching an enemy costs 20 hp: 100 goes to 80.
		run("step 99", "hit enemy(Clone) player");
		Assert.Equal(80, game_class.user_hp);
	}

	[Fact]
	public void the_boss_shoots_on_its_timer_and_dies_to_shots() {
		start_run(1);
		game_class.total_enemy = 4;
		// No boss shot comes in the first 399 frames; the 400th fires one.
		run("step 99", "step 300");
		Assert.Equal(0, count("boss_atk(Clone)"));
		run("step 1");
		Assert.Equal(70, game_class.patient_hp);
		run("step 1");
		Assert.Equal(-3, part<Rigidbody2D>("boss_atk(Clone)").velocity.x);
		run("hit boss_atk(Clone) player");
		// A boss shot costs 30 hp: 100 goes to 70.
		Assert.Equal(70, game_class.user_hp);

		run("tap button_b", "step 2", "hit user_atk_2(Clone) enemy_boss(Clone)");
		Assert.Equal(40, game_class.enemy_total_hp);
		Assert.Equal(1, count("enemy_boss(Clone)"));
		// The fifty frames let the weapon lock end before a second weapon 2 shot.
		run("step 50", "tap button_b", "step 2", "hit user_atk_2(Clone) enemy_boss(Clone)");
		Assert.Equal(0, count("enemy_boss(Clone)"));
		Assert.Equal(0, game_class.enemy_total_hp);
		Assert.Equal(100, game_class.patient_hp);

		// With the attack coin each weapon 1 shot takes 20 from the boss and from the total.
		start_run(1);
		game_class.total_enemy = 4;
		run("step 99");
		game_class.UpdateCoinEffect(3);
		// The ten frames let the buttons unlock between shots.
		for (int i = 0; i < 4; i++)
			run("tap button_a", "step 2", "hit user_atk(Clone) enemy_boss(Clone)", "step 10");
		// Four shots of 20 leave 20, so the boss came with 100.
		Assert.Equal(20, game_class.enemy_total_hp);
		run("tap button_a", "step 2", "hit user_atk(Clone) enemy_boss(Clone)");
		Assert.Equal(0, count("enemy_boss(Clone)"));
		Assert.Equal(0, game_class.enemy_total_hp);
	}

	[Fact]
	public void a_box_breaks_on_a_shot_or_the_sixth_touch_frees_its_own_slot_and_drops_a_coin() {
		start_run(1);
		// A shot breaks one of the twelve boxes, leaving 11.
		run("tap button_a", "step 2", "hit user_atk(Clone) box(Clone)");
		Assert.Equal(11, game_class.total_box);
		Assert.Equal(11, box_slots().Length);
		Assert.Equal(1, count("coin(Clone)"));

		for (int i = 0; i < 5; i++)
			run("hit box(Clone) player");
		Assert.Equal(11, count("box(Clone)"));
		run("hit box(Clone) player");
		Assert.Equal(10, box_slots().Length);
	}

	[Fact]
	public void a_coin_gives_its_effect_and_a_timed_one_ends_after_500_frames() {
		start_run(1);
		// Floor contacts wear the boxes down until one breaks and drops its coin.
		while (count("coin(Clone)") == 0)
			run("hit box(Clone) floor", "step 1");
		// The coin's texture is named "coin_N", where N is its type.
		int type = int.Parse(sprite("coin(Clone)").Substring(5));
		run("hit coin(Clone) player");
		Assert.Equal(0, count("coin(Clone)"));
		Assert.Equal(type, game_class.item_type);

		game_class.UpdateCoinEffect(1);
		// A timed coin lasts 500 frames and ends on the 501st.
		run("step 500");
		Assert.Equal("coin_1", sprite("display_coin"));
		Assert.Equal(2, game_class.item_vel);
		run("step 1");
		Assert.Equal(0, game_class.item_vel);
		Assert.Equal("coin_0", sprite("display_coin"));
	}

	[Fact]
	public void a_saved_patient_resets_the_stage_50_frames_later() {
		start_run(1);
		// Two box touches, an enemy and a shot give the reset something to clear.
		run("hit box(Clone) floor", "hit box(Clone) floor", "step 99", "tap button_a", "step 2");
		game_class.patient_hp = 90;
		game_class.user_mp = 100;
		game_class.UpdatePatient(10);
		Assert.Equal(1, game_class.total_patient);
		run("step 1");
		Assert.Equal(0, count("enemy(Clone)") + count("user_atk(Clone)") + count("coin(Clone)"));
		run("step 48");
		Assert.True(game_class.stage_reset_bool);
		run("step 1");
		Assert.False(game_class.stage_reset_bool);
		Assert.Equal(10, game_class.level_enemy);
		Assert.Equal(57, game_class.patient_hp);
		Assert.Equal(100, game_class.user_mp);
		run("step 1");
		Assert.Equal(12, box_slots().Distinct().Count());
	}

	[Fact]
	public void the_hud_follows_hp_mp_the_patient_and_the_enemies() {
		start_run(1);
		game_class.user_hp = 45;
		game_class.user_mp = 70;
		game_class.patient_hp = 33;
		game_class.total_enemy = 3;
		game_class.level_enemy = 10;
		run("step 1");
		Assert.Equal("HP: 45", part<TextMesh>("display_hp").text);
		Assert.Equal("MP: 70", part<TextMesh>("display_mp").text);
		Assert.Equal("33", part<TextMesh>("display_patient").text);
		Assert.Equal("Total Patient: 0", part<TextMesh>("display_save").text);
		// 45 hp lights segments 1 to 4 of ten, so a partly filled segment stays grey.
		Assert.Equal(Color.white, part<SpriteRenderer>("user_hp (4)").color);
		Assert.Equal(Color.grey, part<SpriteRenderer>("user_hp (5)").color);
		Assert.Equal(Color.white, part<SpriteRenderer>("user_mp (7)").color);
		Assert.Equal(Color.grey, part<SpriteRenderer>("user_mp (8)").color);
		Assert.Equal(Color.grey, part<SpriteRenderer>("enemy_total (3)").color);
		Assert.Equal(Color.white, part<SpriteRenderer>("enemy_total (4)").color);
	}

	[Fact]
	public void game_over_loads_the_end_scene_and_keeps_the_new_record_text_only_for_a_record() {
		start_run(1);
		game_class.total_patient = 2;
		game_class.user_hp = 20;
		// With 20 hp, one enemy touch ends the run, and its 2 patients become the new record.
		run("step 99", "hit enemy(Clone) player");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("<user_score>2</user_score>", record_file());
		// game_end decides in its first frame whether the text stays.
		run("step 1");
		Assert.Equal(1, count("text_newrecord"));

		// A patient brought to exactly 0 is lost.
		start_run(1);
		game_class.patient_hp = 10;
		game_class.UpdatePatient(-10);
		run("step 1");
		Assert.Equal(2, Application.loadedLevel);
		run("step 1");
		Assert.Equal(0, count("text_newrecord"));

		start_run(1);
		game_class.total_enemy = 5;
		run("step 99");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void the_menu_banner_logs_its_load_failure() {
		// Starting the menu's ad script makes the stub banner fail at once.
		run("step 1");
		Assert.Contains("HandleFailedToReceiveAd event received with message: no ad network here", output.ToString());
	}
}
