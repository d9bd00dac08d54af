/*
 * Opens a store developer page for the configured account and logs an analytics event on each
 * click.
 */
using UnityEngine;
using UnityEngine.Analytics ;

public class MoreGames : MonoBehaviour {
	[Header("ACCOUNT NAME")]
	public string account;
	[Header("MARKET URL")]
	public string url="https://play.google.com/store/apps/developer?id=";
 
	void Awake () {

		// Spaces become plus signs for the URL.
		account = account.Replace (" ", "+");
	}
	

    public void MoreGames_Show() {
        Analytics.CustomEvent("MoreGames_Click",null);
        Application.OpenURL(url + account);
    }
}
