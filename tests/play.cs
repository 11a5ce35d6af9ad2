using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host in scene 0 with a record file folder of its own and reads what the
/// scripts print.
/// </summary>
public abstract class play : IDisposable {
	protected readonly string folder = Directory.CreateTempSubdirectory().FullName;
	protected readonly StringWriter output = new StringWriter();

	protected play() {
		Application.persistentDataPath = folder;
		game_class.patient_record = 0;
		Console.SetOut(output);
		host.start();
	}

	public void Dispose() {
		Directory.Delete(folder, true);
	}

	protected static void run(params string[] lines) {
		foreach (string line in lines)
			host.run(line);
	}

	/// <summary>
	/// From the menu: character n, then two frames, so the player and its boxes have started.
	/// </summary>
	protected static void start_run(int character) {
		host.start();
		run("tap menu_char_" + character, "step 2");
	}

	protected static T part<T>(string name) {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static int count(string name) {
		return Engine.objects.Count(o => o.name == name);
	}

	protected static string sprite(string name) {
		return part<SpriteRenderer>(name).sprite.texture.name;
	}

	protected string record_file() {
		return File.ReadAllText(Path.Combine(folder, "user_info.xml"));
	}

	/// <summary>
	/// The slots of the live boxes, which must be the slots game_class holds as taken.
	/// </summary>
	protected static int[] box_slots() {
		int[] slots = Engine.objects.Where(o => o.name == "box(Clone)").Select(o => o.GetComponent<game_box>().box_no).OrderBy(n => n).ToArray();
		Assert.Equal(Enumerable.Range(0, 21).Where(n => game_class.box_bool[n]), slots);
		return slots;
	}
}
