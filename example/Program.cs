// Plays the host's part: builds the scene in code, with the fields the scene's inspector would
// set, plays what a person does, read as lines from standard input, and prints what shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Creation order is the scene order that Player runs and wait prints: Main Camera first, then
	/// Menu, Loading and Viewer, which JobTests.Shown picks out by position.
	/// </summary>
	public static List<GameObject> Build() {
		var scene = new List<GameObject>();
		// The parent is set before localPosition, so offsets are relative to it: Hand, 0.4 along z
		// under ForeArm, which is 0.5 under UpperArm at x 0.2, lands at world (0.2, 0, 0.9).
		GameObject Add(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
			var o = new GameObject(name);
			o.transform.parent = parent;
			o.transform.localPosition = new Vector3(x, y, z);
			scene.Add(o);
			return o;
		}
		var camera = Add("Main Camera");
		var view = camera.AddComponent<Camera>();
		view.pixelWidth = 800;
		view.pixelHeight = 600;
		view.fieldOfView = 60;
		var main = camera.AddComponent<MainController>();
		main.goScreen = new[] { Add("Menu"), Add("Loading"), Add("Viewer") };
		main.imgCam = Add("Background").AddComponent<RawImage>();
		var model = Add("Model").AddComponent<ArmIK>();
		main.goModel = model.transform;
		model.upperArm = Add("UpperArm", model.transform, 0.2f).transform;
		model.foreArm = Add("ForeArm", model.upperArm, 0, 0, 0.5f).transform;
		model.hand = Add("Hand", model.foreArm, 0, 0, 0.4f).transform;
		model.elbowTarget = Add("ElbowTarget", model.transform, 0.2f, -0.5f, -0.3f).transform;
		model.target = main.target = Add("Target").transform;
		main.target.gameObject.SetActive(false);
		main.ps = Add("Effect").AddComponent<ParticleSystem>();
		main.speed = 3;
		main.distance = 2;
		Add("Ads").AddComponent<AdController>().interstitialId = "test-interstitial";
		Add("MoreGames").AddComponent<MoreGames>().account = "Example Studio";
		var tilt = Add("Tilt").AddComponent<RotationAcceleration>();
		tilt.txtAcc = Add("AccText").AddComponent<Text>();
		Add("Spinner").AddComponent<SimpleRotation>().speed = 3;
		// Load must come last: it calls Awake, so AdController needs interstitialId set by then,
		// and it makes the first active Camera, Main Camera, into Camera.main.
		Player.Load(scene);
		return scene;
	}

	static void Main() {
		var scene = Build();
		bool running = true;
		Application.quitting += () => running = false;
		string line;
		while (running && (line = Console.ReadLine()) != null) {
			// Bad numbers, empty lines, unknown commands, keys or components all print cannot
			// read; an exception raised inside an invoked method comes wrapped in
			// TargetInvocationException and is let through.
			try {
				Play(scene, line.Split(' ', StringSplitOptions.RemoveEmptyEntries), ref running);
			} catch (Exception e) when (!(e is TargetInvocationException)) {
				Console.WriteLine("cannot read: " + line);
			}
		}
	}

	static void Play(List<GameObject> scene, string[] word, ref bool running) {
		float F(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
		switch (word[0]) {
			case "wait":
				// Seconds become whole frames at 30 per second: wait 1.1 runs 33 frames, and wait
				// 0.01 rounds to none but still prints; a quit stops the frames early.
				for (int i = 0, frames = (int)MathF.Round(F(1) * 30); i < frames && running; i++)
					Player.Frame(1 / 30f);
				foreach (var o in scene)
					Console.WriteLine($"{o.name} {(o.activeSelf ? "active" : "inactive")} {o.transform.position} {o.transform.eulerAngles} {o.GetComponent<Text>()?.text}");
				break;
			case "touch":
				Input.mousePosition = new Vector3(F(1), F(2), 0);
				Input.touching = true;
				break;
			case "release":
				Input.touching = false;
				break;
			case "key":
				// A key lasts one frame, as Player.Frame clears keyDown at its end.
				Input.keyDown = Enum.Parse<KeyCode>(word[1]);
				break;
			case "tilt":
				Input.acceleration = new Vector3(F(1), F(2), F(3));
				break;
			case "gyro":
				Input.gyro.attitude = new Quaternion(F(1), F(2), F(3), F(4));
				break;
			case "camera":
				WebCamTexture.devices = WebCamTexture.devices.Append(new WebCamDevice { name = word[1] }).ToArray();
				break;
			case "click":
				var target = scene.SelectMany(o => o.components).First(c => c.GetType().Name == word[1]);
				// A fourth word becomes the single argument, an int if it parses as one, else a
				// bool: click MainController SetScreen 2 calls SetScreen(2).
				object[] args = word.Length < 4 ? null : new object[] { int.TryParse(word[3], out int n) ? n : bool.Parse(word[3]) };
				target.GetType().GetMethod(word[2]).Invoke(target, args);
				break;
			default:
				throw new FormatException();
		}
	}
}
