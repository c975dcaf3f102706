/*
 * Shows a scrollable list of tournaments fetched from the server and lets the player open a detail
 * popup for one and join it. loadTournaments fills tournamentListings and records timeLoaded.
 * Every countdown after that subtracts the seconds elapsed since then from each listing's
 * server-supplied timeRemaining. Update turns mouse drags into scroll offsets, while OnGUI draws
 * everything in a fixed 1024x768 layout scaled to the screen. Choosing a row calls viewTournament,
 * which sets guiMode and starts loadTopScores; its results fill the popup's score rows and result
 * strings once the response arrives.
 */
using System;
using UnityEngine;
using System.Collections;

public class TournamentsMenuScript : MonoBehaviour 
{
	/// <summary>
	/// Height in layout pixels of each tournament row; the text labels drawn over each row button
	/// use the same height.
	/// </summary>
	private const int rowHeight = 110;

	public GUISkin customSkin;
	public GUISkin inProgressPopupSkin;
	public GUISkin endedPopupSkin;
	public Texture2D bgImage;
	public Texture2D endedPopup;
	public Texture2D inProgressPopup;
	public Texture2D gray;
	public Texture2D loadingSplash;
	public AudioClip buttonClick;
	
	private GuiMode guiMode;
	private TournamentListing selectedTournament;
	private bool lastMouseDown;
	private bool tournamentsLoaded;
	/// <summary>
	/// Whole seconds of Time.time at the moment the listing response arrived.
	/// </summary>
	private int timeLoaded;
	/// <summary>
	/// Set when a join begins, so the splash covers the screen while the next scene or app loads.
	/// </summary>
	private bool drawLoadingSplash;
	
	private Vector2 tournamentScroll = new Vector2(0,0);
	private Vector3 lastPosition = new Vector3(0,0,0);
	private Vector3 touchStartPosition = new Vector3(0,0,0);
	private Vector2 entriesScroll = new Vector2(0,0);
	
	/// <summary>
	/// topPlayers and topScores are parallel lists that loadTopScores fills together, one entry per
	/// ranked row.
	/// </summary>
	private ArrayList topPlayers = new ArrayList();
	private ArrayList topScores = new ArrayList();
	private ArrayList tournamentListings = new ArrayList();
	
	private string bankString = string.Empty;
	private string yourPlace = string.Empty;
	private string totalEntries = string.Empty;
	private string yourWinnings = string.Empty;
	private string totalWinnings = string.Empty;
	
	private void Start()
	{
		StartCoroutine(loadTournaments());

		// The bankroll is in cents; dividing as a decimal keeps the cents, so 12345 becomes
		// 123.45, which is then formatted as currency for the current culture.
		decimal d = (decimal)PersistentData.getBankroll() / 100;
		bankString = string.Format("{0:c}", d);

		drawLoadingSplash = false;
	}

	/// <summary>
	/// Reset is a Unity editor callback; here it requests the listings again.
	/// </summary>
	private void Reset()
	{
		StartCoroutine(loadTournaments());
	}

	private void Update()
	{
		// Escape leaves for the carousel scene at any time, even while a popup is open.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("carousel");
		}

		if (Input.GetMouseButton(0))
		{
			// Scrolling only happens from the second frame of a press onward. On the first frame
			// the else branch records where the touch started, so OnGUI can tell a tap from a
			// drag.
			if (lastMouseDown)
			{
				if (guiMode == GuiMode.inProgressDetail || guiMode == GuiMode.endedDetail)
				{
					// The bounds are layout coordinates scaled to screen pixels; on a 1536-high
					// screen, 364/(768/1536) is 728. Drags inside the popup's score area scroll
					// entriesScroll, and in normal mode drags inside the list area scroll
					// tournamentScroll.
					if (Input.mousePosition.y > 364.0f/(768.0f/Screen.height))
					{
						if (Input.mousePosition.y < 508.0f/(768.0f/Screen.height))
						{
							if (Input.mousePosition.x < 864.0f/(1024.0f/Screen.width))
							{
								// Screen-pixel movement since the last frame is scaled back to
								// layout pixels, so a 20-pixel drag on a 1536-high screen moves
								// the view by 10. Dragging upward increases the offset.
								entriesScroll.y += (Input.mousePosition.y - lastPosition.y) * (768.0f / Screen.height);
							}
						}
					}
				}
				else if (guiMode == GuiMode.normal)
				{
					if (Input.mousePosition.y > 104.0f/(768.0f/Screen.height))
					{
						if (Input.mousePosition.y < 678.0f/(768.0f/Screen.height))
						{
							if (Input.mousePosition.x < 950.0f/(1024.0f/Screen.width))
							{
								tournamentScroll.y += (Input.mousePosition.y - lastPosition.y) * (768.0f / Screen.height);
							}
						}
					}
				}
			}
			else
			{
				touchStartPosition = Input.mousePosition;
			}

			lastPosition = Input.mousePosition;
		}
			
		lastMouseDown = Input.GetMouseButton(0);
	}

	private void OnGUI()
	{
		GUI.skin = customSkin;
		// Scales the 1024x768 layout to the actual screen, so every Rect below is in layout
		// coordinates.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1024.0f, Screen.height / 768.0f, 1.0f));

		// Seconds since the listing arrived; subtracting this from each server countdown lets the
		// timers run down without fetching again.
		int timeElapsed = (int) Time.time - timeLoaded;
		int count = tournamentListings.Count;

		GUI.DrawTexture(new Rect(0,0,1024,768), bgImage);

		if (tournamentsLoaded)
		{
			GUILayout.BeginArea(new Rect(20,90,984,574));
			tournamentScroll = GUILayout.BeginScrollView(tournamentScroll, false, true);
			for (int i=0; i<count; i++)
			{
				TournamentListing trnmt = (TournamentListing)tournamentListings[i];

				bool canEnter = true;

				// Example: a listing loaded with 4000 seconds left and drawn 500 seconds later has
				// 3500 left.
				int timeRemaining = trnmt.timeRemaining - timeElapsed;

				// less than ten minutes until close..
				if (timeRemaining < 600)
				{
					canEnter = false;
				}

				// not enough money for entry....
				if (PersistentData.getBankroll() < trnmt.entryFee)
				{
					canEnter = false;
				}

				string timeString = "ended";
				if (timeRemaining > 0)
				{
					// Splits the remaining seconds into two-digit fields, so 3725 gives 1 hour, 2
					// minutes and 5 seconds, shown as "01:02:05". At zero or below the row reads
					// "ended".
					int hours = timeRemaining / 3600;
					timeRemaining -= hours * 3600;
					int minutes = timeRemaining / 60;
					timeRemaining -= minutes * 60;
					int seconds = timeRemaining;
					timeString = hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
				}

				// Row style is index 1 normally and 4 when entry is blocked. Index 5 marks a
				// tournament the player already entered and takes precedence over both.
				GUIStyle style = customSkin.customStyles[1];

				if (!canEnter)
				{
					style = customSkin.customStyles[4];
				}

				if (trnmt.entered)
				{
					style = customSkin.customStyles[5];
				}

				// The button is an empty row background; the text columns are drawn on top of it
				// afterwards using its rect.
				if (GUILayout.Button(string.Empty, style, GUILayout.Height(rowHeight)))
				{
					if (guiMode == GuiMode.normal)
					{
						// A press counts as a tap only when the pointer moved less than 1% of the
						// screen height since it began, for example under 7.68 pixels on a
						// 768-high screen. This keeps drag-scrolling from opening a tournament.
						Vector3 delta = touchStartPosition - Input.mousePosition;
						if (delta.magnitude / Screen.height < 0.01f)
						{
							AudioSource.PlayClipAtPoint(buttonClick, camera.transform.position);
							viewTournament(trnmt);
						}
					}
				}

				Rect theRect = GUILayoutUtility.GetLastRect();
				float yPos = theRect.y;

				GUI.Label(new Rect(15,yPos,430,rowHeight), trnmt.game, customSkin.customStyles[0]);
				// The entry fee is in cents and divided as integers, so 250 shows as "$2".
				GUI.Label(new Rect(450,yPos,125,rowHeight), "$" + trnmt.entryFee / 100, customSkin.customStyles[0]);
				GUI.Label(new Rect(580,yPos,92,rowHeight), trnmt.spins.ToString(),customSkin.customStyles[0]);
				GUI.Label(new Rect(678,yPos,92,rowHeight), trnmt.entries.ToString(), customSkin.customStyles[0]);
				GUI.Label(new Rect(774,yPos,130,rowHeight), timeString, customSkin.customStyles[0]);
			}
			GUILayout.EndScrollView();
			GUILayout.EndArea();
		}
		else
		{
			GUI.Label(new Rect(300,300,300,100), "Loading...", customSkin.customStyles[2]);
		}
		
		GUI.Label(new Rect(530,680,470,80), bankString, customSkin.customStyles[2]);

		// The back button plays its click in every mode but only leaves the scene while no popup
		// is open.
		if (GUI.Button(new Rect(18,690,204,58), string.Empty, customSkin.customStyles[3]))
		{
			AudioSource.PlayClipAtPoint(buttonClick, camera.transform.position);
			if (guiMode == GuiMode.normal)
			{
				Application.LoadLevel("Carousel");
			}
		}

		if (guiMode != GuiMode.normal)
		{
			// A gray full-screen texture sits under the popup window. Row clicks underneath do
			// nothing, because they check for normal mode.
			GUI.DrawTexture(new Rect(0,0,1024,768), gray);
	
			if (guiMode == GuiMode.inProgressDetail)
			{
				GUI.skin = inProgressPopupSkin;
				GUI.Window(0, new Rect(80, 90, 864, 536), renderInProgressPopup, string.Empty);
			}
			else if (guiMode == GuiMode.endedDetail)
			{
				GUI.skin = endedPopupSkin;
				GUI.Window(0, new Rect(80, 90, 864, 536), renderEndedPopup, string.Empty);
			}
		}

		// Drawn last, so the splash sits above the list and any popup.
		if (drawLoadingSplash)
		{
			GUI.DrawTexture(new Rect(186,230,652,296), loadingSplash);
		}
	}

	private void renderInProgressPopup(int windowId)
	{
		int timeElapsed = (int) Time.time - timeLoaded;

		GUI.Label(new Rect(178,90,506,80), selectedTournament.game);	
		GUI.Label(new Rect(150,320,100,50), selectedTournament.spins.ToString());
		GUI.Label(new Rect(394,320,100,50), selectedTournament.entries.ToString());
		GUI.Label(new Rect(615,320,190,50), "$" + selectedTournament.entryFee/100);

		// GUI.enabled is cleared for the join button alone when the player cannot afford the entry
		// or fewer than 600 seconds remain, matching the row greying rules. It is set back to true
		// before the close button, so closing always works.
		if (selectedTournament.entryFee > PersistentData.getBankroll())
		{
			GUI.enabled = false;
		}

		if (selectedTournament.timeRemaining - timeElapsed < 600)
		{
			GUI.enabled = false;
		}

		if (GUI.Button(new Rect(170,420,184,56),string.Empty, inProgressPopupSkin.customStyles[0]))
		{
			AudioSource.PlayClipAtPoint(buttonClick, camera.transform.position);
			joinTournament(selectedTournament);
		}	

		GUI.enabled = true;	

		if (GUI.Button(new Rect(410,420,314,56),string.Empty, inProgressPopupSkin.customStyles[1]))
		{
			AudioSource.PlayClipAtPoint(buttonClick, camera.transform.position);
			guiMode = GuiMode.normal;
		}
		
		GUILayout.BeginArea(new Rect(64,173,734,137));
		entriesScroll = GUILayout.BeginScrollView(entriesScroll);

		// Rows come from the two parallel lists, numbered from 1. They stay empty until
		// loadTopScores has parsed its response.
		for (int i=0; i<topScores.Count; i++)
		{
			GUILayout.BeginHorizontal();
			GUILayout.Label((Util.getOrdinal(i+1) + "  " + topPlayers[i]));
			GUILayout.FlexibleSpace();
			GUILayout.Label((topScores[i] as string));
			GUILayout.EndHorizontal();
		}
		GUILayout.EndScrollView();
		GUILayout.EndArea();
	}

	private void renderEndedPopup(int windowId)
	{
		int timeElapsed = (int) Time.time - timeLoaded;

		GUI.Label(new Rect(178,90,506,80), selectedTournament.game);	
		GUI.Label(new Rect(284,320,100,50), selectedTournament.entries.ToString());

		// Place and winnings appear only once the countdown has passed zero. viewTournament also
		// sends entered tournaments that are still running here, and for those only the name,
		// entry count and scores show.
		if (selectedTournament.timeRemaining - timeElapsed < 0)
		{
			GUI.Label(new Rect(284,370,100,50), yourPlace);
			GUI.Label(new Rect(615,320,190,50), totalWinnings);
			GUI.Label(new Rect(615,370,190,50), yourWinnings);
		}

		if (GUI.Button(new Rect(340,430,184,56),string.Empty, endedPopupSkin.customStyles[0]))
		{
			AudioSource.PlayClipAtPoint(buttonClick, camera.transform.position);
			guiMode = GuiMode.normal;
		}

		GUILayout.BeginArea(new Rect(64,173,734,137));
		entriesScroll = GUILayout.BeginScrollView(entriesScroll);

		for (int i=0; i<topScores.Count; i++)
		{
			GUILayout.BeginHorizontal();
			GUILayout.Label(Util.getOrdinal(i+1) + "  " + topPlayers[i]);
			GUILayout.FlexibleSpace();
			GUILayout.Label(topScores[i] as string);
			GUILayout.EndHorizontal();
		}
		GUILayout.EndScrollView();
		GUILayout.EndArea();
	}

	private void viewTournament(TournamentListing tl)
	{
		int timeElapsed = (int) Time.time - timeLoaded;

		selectedTournament = tl;

		// StartCoroutine runs loadTopScores up to its first yield right away, so its request is
		// already out when the lists are cleared below. Rows are only added after the response
		// arrives, so the clear cannot remove them.
		StartCoroutine(loadTopScores(tl.tournamentId));

		this.entriesScroll = new Vector2(0f,0f);
		topPlayers.Clear();
		topScores.Clear();

		// Ended tournaments, and ones the player already entered, open the results popup; all
		// others open the join popup.
		if (tl.timeRemaining - timeElapsed <= 0 || tl.entered)
		{
			guiMode = GuiMode.endedDetail;
		}
		else
		{
			guiMode = GuiMode.inProgressDetail;
		}
	}

	private void joinTournament(TournamentListing tl)
	{
		// guiMode goes back to normal so the popup closes and only the splash shows while loading
		// starts.
		drawLoadingSplash = true;
		guiMode = GuiMode.normal;
		
		// When the listing's code equals this game's code, the tournament scene loads in this app
		// with alternating key/value arguments. Otherwise the whole listing, which carries
		// androidPackage and iosId, goes to Device.launchGameOrStore.
		if (tl.code.Equals(GameData.gameCode))
		{
			Debug.Log("loading local Scene in tournament mode: " + GameData.gameSceneName + ", " + tl.tournamentId);
			LevelLoader.Load(GameData.gameSceneName, new object[] { "inTournament", true, "tournamentId", (int)tl.tournamentId});
		}
		else
		{
			Debug.Log("launching remote Scene in tournament mode from: " + GameData.gameSceneName + ", " + tl.tournamentId);
			Device.launchGameOrStore(tl);
		}
	}

	private IEnumerator loadTournaments()
	{
		print("loading listings");

		string url = GameData.server + "/tournament_list.php?uid=" + PersistentData.userId;
		WWW www = new WWW(url);
		yield return www;

		// The countdown baseline is taken when the response arrives, since each timeRemaining is
		// in seconds as of the server reply.
		timeLoaded = (int)Time.time;

		print("got: " + www.text);

		JSONObject jo = new JSONObject(www.text);
		ArrayList jsonListings = jo.list;
		
		for (int i=0; i<jsonListings.Count; i++)
		{	
			JSONObject jsonListing = jsonListings[i] as JSONObject;
			
			TournamentListing listing = new TournamentListing();
			listing.tournamentId = jsonListing.getULong("tournamentId");
			listing.game = jsonListing.getString("game");
			listing.code = jsonListing.getString("code");
			listing.androidPackage = jsonListing.getString("androidPackage");
			listing.iosId = jsonListing.getString("iosId");
			listing.spins = jsonListing.getInteger("spins");
			listing.entries = jsonListing.getInteger("entries");
			listing.entryFee = jsonListing.getInteger("entryFee");
			listing.timeRemaining = jsonListing.getInteger("timeRemaining");
			// The server sends entered as an integer, and only 1 counts as entered.
			listing.entered = jsonListing.getInteger("entered") == 1;

			tournamentListings.Add(listing);
			
		}	
		// Only from this point does OnGUI switch from "Loading..." to the list.
		tournamentsLoaded = true;
	}

	private IEnumerator loadTopScores(ulong tournamentId)
	{
		print("loading top scores");
		
		// The result strings are blanked at once so the popup does not show the previous
		// tournament's values while waiting.
		yourPlace = string.Empty;
		yourWinnings = string.Empty;
		totalEntries = string.Empty;
		totalWinnings = string.Empty;
		
		string url = GameData.server + "/tournament_scores.php?uid=" + PersistentData.userId;
		url = url + "&tid=" + tournamentId;
		
		WWW www = new WWW(url);
		yield return www;
		
		print("got: " + www.text);
		
		JSONObject jo = new JSONObject(www.text);
		ArrayList jsonList = jo.getObject("topScores").list;
		
		Debug.Log("count: " + jsonList.Count);
		
		Debug.Log(jsonList[0]);
		// A single row with an empty name means there are no scores yet, and no rows are added in
		// that case.
		if (jsonList.Count == 1 && ((JSONObject)jsonList[0]).getString("name").Equals(string.Empty))
		{
				
		}
		else 
		{   
			for (int i=0; i<jsonList.Count; i++)
			{	
				JSONObject jsonScore = jsonList[i] as JSONObject;	
				topPlayers.Add(jsonScore.getString("name"));
				topScores.Add(jsonScore.getInteger("score").ToString());
			}
		}
		
		// The server's place is offset by one before ordinal formatting, matching the 1-based
		// numbering of the score rows.
		yourPlace = Util.getOrdinal(jo.getInteger("place") + 1);
		totalEntries = jo.getInteger("entries").ToString();	

		// The prize is in cents. With a culture that prints two decimals, dropping the last three
		// characters removes the cents, so 1250 becomes "$12.50" and then "$12".
		yourWinnings = string.Format("{0:c}", (decimal)jo.getInteger("prize") / 100);
		yourWinnings = yourWinnings.Substring(0, yourWinnings.Length - 3);

		int rawTotalWinnings = jo.getInteger("totalPrize");

		// Pools under 500000 cents are shown in whole currency units. Larger pools are shown in
		// truncated thousands, so 750000 gives "$7K".
		if (rawTotalWinnings < 500000)
		{
			totalWinnings = string.Format("{0:c}", (decimal)rawTotalWinnings / 100);
			totalWinnings = totalWinnings.Substring(0, totalWinnings.Length - 3);
		}
		else
		{
			totalWinnings = "$" + (int)(rawTotalWinnings/100000.0f) + "K";
		}	
	}

}
