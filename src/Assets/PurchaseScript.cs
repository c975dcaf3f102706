/*
 * Drives an ad-removal and star-purchase menu drawn with Unity's immediate-mode GUI for a host
 * MonoBehaviour. The host must call Init before use, forward its OnGUI calls, and call Deinit to
 * save the player's "don't show again" choice. The state field selects which screen OnGUI draws.
 * Show, ShowImmediate, Hide and the purchase callbacks set it from outside, and button presses
 * inside OnGUI move between screens. Stars and bankroll live in PersistentData, and network syncs
 * run as coroutines on the host, so this class never waits for them.
 */
using UnityEngine;
using System;

public class PurchaseScript {

	/// <summary>
	/// Star cost of removing ads from one game; onBankrollUpdated also divides the stored bankroll
	/// by it to get dollars.
	/// </summary>
	public const int POINTS_PER_GAME = 100;

	public enum States {
		/// <summary>
		/// Off means no screen is shown, and Active reports true for every other value;
		/// PurchasingFromStore only shows a progress label here and is set from outside.
		/// </summary>
		Off, AdSupportedMessage, RemoveAdsMessage, PurchasingFromStore, ConvertToStars
	}

	/// <summary>
	/// Host whose StartCoroutine runs every sync and conversion coroutine, so Init must set it
	/// before any screen is used.
	/// </summary>
	public MonoBehaviour parent;
	public GUISkin purchaseSkin;
	public Texture2D background;
	public AudioClip buttonClick;
	public States state;

	// Has someone chosen not to be asked whether they want to place ads in the future?
	public static bool doNotShowAgain = false;

	/// <summary>
	/// Switches the remove-ads screen between the star summary and the confirm dialog; the cancel
	/// and back buttons clear it.
	/// </summary>
	private bool showRemoveAdsConfirmation;

	/// <summary>
	/// Whole dollars of the bankroll, used for the $3000 check, while bankrollString holds the same
	/// amount as currency text; only onBankrollUpdated refreshes either.
	/// </summary>
	private long bankroll;
	private string bankrollString = String.Empty;

	public void Init(MonoBehaviour newParent, GUISkin newPurchaseSkin,
	                 Texture2D newBackground, AudioClip newButtonClick)
	{
		parent = newParent;
		purchaseSkin = newPurchaseSkin;
		background = newBackground;
		buttonClick = newButtonClick;

		// Any stored value other than 1 leaves the static flag as it already was.
		if (PlayerPrefs.GetInt("DoNotShowAdNag", 0) == 1) {
			doNotShowAgain = true;
		}
	}

	public void Deinit()
	{
		if (doNotShowAgain) {
			PlayerPrefs.SetInt("DoNotShowAdNag", 1);
		} else {
			PlayerPrefs.SetInt("DoNotShowAdNag", 0);
		}
	}

	public void OnGUI() {
		GUI.skin = purchaseSkin;
		// Lays out in a fixed 1024x768 space and scales it to the screen: on a 2048x1536 screen
		// every rectangle is drawn twice as large.
		GUI.matrix = Matrix4x4.TRS (
			Vector3.zero,
			Quaternion.identity,
			new Vector3 (Screen.width / 1024.0f, Screen.height / 768.0f, 1)
			);
		
		GUI.DrawTexture (new Rect (0, 0, 1024, 768), background);

		// OnGUI can run several times per frame, so a state set by a button takes effect on the
		// next pass.
		switch (state) {
		case States.PurchasingFromStore:
			GUI.Label(new Rect(150, 130, 724, 200), "Making purchase...");
			break;
		case States.AdSupportedMessage:
			GUI.Label(new Rect(150, 130, 724, 200), "This game is ad-supported. Ads will be shown every 50 spins.");

			if (GUI.Button(new Rect(282, 250, 460, 60), String.Empty, purchaseSkin.customStyles[0])) {
				AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position);
				state = States.RemoveAdsMessage;
			}

			// Writes the static flag directly, so Show skips this screen for every instance, but
			// the choice is stored only when Deinit runs.
			PurchaseScript.doNotShowAgain = GUI.Toggle(new Rect(340, 490, 60, 60), PurchaseScript.doNotShowAgain, String.Empty, purchaseSkin.toggle);
			GUI.Label(new Rect(350, 510, 400, 40), "Don't show this again");

			if (GUI.Button(new Rect(282, 590, 460, 60), String.Empty, purchaseSkin.customStyles[1])) {
				AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position);
				state = States.Off;
			}

			break;
		case States.RemoveAdsMessage:
			GUI.Label(new Rect(150, 50, 724, 400), "Remove Ads", purchaseSkin.customStyles[6]);

			if (showRemoveAdsConfirmation) {
				GUI.Box(new Rect(100, 150, 824, 420), String.Empty);

				GUI.Label(new Rect(180, 200, 600, 100), "Use 100 Stars to remove ads", purchaseSkin.customStyles[6]);
				GUI.Label(new Rect(180, 280, 600, 100), "from " + GameData.gameName + "?", purchaseSkin.customStyles[6]);

				if (GUI.Button(new Rect(220, 480, 184, 60), String.Empty, purchaseSkin.customStyles[9])) {
					AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position);
					// Without a connection the press does nothing and the dialog stays open. With
					// one, stars are taken locally, the sync coroutine is started without waiting,
					// the owned key is set and the menu closes.
					if (Device.hasNetworkConnection()) {
						PersistentData.subtractStars (POINTS_PER_GAME);
						parent.StartCoroutine(PersistentData.trySyncStars());
						
						PlayerPrefs.SetInt ("owned", 1);

						state = States.Off;
					}
				}

				if (GUI.Button(new Rect(500, 480, 314, 60), String.Empty, purchaseSkin.customStyles[10])) {
					AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position);
					showRemoveAdsConfirmation = false;
				}
			}
			else {
				GUI.Label(new Rect(0, 150, 1024, 400), "You have " + PersistentData.getStars () +
					" stars, you need " + POINTS_PER_GAME + " stars to remove ads from a game.");

				// Disabling the GUI here greys out only the next button, for example with 60 stars
				// against the 100 needed; it is re-enabled right after so the other buttons stay
				// usable.
				if (PersistentData.getStars () < POINTS_PER_GAME) {
					GUI.enabled = false;
				}

				if (GUI.Button(new Rect(282, 210, 500, 60), String.Empty, purchaseSkin.customStyles[0])) {
					AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position);
					showRemoveAdsConfirmation = true;
				}

				GUI.enabled = true;

				GUI.Label(new Rect(50, 320, 924, 400), "Get More Stars (stars are shared across slot machines)");

				int buyStarsHeight = 435;
				int downloadOffersHeight = 540;

				if (GUI.Button(new Rect(282, buyStarsHeight, 460, 60), String.Empty, purchaseSkin.customStyles[7])) {
					AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position);

					showConvertMenu ();
				}

				// The offers button appears only once registration has stored a user id.
				if(PlayerPrefs.HasKey("userId")) {
		 			if (GUI.Button(new Rect(282, downloadOffersHeight, 460, 60), String.Empty, purchaseSkin.customStyles[2])) {
						AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position);

						Device.ShowTapjoyOffers();
					}
				}
			}

			if (GUI.Button(new Rect(30, 680, 256, 64), String.Empty, purchaseSkin.customStyles[5])) {
				AudioSource.PlayClipAtPoint (buttonClick, Camera.main.transform.position);
				
				showRemoveAdsConfirmation = false;
				state = States.Off;
			}

			break;
		case States.ConvertToStars:
			GUI.Label(new Rect(150, 50, 724, 400), "Convert Winnings to Stars", purchaseSkin.customStyles[6]);

			GUI.Box(new Rect(200, 170, 624, 160), String.Empty);

			GUI.Label(new Rect(0, 200, 1024, 400), "You have " + this.bankrollString);

			GUI.Label(new Rect(0, 250, 1024, 400), "and " + PersistentData.getStars() + " Stars");

			// Compares whole dollars: a stored bankroll of 299999 gives 2999, which disables the
			// convert button below.
			if (this.bankroll < 3000) {
				GUI.Label(new Rect(150, 400, 724, 400), "You can buy stars with your winnings when your bankroll is at least $3000.");
				GUI.enabled = false;
			}
			else {
				GUI.Label(new Rect(150, 400, 724, 400), "Convert in-game winnings to stars. Click below to buy stars using the money you won playing slots.");
			}

			if (GUI.Button(new Rect(282, 510, 460, 60), String.Empty, purchaseSkin.customStyles[8])) {
				AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position);

				// onBankrollUpdated is passed as the callback so the conversion coroutine can
				// refresh the figures shown here.
				parent.StartCoroutine(PersistentData.tryConvertStars(onBankrollUpdated));
			}

			GUI.enabled = true;

			if (GUI.Button(new Rect(30, 680, 256, 64), String.Empty, purchaseSkin.customStyles[5])) {
				AudioSource.PlayClipAtPoint (buttonClick, Camera.main.transform.position);
				
				state = States.RemoveAdsMessage;
			}

			break;
		}
	}

	public void onBankrollUpdated() {
		// Divides by 100 to get dollars: 350050 gives 3500.50, which is kept as 3500 because the
		// cast truncates, and is shown in the current culture's currency format, such as
		// $3,500.50.
		decimal money = PersistentData.getBankroll () / (decimal) POINTS_PER_GAME;

		this.bankroll = (long) money;
		this.bankrollString = string.Format("{0:c}", money);
	}

	private void showConvertMenu() {
		// The sync is started but not awaited, so the next call shows the locally held bankroll,
		// and the screen keeps that value until onBankrollUpdated runs again.
		parent.StartCoroutine (PersistentData.trySyncBankroll ());

		onBankrollUpdated ();

		state = States.ConvertToStars;
	}

	// Shows the ad-prompt screen, which asks the user if they want to view an ad or disable ads
	public void Show()
	{
		// Refreshes stars in the background before showing the prompt, and does nothing when the
		// player has opted out.
		if (!PurchaseScript.doNotShowAgain) {
			parent.StartCoroutine (PersistentData.trySyncStars ());
			state = States.AdSupportedMessage;
		}
	}

	// Shows the remove-ads screen right away, regardless of the "don't show again" choice.
	public void ShowImmediate() {
		parent.StartCoroutine (PersistentData.trySyncStars ());
		state = States.RemoveAdsMessage;
	}

	public void Hide()
	{
		state = States.Off;
	}

	public void PurchaseSuceeded(int amount)
	{
		// Adds the bought stars locally and closes the menu; nothing here syncs them to the
		// server.
		PersistentData.addStars (amount);
		state = States.Off;
	}

	public void PurchaseFailed()
	{
		// Returns to the remove-ads screen so the player can try again or back out.
		state = States.RemoveAdsMessage;
	}

	public bool Active()
	{
		return state != States.Off;
	}

}
