using Xunit;

/// <summary>
/// The rules of game_class that the jobs rest on.
/// </summary>
public class rules : play {
	[Fact]
	public void mp_and_hp_are_capped_at_100() {
		game_class.user_mp = 15;
		// 15 + 90 = 105 is capped at 100 and still counts as a success.
		Assert.True(game_class.UpdateMP(90));
		Assert.Equal(100, game_class.user_mp);

		game_class.user_hp = 90;
		game_class.UpdateHP(30);
		Assert.Equal(100, game_class.user_hp);
		// Coin 2 cannot push hp past 100 either.
		game_class.UpdateCoinEffect(2);
		Assert.Equal(100, game_class.user_hp);
	}

	[Fact]
	public void a_patient_is_counted_once_on_reaching_100() {
		game_class.ResetAll();
		game_class.patient_hp = 95;
		// 95 + 10 is capped at 100 and counts one patient; the second call adds none.
		game_class.UpdatePatient(10);
		game_class.UpdatePatient(10);
		Assert.Equal(100, game_class.patient_hp);
		Assert.Equal(1, game_class.total_patient);
		game_class.UpdatePatient(-10);
		Assert.Equal(90, game_class.patient_hp);
	}

	[Fact]
	public void later_stages_bring_weaker_patients_and_fewer_boxes_down_to_their_floors() {
		game_class.ResetAll();
		game_class.total_patient = 12;
		game_class.ResetStage();
		Assert.Equal(65, game_class.level_enemy);
		Assert.Equal(30, game_class.patient_hp);
		Assert.Equal(6, game_class.max_box);
		game_class.ResetStage();
		Assert.Equal(5, game_class.max_box);
	}

	[Fact]
	public void an_attack_coin_restarts_the_timer_and_keeps_the_dash() {
		game_class.UpdateCoinEffect(1);
		game_class.item_timer = 10;
		game_class.UpdateCoinEffect(3);
		Assert.Equal(500, game_class.item_timer);
		Assert.Equal(3, game_class.item_type);
		Assert.Equal(2, game_class.item_vel);
	}
}
