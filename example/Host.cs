using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part, which the engine and a level's scene do in the game: makes a level's named
/// objects, runs frames of 1/30 s and plays the level as a player would, printing each step.
/// </summary>
public static class Host {
	public const float FrameTime = 1f / 30f;
	const int DragFrames = 30;

	/// <summary>A part: where it lies, and where the player takes it (the middle of its box).</summary>
	public record Part(string name, float x, float y, float toX, float toY);

	/// <summary>Each level's parts, in the order the player places them.</summary>
	public static readonly Dictionary<int, Part[]> Parts = new Dictionary<int, Part[]> {
		[1] = new[] {
			new Part("wood4", 3f, -2f, -2.9f, -1.68f), new Part("wood3", 3f, -1f, -2.9f, -1.68f),
			new Part("wood2", 3f, 0f, -2.9f, -1.68f), new Part("wood1", 3f, 1f, -2.9f, -1.68f),
		},
		[2] = new Part[0],
		[4] = new[] {
			new Part("pipe", 5f, 3f, -1.31f, 0.09f), new Part("pipe", 5f, 3f, 1.66f, 0.29f),
			new Part("pipe", 5f, 3f, -1.59f, -1.51f), new Part("pipe", 5f, 3f, 0.42f, -1.2f),
			new Part("pipe", 5f, 3f, 2.25f, -1.02f),
		},
		[5] = new[] {
			new Part("greenB", -4f, 3f, 3.51f, 1.28f), new Part("purpleB", -2f, 3f, 1.94f, -0.75f),
			new Part("blueB", 0f, 3f, 0.34f, 1.32f), new Part("redB", 2f, 3f, -1.21f, -1.78f),
			new Part("greyB", 4f, 3f, -1.17f, 0.23f),
		},
		[6] = new[] {
			new Part("Wfront", -3f, 2f, 0f, 0f), new Part("Wleft", 0f, 2f, 1f, -1f),
			new Part("Wright", 3f, 2f, -2f, -2f),
		},
		[7] = new[] {
			new Part("wall", -6f, 3f, 0.35f, 1.05f), new Part("machine", -5f, 3f, 0.35f, 1.05f),
			new Part("base", -4f, 3f, 0.03f, -1.85f), new Part("gear", -3f, 3f, -0.94f, 1.58f),
			new Part("gear1", -2f, 3f, 0.9f, 1.72f), new Part("gate", -1f, 3f, -0.05f, 0.54f),
			new Part("holes", 0f, 3f, -1.88f, -2.03f), new Part("holes1", 1f, 3f, 1.77f, -1.97f),
			new Part("turbine2", 3f, 3f, 0.02f, -1.6f), new Part("coil", 4f, 3f, 0f, -0.71f),
			new Part("generator", 5f, 3f, 0.11f, 0.07f), new Part("transformer", 6f, 3f, 0f, 1.07f),
		},
	};

	/// <summary>Loads level N and makes the objects its scripts look up by name.</summary>
	public static void Build(int level) {
		Application.LoadLevel("Scene" + level);
		Application.loadedLevel = level;
		// Level 4 places its one pipe five times.
		foreach (Part part in Parts[level].DistinctBy(part => part.name)) Piece(part.name, part.x, part.y);
		if (level == 6) {
			Make("wall", 0f, 0f);
			return;
		}
		GameObject scene = Make("Scene" + level, 0f, 0f);
		Make("p1", 0f, 0f).AddComponent<ParticleSystem>();
		GameObject next = Make("next", 8f, 0.92f);
		next.AddComponent<AudioSource>();
		if (level != 7) Button(next, scene, "nextlevel", null);
		if (level != 2 && level != 5) Hidden(Make("Arrow", 0f, 0f));
		switch (level) {
			case 1: scene.AddComponent<Scene1>(); break;
			case 2:
				scene.AddComponent<Scene2>();
				// The trucks wait off screen on the side they drive in from.
				Make("truck", -8f, -0.4131461f);
				Make("truck2", 8f, -1.117299f);
				Make("truck3", -8f, -1.792978f);
				Make("truck4", 8f, -2.187991f);
				foreach (string name in new[] { "tyre1", "tyre2", "tyre11", "tyre22", "tyre33", "tyre32", "tyre44", "tyre42", "DepthMask", "DepthMask3", "DepthMask4" }) Make(name, 0f, 0f);
				foreach (string name in new[] { "soilpar", "soilpar2", "soilpar3", "soilpar4" }) Make(name, 0f, 0f).AddComponent<ParticleSystem>();
				Button(Make("forward", -4f, 3f), scene, "Tforward1", "Tstop1");
				Button(Make("backward", 4f, 3f), scene, "Tbackward", "T2stop");
				break;
			case 4:
				scene.AddComponent<Scene4>();
				Make("cementP", 0f, 0f).AddComponent<Renderer>();
				for (int hole = 1; hole <= 5; hole++) Hidden(Make("B" + hole, 0f, 0f));
				break;
			case 5: scene.AddComponent<Scene5>(); break;
			case 7:
				scene.AddComponent<Scene7>();
				Piece("turbine", 2f, 3f);
				break;
		}
	}

	/// <summary>Plays the level that Build made, printing each step and how the level ends.</summary>
	public static void Play(int level) {
		Console.WriteLine($"level {level}");
		Engine.Frame(FrameTime);
		if (level == 2) {
			Drive("truck", "forward");
			Drive("truck2", "backward");
			Drive("truck3", "forward");
			Drive("truck4", "backward");
		}
		foreach (Part part in Parts[level]) {
			bool snapped = DragTo(part.name, part.toX, part.toY);
			GameObject piece = GameObject.Find(part.name);
			string step = $"{part.name} {(snapped ? "snaps" : "is let go")}, now at {piece.transform.position}, order {piece.GetComponent<tk2dSprite>().SortingOrder}";
			if (level == 4) step += $", holes filled: {Enumerable.Range(1, 5).Count(hole => Shown("B" + hole))}";
			if (level == 7 && Shown("Arrow")) step += $", Arrow at {GameObject.Find("Arrow").transform.position}";
			Console.WriteLine(step);
		}
		if (level == 6) return;
		if (level == 7) {
			RunUntil(() => GameObject.Find("p1").GetComponent<ParticleSystem>().isPlaying);
			Console.WriteLine("finished");
			return;
		}
		GameObject next = GameObject.Find("next");
		RunUntil(() => next.GetComponent<iTween>() == null);
		Console.WriteLine($"next comes in at {next.transform.position}");
		next.GetComponent<tk2dButton>().Press();
		Console.WriteLine($"loads {Application.loadedLevelName}");
	}

	/// <summary>
	/// Waits for the truck to come in and the button to light, then holds the button until the
	/// truck has gone.
	/// </summary>
	public static void Drive(string truckName, string buttonName) {
		GameObject truck = GameObject.Find(truckName);
		tk2dButton button = GameObject.Find(buttonName).GetComponent<tk2dButton>();
		RunUntil(() => button.enabled && truck.GetComponent<iTween>() == null);
		Console.WriteLine($"{truckName} is in at {truck.transform.position}; {buttonName} held");
		button.Press();
		RunUntil(() => truck.GetComponent<iTween>() == null);
		button.Release();
		Console.WriteLine($"{truckName} has gone, at {truck.transform.position}");
	}

	/// <summary>
	/// Grabs the part where it lies and drags it towards (x, y), a frame a step, until it gets
	/// there or snaps in; then lets go. Returns whether it snapped.
	/// </summary>
	public static bool DragTo(string name, float x, float y) {
		GameObject part = GameObject.Find(name);
		Drag grabbed = part.GetComponent<Drag>();
		Vector3 from = part.transform.position;
		Vector3 to = new Vector3(x, y, 0f);
		Input.mousePosition = ToScreen(from);
		part.SendMessage("OnMouseDown");
		Engine.Frame(FrameTime);
		for (int step = 1; step <= DragFrames && part.GetComponent<Drag>() == grabbed; step++) {
			Input.mousePosition = ToScreen(from + (to - from) * ((float)step / DragFrames));
			part.SendMessage("OnMouseDrag");
			Engine.Frame(FrameTime);
		}
		bool snapped = part.GetComponent<Drag>() != grabbed;
		part.SendMessage("OnMouseUp");
		Engine.Frame(FrameTime);
		return snapped;
	}

	/// <summary>Runs frames until done() holds, a minute of play at the most.</summary>
	public static void RunUntil(Func<bool> done) {
		for (int frame = 0; frame < 1800; frame++) {
			Engine.Frame(FrameTime);
			if (done()) return;
		}
		throw new TimeoutException("the level did not get there in a minute of play");
	}

	public static Vector3 ToScreen(Vector3 world) {
		return new Vector3(world.x * 100f + 512f, world.y * 100f + 384f, 0f);
	}

	static GameObject Make(string name, float x, float y) {
		GameObject made = new GameObject(name);
		made.transform.position = new Vector2(x, y);
		return made;
	}

	static void Piece(string name, float x, float y) {
		GameObject piece = Make(name, x, y);
		piece.AddComponent<tk2dSprite>();
		piece.AddComponent<BoxCollider>();
		piece.AddComponent<Drag>();
		piece.AddComponent<AudioSource>();
	}

	/// <summary>A button aimed at the scene's object, as the scene would set it.</summary>
	static void Button(GameObject button, GameObject scene, string touchDown, string touchUp) {
		button.AddComponent<tk2dSprite>();
		tk2dButton handlers = button.AddComponent<tk2dButton>();
		handlers.TouchDown = touchDown;
		handlers.TouchUp = touchUp;
		handlers.targetObject = scene;
	}

	static void Hidden(GameObject made) {
		made.AddComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
	}

	static bool Shown(string name) {
		return GameObject.Find(name).GetComponent<tk2dSprite>().color.a == 1f;
	}
}
