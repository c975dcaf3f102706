/*
 * Runs the game's startup sequence as a per-frame state machine in Update. It checks the
 * connection, then registers a new account or loads the stored one. It then syncs the bankroll and
 * loads either the game scene or the Carousel scene. Each network step is a coroutine that sets
 * mode when it finishes, while Update sits in a waiting mode. A failed request sends mode to
 * promptNoConnection, where OnGUI shows a message and a button to continue offline.
 */
using UnityEngine;
using System;
using System.Collections;

public class SetupScript : MonoBehaviour {
	public GUISkin menuSkin;

	private string noConnectionMessage = 
		"No Internet Connection - You can continue to play, but your bankroll " +
		"will not sync properly without a data connection. Winnings from this " +
		"session will eventually be reflected in your common bankroll on " +
		"other games.";

	/// <summary>
	/// getAccountData sets this, and it becomes true only after the server answers with success 1.
	/// </summary>
	private bool accountLoaded;

	/// <summary>
	/// Current step of the startup sequence; Update and the coroutines write it, and OnGUI reads
	/// it.
	/// </summary>
	private SetupMode mode = SetupMode.start;
	
	void Start () {
		Debug.Log ("starting setup script");

		// The connect call is made only when the game has a nonempty id configured.
		if(!GameData.tjId.Equals(String.Empty)) {
			Device.TapjoyConnect();

			if(PlayerPrefs.HasKey("userId"))
				Debug.Log("Start: Setting userId to "+ PersistentData.userId + "");
			else
				Debug.Log("Start: Not setting userId");
		}
	}

	/// <summary>
	/// The ifs run in order within one call, so a later block handles a mode set by an earlier one
	/// in the same frame: with a connection and a stored userId, start becomes
	/// startGettingAccountData and the account coroutine starts at once.
	/// </summary>
	void Update() {
		// need network connection
		// need data connection to get user ID
		// if we have one, check to see if it matches up remotely
		// if not, then attempt to register with the server and update it locally

		if (mode == SetupMode.start) {
			// With no connection at all, the prompt appears and no request is made.
			if (Device.hasNetworkConnection()) {
				if (PlayerPrefs.HasKey("userId")) {
					Debug.Log ("setting mode to startGettingAccountData");
					mode = SetupMode.startGettingAccountData;
				}
				else {
					Debug.Log ("setting mode to startRegistering");
					mode = SetupMode.startRegistering;
				}
			}
			else {
				Debug.Log("setting mode to promptNoConnection");
				mode = SetupMode.promptNoConnection;
			}
		}

		if (mode == SetupMode.startGettingAccountData) {
			StartCoroutine(getAccountData());
			Debug.Log ("setting mode to waitingForAccountData");
			mode = SetupMode.waitingForAccountData;
		}
		
		// When the server does not accept the stored account, a new one is registered.
		if (mode == SetupMode.doneGettingAccountData) {
			if (accountLoaded) {
				Debug.Log ("setting mode to startSyncBankrol");
				mode = SetupMode.startSyncBankroll;
			}
			else {
				Debug.Log ("setting mode to startRegistering");
				mode = SetupMode.startRegistering;
			}
		}
		
		if (mode == SetupMode.startRegistering) {
			StartCoroutine(register());
			Debug.Log ("setting mode to waitingForRegistering");
			mode = SetupMode.waitingForRegistering;
		}
		
		if (mode == SetupMode.startSyncBankroll) {
			StartCoroutine(syncBankroll());
			Debug.Log ("setting mode to waitingForSyncBankroll");
			mode = SetupMode.waitingSyncBankroll;
		}
		
		if (mode == SetupMode.doneSyncBankroll) {
			// When the auto-run flag is consumed, a nonzero tournament id opens the game scene in
			// tournament mode with that id, and zero opens it normally.
			if (Device.consumeAutoRunFlag()) {
				int tournamentId = Device.consumeAutoTournamentId();

				if(tournamentId != 0) {
					LevelLoader.Load(GameData.gameSceneName, "inTournament", true, "tournamentId", tournamentId);
				}
				else {
					Application.LoadLevel(GameData.gameSceneName);
				}
			}
			else {
				Application.LoadLevel("Carousel");
			}
		}
	}
	
	/// <summary>
	/// Sends a fresh 16-character random secret with the device id and type. The reply carries the
	/// user id, the username and the secret to keep. Both PlayerPrefs and PersistentData get these
	/// values, and mode then moves to startGettingAccountData to load the new account.
	/// </summary>
	IEnumerator register() {
		Debug.Log ("registering");

		string secret = Util.buildRandomString(16);
		
		string url = GameData.server + "/register.php?secret=" + WWW.EscapeURL(secret);
		url += "&uid=" + WWW.EscapeURL(Device.getDeviceId());
		url += "&type=" + WWW.EscapeURL(Device.getDeviceType());
		
		// Logs only the base address, so the query that holds the secret stays out of the log.
		Debug.Log ("requesting URL: " + GameData.server + "/register.php");
		WWW www = new WWW(url);

		yield return www;

		print ("WWW returned " + www.text.Length + " characters");
		
		// expect a one time use secret that we hold onto and allows us to register our account on the server
		
		JSONObject j = new JSONObject(www.text);	
		UInt64 playerId = (UInt64) j.getULong("userId");
		string username = j.getString("username");
		string newSecret = j.getString("secret");

		if (playerId == 0) {
			// no account in the answer (the request failed): store nothing and go on as with no connection
			Debug.Log ("setting mode to promptNoConnection");
			mode = SetupMode.promptNoConnection;
			yield break;
		}
		
		PlayerPrefs.SetString("userId", playerId.ToString());
		PlayerPrefs.SetString("secret", newSecret);
		PlayerPrefs.SetString("username", username);

		PersistentData.userId = playerId;
		PersistentData.secret = newSecret;
		PersistentData.username = username;

		Debug.Log ("setting mode to startGettingAccountData");
		mode = SetupMode.startGettingAccountData;
	}

	/// <summary>
	/// Asks the server for the stored account and picks the next mode from the success field. A
	/// value of 1 loads the bankroll and sharing flag into PersistentData and sets accountLoaded. A
	/// missing field means no answer and leads to promptNoConnection. Any other value leaves
	/// accountLoaded false, so Update re-registers.
	/// </summary>
	IEnumerator getAccountData() {
		accountLoaded = false;
		
		Debug.Log ("getting account data for "+PlayerPrefs.GetString("userId"));
		WWW www = new WWW(GameData.server + "/account_info.php" + "?secret=" +
		                  WWW.EscapeURL(PlayerPrefs.GetString("secret")) + "&uid=" + 
		                  WWW.EscapeURL(PlayerPrefs.GetString("userId")));

		yield return www;

		print ("WWW returned "+www.text);
		
		JSONObject j = new JSONObject(www.text);
		
		if(j.getInteger("success") == 1) {
			bool facebookEnabled = j.getInteger("facebookEnabled") == 1;
			PlayerPrefs.SetInt("facebookEnabled", j.getInteger("facebookEnabled"));
			PersistentData.facebookEnabled = facebookEnabled;
			
			// The unsigned value is cast to long before it is stored.
			long bankroll = (long) j.getULong("bankroll");
			PersistentData.setBankroll(bankroll);

			// Parse throws if the stored userId is not a number.
			PersistentData.userId = UInt64.Parse(PlayerPrefs.GetString("userId"));
			PersistentData.secret = PlayerPrefs.GetString("secret");
			PersistentData.username = PlayerPrefs.GetString("username");

			PlayerPrefs.SetString("username", PersistentData.username);

			if(!GameData.tjId.Equals(String.Empty)) {
				Debug.Log("getAccountData: Setting userId to "+ PersistentData.userId + "");
				Device.TapjoyConnect();
			}
			else
				Debug.Log("getAccountData: Not setting userId");

			accountLoaded = true;
		}
		else if (j.getObject("success") == null) {
			// no answer (the request failed): keep the account and go on as with no connection
			Debug.Log ("setting mode to promptNoConnection");
			mode = SetupMode.promptNoConnection;
			yield break;
		}
		else {
			accountLoaded = false;
		}
		
		Debug.Log ("setting mode to doneGettingAccountData");
		mode = SetupMode.doneGettingAccountData;
	}

	IEnumerator syncBankroll() {
		Debug.Log ("starting syncBankroll at " + Time.time);
		// Yields on the sync coroutine, so mode changes only after the sync has ended.
		yield return StartCoroutine (PersistentData.trySyncBankroll ());
		Debug.Log ("after syncBankroll at " + Time.time);
		
		Debug.Log ("setting mode to doneSynkBankroll");
		mode = SetupMode.doneSyncBankroll;
	}

	void OnGUI() {
		// Only the no-connection prompt is drawn; every other mode draws nothing here.
		if (mode == SetupMode.promptNoConnection) {
			GUI.matrix = Matrix4x4.TRS (
				Vector3.zero,
				Quaternion.identity,
				new Vector3 (Screen.width / 1024.0f, Screen.height / 768.0f, 1)
				);
	
			GUI.Label(new Rect(30, 40, 960, 400), noConnectionMessage, menuSkin.customStyles[0]);
			
			if (GUI.Button(new Rect(400, 300, 184, 56), String.Empty, menuSkin.customStyles[2])) {
				// This path continues offline and never reads the auto tournament id.
				if (Device.consumeAutoRunFlag()) {
					Application.LoadLevel(GameData.gameSceneName);
				}
				else {
					Application.LoadLevel("Carousel");
				}
			}
		}
	}
}
