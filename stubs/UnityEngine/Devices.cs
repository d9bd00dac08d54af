// Stands in for the Unity engine's devices and player services: input, camera, webcam, particles
// and application; what a person would see or what leaves the program is printed as one line.
using System;

namespace UnityEngine {
	public enum KeyCode { None, Escape }

	public static class Input {
		/// <summary>
		/// These are plain fields here, set by the host and the tests; in Unity, acceleration,
		/// mousePosition and gyro are read-only and come from the device.
		/// </summary>
		public static Vector3 acceleration, mousePosition;
		public static bool touching;
		public static KeyCode keyDown;
		public static Gyroscope gyro = new Gyroscope();
		public static bool GetMouseButton(int button) => button == 0 && touching;
		public static bool GetKeyDown(KeyCode key) => key == keyDown;
	}

	public class Gyroscope {
		public bool enabled;
		public Quaternion attitude = Quaternion.identity;
	}

	public class Camera : Component {
		/// <summary>
		/// Player.Load fills this with the first active camera, whereas Unity finds the enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main;
		public int pixelWidth, pixelHeight;
		public float fieldOfView;

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float height = position.z * MathF.Tan(fieldOfView * MathF.PI / 360), width = height * pixelWidth / pixelHeight;
			var local = new Vector3((2 * position.x / pixelWidth - 1) * width, (2 * position.y / pixelHeight - 1) * height, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Texture { }

	public class Material {
		public Texture mainTexture;
	}

	public struct WebCamDevice {
		public string name;
	}

	public class WebCamTexture : Texture {
		public static WebCamDevice[] devices = new WebCamDevice[0];
		public string deviceName;
		public int width = 640, height = 480;
		public bool isPlaying;

		public WebCamTexture() : this("default camera") { }
		public WebCamTexture(string deviceName) { this.deviceName = deviceName; }
		public void Play() { isPlaying = true; Console.WriteLine("webcam " + deviceName + " playing"); }
		public void Stop() { isPlaying = false; Console.WriteLine("webcam " + deviceName + " stopped"); }
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public void Play() { isPlaying = true; Console.WriteLine(gameObject.name + " plays"); }
		public void Stop() { isPlaying = false; }
	}

	public static class Application {
		public static event Action quitting;
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
		public static void Quit() { Console.WriteLine("quit"); quitting?.Invoke(); }
	}
}
