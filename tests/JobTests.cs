/*
 * Runs the scene from Program.Build through the stub Player frame by frame and checks screens, the
 * effect timer, back and quit, the camera and target, the arm, the webcam, ads, the store link,
 * the tilt display, the spinner and SensorHelper. xUnit makes a new instance, and so a new scene,
 * for each test. Console output goes into a StringWriter that Count searches. Input, the webcam
 * device list and Player are static and shared between tests, so parallel runs are off, and the
 * constructor resets the gyroscope and touch before building.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	// The device upright, turned 60 degrees to the left about the vertical: a heading of 300.
	static readonly Quaternion Turned = new Quaternion(0.6124f, 0.3536f, 0.3536f, 0.6124f);
	readonly StringWriter output = new StringWriter();
	readonly List<GameObject> scene;
	readonly MainController main;

	public JobTests() {
		Console.SetOut(output);
		Input.gyro = new Gyroscope();
		Input.touching = false;
		scene = Program.Build();
		main = Get("Main Camera").GetComponent<MainController>();
	}

	GameObject Get(string name) => scene.First(o => o.name == name);
	/// <summary>
	/// Skips Main Camera and looks at the next three objects in Build's order: Menu, Loading and
	/// Viewer.
	/// </summary>
	string[] Shown() => scene.Skip(1).Take(3).Where(o => o.activeSelf).Select(o => o.name).ToArray();
	/// <summary>
	/// Splitting on the text leaves one more piece than there are matches: two Effect plays lines
	/// give three pieces, so the count is 2.
	/// </summary>
	int Count(string text) => output.ToString().Split(text).Length - 1;
	/// <summary>
	/// The loop runs while the frame index is below seconds times 30, so a fraction rounds up:
	/// Wait(0.01f) still runs one frame, as 0 &lt; 0.3.
	/// </summary>
	static void Wait(float seconds) { for (int i = 0; i < seconds * 30; i++) Player.Frame(1 / 30f); }
	static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, $"{expected} != {actual}");

	[Fact]
	public void ScreensGoFromMenuThroughLoadingToViewer() {
		Assert.Equal(new[] { "Menu" }, Shown());
		Input.gyro.attitude = Turned;
		main.SetScreen(1);
		Assert.Equal(new[] { "Loading" }, Shown());
		Assert.True(Input.gyro.enabled);
		Wait(1.1f);
		Assert.Equal(120, Get("Model").transform.eulerAngles.y, 0.1);
		Assert.Equal(new[] { "Loading" }, Shown());
		Wait(1);
		Assert.Equal(new[] { "Viewer" }, Shown());
		main.SetScreen(7);
		Assert.Empty(Shown());
	}

	[Fact]
	public void EffectFiresOnViewerEveryNineSecondsUntilLeft() {
		main.SetScreen(2);
		Wait(0.1f);
		Assert.Equal(1, Count("Effect plays"));
		Wait(9);
		Assert.Equal(2, Count("Effect plays"));
		main.SetScreen(0);
		Wait(9);
		Assert.Equal(2, Count("Effect plays"));
	}

	[Fact]
	public void BackGoesToMenuFromLoadingAndViewerAndQuitsFromMenu() {
		main.SetScreen(1);
		// Each frame clears keyDown, so this Escape is seen in one frame only.
		Input.keyDown = KeyCode.Escape;
		Wait(2.1f);
		Assert.Equal(new[] { "Menu" }, Shown());
		main.SetScreen(2);
		main.BtnExit_Click();
		Assert.Equal(new[] { "Menu" }, Shown());
		Assert.Equal(0, Count("quit"));
		Input.keyDown = KeyCode.Escape;
		Wait(0.1f);
		Assert.Equal(1, Count("quit"));
	}

	[Fact]
	public void CameraFollowsGyroAndTouchShowsTarget() {
		Input.gyro.attitude = Turned;
		main.SetScreen(1);
		Wait(3);
		// Standing 2 back from the heading-300 forward (-0.866, 0, 0.5), which the spinner test
		// also checks, gives (1.732, 0, -1).
		Near(new Vector3(1.732f, 0, -1), main.transform.position);
		Input.mousePosition = new Vector3(400, 300, 0);
		Input.touching = true;
		Wait(0.1f);
		// The middle of the 800 by 600 screen falls on the camera's forward line: 1.2 along it
		// from (1.732, 0, -1) gives (0.693, 0, -0.4).
		Near(new Vector3(0.693f, 0, -0.4f), Get("Target").transform.position);
		Assert.True(Get("Target").activeSelf);
		Input.touching = false;
		Wait(0.1f);
		Assert.False(Get("Target").activeSelf);
	}

	[Fact]
	public void ArmReachesInReachAndStretchesOutOfReachSmoothly() {
		var target = Get("Target").transform;
		target.gameObject.SetActive(true);
		// The bones are 0.5 and 0.4 long from the shoulder at (0.2, 0, 0), so this target, 0.6
		// away, is within the 0.9 reach.
		target.position = new Vector3(0.2f, 0, 0.6f);
		Wait(2);
		Near(target.position, Get("Hand").transform.position);
		Assert.True(Get("ForeArm").transform.position.y < -0.3f);
		// This target is 2 from the shoulder, beyond reach, so the arm lies straight along x: the
		// elbow at 0.2 + 0.5 = 0.7 and the hand at 1.1, reached only after smoothing.
		target.position = new Vector3(2.2f, 0, 0);
		Wait(0.05f);
		Assert.True((Get("Hand").transform.position - new Vector3(1.1f, 0, 0)).magnitude > 0.1f);
		Wait(2);
		Near(new Vector3(0.7f, 0, 0), Get("ForeArm").transform.position);
		Near(new Vector3(1.1f, 0, 0), Get("Hand").transform.position);
	}

	[Fact]
	public void ArmCloserThanBoneDifferenceBendsWithoutNaN() {
		var target = Get("Target").transform;
		target.gameObject.SetActive(true);
		// The target is 0.05 from the shoulder, closer than the 0.1 difference between the bones;
		// the elbow still keeps about 0.5 from the shoulder, at (0.2, -0.499, 0.025).
		target.position = new Vector3(0.2f, 0, 0.05f);
		Wait(2);
		Near(new Vector3(0.2f, -0.499f, 0.025f), Get("ForeArm").transform.position);
		Assert.False(float.IsNaN(Get("Hand").transform.position.magnitude));
	}

	[Fact]
	public void WebcamPlaysFirstAttachedCameraOrDefault() {
		WebCamTexture.devices = new[] { new WebCamDevice { name = "Back" } };
		main.Show(true);
		Assert.Equal("Back", main.webCamTexture.deviceName);
		Assert.True(main.webCamTexture.isPlaying);
		Assert.Same(main.webCamTexture, Get("Background").GetComponent<RawImage>().texture);
		main.Show(false);
		Assert.False(main.webCamTexture.isPlaying);
		WebCamTexture.devices = new WebCamDevice[0];
		main.webCamTexture = null;
		main.Show(true);
		Assert.Equal("default camera", main.webCamTexture.deviceName);
	}

	[Fact]
	public void InterstitialShowsOnLoadingAndNextIsRequestedAfterClose() {
		// The stub client closes each shown ad at once, and the close handler requests a new one,
		// so the second loading screen shows a second ad.
		main.SetScreen(1);
		Assert.Equal(1, Count("interstitial ad test-interstitial"));
		main.SetScreen(1);
		Assert.Equal(2, Count("interstitial ad test-interstitial"));
	}

	[Fact]
	public void EmptyAdUnitIdFailsAndIsRetriedWithNothingShown() {
		// The client made in Awake kept the old id, so the first loading screen still shows one
		// ad. Every request after that uses the empty id and fails, three in all.
		Get("Ads").GetComponent<AdController>().interstitialId = "";
		main.SetScreen(1);
		Assert.Equal(1, Count("No ad for an empty ad unit id"));
		main.SetScreen(2);
		main.BtnExit_Click();
		main.SetScreen(1);
		Assert.Equal(3, Count("No ad for an empty ad unit id"));
		Assert.Equal(1, Count("interstitial ad"));
	}

	[Fact]
	public void MoreGamesSendsEventAndOpensStore() {
		Get("MoreGames").GetComponent<MoreGames>().MoreGames_Show();
		Assert.Equal(1, Count("analytics event MoreGames_Click"));
		Assert.Equal(1, Count("open https://play.google.com/store/apps/developer?id=Example+Studio"));
	}

	[Fact]
	public void TiltFollowsSmoothedAcceleration() {
		Input.acceleration = new Vector3(0, 0, 0);
		Wait(0.1f);
		Input.acceleration = new Vector3(-0.5f, 0, -0.5f);
		Wait(0.1f);
		Assert.InRange(Get("Tilt").transform.eulerAngles.x, 1, 40);
		Wait(4.9f);
		Assert.Equal("(-0.50, 0.00, -0.50)", Get("AccText").GetComponent<Text>().text);
		Near(new Vector3(45, 330, 45), Get("Tilt").transform.eulerAngles);
	}

	[Fact]
	public void SpinnerSnapsToDeviceRotationThenFollows() {
		Input.gyro.attitude = Turned;
		Wait(0.01f);
		Near(new Vector3(-0.866f, 0, 0.5f), Get("Spinner").transform.forward);
		Input.gyro.attitude = Quaternion.identity;
		Wait(0.01f);
		Assert.True(Get("Spinner").transform.forward.y > -0.9f);
		Wait(3);
		Near(new Vector3(0, -1, 0), Get("Spinner").transform.forward);
	}

	[Fact]
	public void SensorHelperTurnsFlatDeviceDownAndUprightForward() {
		Near(new Vector3(0, -1, 0), SensorHelper.rotation * Vector3.forward);
		// A rotation of 90 degrees about x, (sin 45°, 0, 0, cos 45°), stands the device upright
		// and turns the view forward.
		Input.gyro.attitude = new Quaternion(0.7071068f, 0, 0, 0.7071068f);
		Near(Vector3.forward, SensorHelper.rotation * Vector3.forward);
	}
}
