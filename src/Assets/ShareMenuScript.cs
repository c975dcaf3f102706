using UnityEngine;

public class ShareMenuScript : MonoBehaviour {
	const float nativeWidth = 480;
	const float nativeHeight = 320;

	bool facebookEnabled;
	bool postSmallWins;
	bool postMediumWins;
	bool postBigWins;

	// Use this for initialization
	void Start () {
		facebookEnabled = PersistentData.facebookEnabled;
		postSmallWins = false;
		postMediumWins = true;
		postBigWins = true;
	}

	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI() {
		GUI.matrix = Matrix4x4.TRS (
			Vector3.zero,
			Quaternion.identity,
			new Vector3 (Screen.width / nativeWidth, Screen.height / nativeHeight, 1)
			);
		
		GUI.Label (new Rect (10,10, 200, 20), "Share High Scores on Facebook");

		if(facebookEnabled) {
			GUI.Label (new Rect (25,50, 200, 20), "Facebook Settings");

			postSmallWins = GUI.Toggle(new Rect(25, 70, 200, 20), postSmallWins, "Post Small Jackpots");
			postMediumWins = GUI.Toggle(new Rect(25, 95, 200, 20), postMediumWins, "Post Medium Jackpots");
			postBigWins = GUI.Toggle(new Rect(25, 120, 200, 20), postBigWins, "Post Big Jackpots");

			if(GUI.Button (new Rect (10,210, 150, 30), "Disable Facebook")) {
				string url = GameData.server + "/facebook/disable.php";
				url += "?userId=" + WWW.EscapeURL(PersistentData.userId.ToString());
				url += "&secret=" + WWW.EscapeURL(PersistentData.secret);

				Application.OpenURL(url);

				facebookEnabled = false;
				PersistentData.facebookEnabled = false;
			}
		}
		else {
			GUI.Label (new Rect (10,30, 460, 100), "Connect with your Facebook account to show off your biggest jackpots. Automatically post to your wall when you score that giant win! Settings are configurable. When you enable Facebook by clicking below you will be asked to approve a few permissions. Please click \"Allow\" on the following page to start making your friends jealous of your score.");
			
			if(GUI.Button (new Rect (10,150, 150, 100), "Enable Facebook")) {
				string url = GameData.server + "/facebook/signin.php";
				url += "?userId=" + WWW.EscapeURL(PersistentData.userId.ToString());
				url += "&secret=" + WWW.EscapeURL(PersistentData.secret);

				Application.OpenURL(url);
#if UNITY_ANDROID
				Application.Quit();
#endif
			}
		}

		if(GUI.Button (new Rect (10, 290, 200, 20), "Exit")) {
			Application.LoadLevel("Carousel");
		}

	}
}
