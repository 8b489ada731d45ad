// Does the engine's part for the example: builds both scenes in code and plays frames typed on standard input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Runs before Host is first used, so both scenes are registered before any frame ends. A test
	/// can call LoadScene before Host.Play because the load waits for the end of a frame.
	/// </summary>
	static Host() {
		SceneManager.Register(0, "Menu", Menu);
		SceneManager.Register(1, "Game", Game);
	}//Host

	public static void Main() {
		// LoadScene only records the index. This first frame builds the menu at its end, so the
		// menu's scripts start on the first input line's frame.
		SceneManager.LoadScene(0);
		Engine.Frame();
		Play(Console.In);
	}//Main

	public static void Menu() => Make("Menu", 0, 0, 0, typeof(StartEnd));

	public static void Game() {
		var floor = Make("Floor", 0, -0.5f, 0);
		floor.tag = "Floor";
		floor.AddComponent<BoxCollider>().size = new Vector3(30, 1, 30);
		var role = Make("Role", 0, 0.5f, 0, typeof(BoxCollider), typeof(Rigidbody), typeof(Animator), typeof(RoleMove), typeof(RoleView));
		role.GetComponent<RoleView>().ViewCamera = Make("Main Camera", 0, 3, -6, typeof(Camera)).transform;
		var gun = Make("Gun", 0, 0, 0, typeof(AudioSource), typeof(BulletCreate), typeof(FireEffects));
		gun.transform.parent = role.transform;
		gun.transform.localRotation = Quaternion.Euler(90, 0, 0);
		// Made with inScene false, the bullet and fire prefabs stay out of Engine.Objects, so no
		// frame runs their scripts or physics; only their Instantiate clones join the scene.
		var bullet = new GameObject("Bullet", false) { tag = "bullet" };
		bullet.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		bullet.AddComponent<BulletMove>().speed = 20;
		gun.GetComponent<BulletCreate>().BulletPrefab = bullet;
		gun.GetComponent<FireEffects>().FirePrefab = new GameObject("Fire", false);
		var enemy = Make("enemy", 0, 0.5f, 6, typeof(BoxCollider), typeof(AudioSource), typeof(EnemyMove), typeof(GetShoot));
		enemy.tag = "enemy";
		Make("HpBar", 0, 1, 0, typeof(Slider), typeof(HpBar)).transform.parent = enemy.transform;
		Make("Score", 0, 0, 0, typeof(Text), typeof(ScoreManger));
		Make("Time", 0, 0, 0, typeof(Text), typeof(TimeRecord));
		var pause = Make("Pause", 0, 0, 0, typeof(PauseManager)).GetComponent<PauseManager>();
		pause.Hint = Make("Hint", 0, 0, 0, typeof(Text), typeof(TextColorChange));
		pause.PauseMenu = Make("PauseMenu", 0, 0, 0);
		// While inactive, the pause menu is skipped by Frame, Print, Press and GameObject.Find.
		pause.PauseMenu.active = false;
	}//Game

	// An object at a local position.
	static GameObject Make(string name, float x, float y, float z, params Type[] components) {
		var o = new GameObject(name);
		o.transform.localPosition = new Vector3(x, y, z);
		foreach (var type in components) o.AddComponent(type);
		return o;
	}//Make

	public static void Play(TextReader input) {
		// Each line sets the input, plays its frames, then prints once. Reading stops at end of
		// input or once Application.Quit has set Quitting.
		for (string line; !Application.Quitting && (line = input.ReadLine()) != null; Print()) {
			int frames = 1;
			// The reset per line means a key is held only during the frames of a line that names
			// it.
			Input.Held.Clear();
			Input.MouseX = Input.MouseY = 0;
			// For example, "W mx=30 *5" holds W with mouse X at 30 for five frames. Any other word
			// is a button, invoked before the line's frames.
			foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				if (Enum.GetNames<KeyCode>().Contains(word)) Input.Held.Add(Enum.Parse<KeyCode>(word));
				else if (word.StartsWith("mx=")) Input.MouseX = float.Parse(word[3..]);
				else if (word.StartsWith("my=")) Input.MouseY = float.Parse(word[3..]);
				else if (word.StartsWith("*")) frames = int.Parse(word[1..]);
				else Press(word);
			}//foreach
			for (int i = 0; i < frames; i++) Engine.Frame();
		}//for
	}//Play

	// Calls the script's own public method.
	static void Press(string button) {
		// This takes the first active script, in Engine.Objects order, whose own class declares a
		// public method of that name; inherited methods don't count.
		var script = Engine.Objects.Where(o => o.active).SelectMany(o => o.Components).OfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(button)?.DeclaringType == b.GetType());
		if (script == null) Console.WriteLine("no button: " + button);
		else script.GetType().GetMethod(button).Invoke(script, null);
	}//Press

	static void Print() {
		Console.WriteLine("[" + SceneManager.GetActiveScene().path + "]");
		foreach (var o in Engine.Objects.Where(o => o.active)) {
			var p = o.transform.position;
			// Animator bools print as KeyValuePair text such as "[isWalking, True]", which the
			// tests search for.
			Console.WriteLine($"{o.name} ({p.x:0.##}, {p.y:0.##}, {p.z:0.##}) {o.GetComponent<Text>()?.text}{o.GetComponent<Slider>()?.value} {string.Join(" ", o.GetComponent<Animator>()?.Bools ?? new())}");
		}//foreach
	}//Print
}
