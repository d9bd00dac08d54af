/*
 * Switches between screen panels and starts each screen's behaviour. Screen 1 aligns the model to
 * the device heading over a two-second coroutine, then opens screen 2, where a particle effect
 * replays every 9 seconds. While sensor tracking is on, Update orbits this object around the
 * origin and places a target under the pointer. Escape returns to screen 0 or quits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainController : MonoBehaviour {
	public WebCamTexture webCamTexture;
	public RawImage imgCam;
	public GameObject[] goScreen;

	public Transform goModel;
	public Transform target;
	public ParticleSystem ps;

	bool isGyroAvailable;
	public float speed=3f, distance = 2;
	public int screenN=1;

	void InitCam(){
		if (WebCamTexture.devices.Length > 0) {
			webCamTexture = new WebCamTexture(WebCamTexture.devices[0].name);

		}else{
			webCamTexture = new WebCamTexture();
		}
		print(webCamTexture.width + " " + webCamTexture.height);
		Debug.Log ("Camera devices:");
		foreach (WebCamDevice dev in WebCamTexture.devices) {
			Debug.Log (dev.name);
		}

		imgCam.texture = webCamTexture;
		imgCam.material.mainTexture = webCamTexture;
	}

	void Awake () {
		SetScreen (0);
	}

	public void SetScreen(int number){
		screenN = number;
		foreach(var o in goScreen){
			if (o != null)
				o.SetActive (false);
		}
		
		// An out-of-range index or a null entry leaves every panel hidden.
		if (goScreen.Length > number && goScreen [number]!=null)
			goScreen [number].SetActive (true);

		// Stopping by name cancels a pending LoadingScene, so leaving screen 1 early skips its
		// switch to screen 2.
		StopCoroutine ("LoadingScene");
		if (number == 1) {
			AdController.ShowInterstitial (true);

			StartCoroutine ("LoadingScene");
		}

		if (number == 2) {
			InvokeRepeating ("Shoot", 0, 9);
		}
		else
		{
			CancelInvoke("Shoot");
		}
	}

	public void Shoot(){
		print ("s1");
		ps.Stop ();
		ps.Play ();
	}

	IEnumerator LoadingScene(){
		isGyroAvailable = false;
		SensorHelper.ActivateRotation ();
		yield return new WaitForSeconds (1);
		// Turns the model to face opposite the device's current heading; for example, a heading of
		// 30 gives a yaw of 210.
		goModel.eulerAngles = new Vector3 (0, 180f+SensorHelper.rotation.eulerAngles.y, 0);
		isGyroAvailable = true;
		yield return new WaitForSeconds (1);
		SetScreen (2);

	}
	public void Show(bool bShow){

		if (webCamTexture==null) {
			InitCam ();
		}

		if (bShow) {
			webCamTexture.Play ();
		} else {
			webCamTexture.Stop ();
		}
	}


	void Update () {
		if(isGyroAvailable){
			transform.rotation = Quaternion.Slerp (transform.rotation, SensorHelper.rotation, Time.deltaTime*speed);
			// Keeps this object distance units behind the origin along its own forward axis.
			transform.position = transform.forward* -distance;



			if (Input.GetMouseButton(0)) {

				target.gameObject.SetActive (true);
				// The added z sets the depth from the camera: with distance 2, the target sits 1.2
				// units ahead.
				target.position = Camera.main.ScreenToWorldPoint (Input.mousePosition + Vector3.forward * distance*0.6f);
			

			} else {
				target.gameObject.SetActive (false);
			}

		}

		if (Input.GetKeyDown (KeyCode.Escape)){
			BtnExit_Click ();
		}
	}

	public void BtnExit_Click(){
		if (screenN == 0) {
			Application.Quit ();
			return;
		}
		if (screenN == 2) {
			AdController.ShowInterstitial (false);
		}
		SetScreen (0);
	}
}
