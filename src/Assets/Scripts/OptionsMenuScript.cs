/*
 * An options screen drawn with immediate-mode GUI, where the player can change the username, buy
 * the ad-free upgrade, go back to the carousel or open a support page. A new name is kept only on
 * screen until the server replies 'ok', and only then is it written to PersistentData and
 * PlayerPrefs. While the purchase script is active, it draws in place of the menu.
 */
using UnityEngine;
using System.Collections;
using System;

public class OptionsMenuScript : MonoBehaviour 
{
  public GUISkin menuSkin;
  public GUISkin optionsSkin;
  public Texture2D background;
  public AudioClip buttonClick;
  public PurchaseScript purchaseScript;
  public GUISkin purchaseSkin;

  /// <summary>
  /// Last name the server confirmed; the save button shows only while the text field differs from
  /// it.
  /// </summary>
  private string origUsername = string.Empty;
  private string username = string.Empty;
  private string secret = string.Empty;
	
  void Start()
  {
    if (PersistentData.username != null) {
      username = string.Copy(PersistentData.username);
      origUsername = string.Copy(PersistentData.username);
    }

    if (PersistentData.secret != null) {
      secret = string.Copy(PersistentData.secret);
    }
    
    // A fresh PurchaseScript per screen, released again in OnDestroy.
    purchaseScript = new PurchaseScript();
    purchaseScript.Init(this, purchaseSkin, background, buttonClick);
  }

  void OnDestroy()
  {
    purchaseScript.Deinit();
  }

  void Update()
  {
  }
	
  void OnGUI()
  {
    if (purchaseScript.Active()) {
      purchaseScript.OnGUI();
      return;
    }

    GUI.skin = menuSkin;
    GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1024f, Screen.height / 768f, 1));

    GUI.DrawTexture(new Rect(0, 0, 1024, 768), background);

    GUI.Label(new Rect(50, 40, 400, 60), "Username");
    GUI.Label(new Rect(50, 100, 550, 90), "Set your user name. This is the name that appears in the tournament list.", menuSkin.customStyles[0]);
    // The text field limits input to 32 characters.
    username = GUI.TextField(new Rect(60, 220, 400, 60), username, 32);
    // Short-circuit evaluation means the save button is not even drawn while the name is
    // unchanged.
    if ((username.Equals(origUsername) == false) && (GUI.Button(new Rect(60, 290, 400, 60), string.Empty, optionsSkin.customStyles[0]))) {
      AudioSource.PlayClipAtPoint(buttonClick, transform.camera.transform.position);
      StartCoroutine(updateName(username));
    }

    if (GUI.Button(new Rect(30, 680, 256, 64), string.Empty, menuSkin.customStyles[1]))
    {
      AudioSource.PlayClipAtPoint(buttonClick, transform.camera.transform.position);
      Application.LoadLevel("Carousel");
    }

    // The upgrade offer disappears once the 'owned' key equals 1.
    if (!PlayerPrefs.HasKey("owned") || PlayerPrefs.GetInt("owned") != 1) {
      GUI.Box(new Rect(50, 360, 924, 200), string.Empty);
      GUI.Label(new Rect(150, 385, 950, 90), "Play " + GameData.gameName + " without interruption.");
      if (GUI.Button(new Rect(282, 465, 460, 60), string.Empty, optionsSkin.customStyles[2])) {
        AudioSource.PlayClipAtPoint(buttonClick, transform.camera.transform.position);
        purchaseScript.ShowImmediate();
      }
    }

    GUI.Label(new Rect(580, 615, 500, 40), "Have a question?", menuSkin.customStyles[0]);

    if (GUI.Button(new Rect(580, 670, 400, 60), string.Empty, optionsSkin.customStyles[1])) 
    { 
      AudioSource.PlayClipAtPoint(buttonClick, transform.camera.transform.position);
      Application.OpenURL("http://www.slotstudio.example/support/contact-us/"); 
    }
  }

  /// <summary>
  /// If the status is not 'ok', nothing is stored and origUsername still differs, so the save
  /// button stays visible for a retry.
  /// </summary>
  public IEnumerator updateName(string newName)
  {
    string url = GameData.server + "/set_username.php";
    url += "?uid=" + WWW.EscapeURL(PersistentData.userId.ToString());
    url += "&secret=" + WWW.EscapeURL(PersistentData.secret);
    url += "&username=" + WWW.EscapeURL(newName);

    WWW www = new WWW(url);
    yield return www;

    if (new JSONObject(www.text).getString("status").Equals("ok")) {
      PersistentData.username = newName;
      PlayerPrefs.SetString("username", newName);
      origUsername = string.Copy(newName);
    }
  }

  /// <summary>
  /// These match the game controller's purchase handlers, so buying from this screen also updates
  /// and syncs stars.
  /// </summary>
  private void PurchaseSuceeded(string data)
  {
    JSONObject jo = new JSONObject(data);
    int quantity = jo.getInteger("pod");
    Debug.Log("JSON: " + data);
    Debug.Log("Quantity: " + quantity);
    purchaseScript.PurchaseSuceeded(quantity);
    StartCoroutine(PersistentData.trySyncStars());
  }

  private void PurchaseFailed(string data)
  {
    purchaseScript.PurchaseFailed();
  }

  private void AddTapjoyPoints(string data)
  {
    PersistentData.addStars(Convert.ToInt32(data));
    purchaseScript.state = PurchaseScript.States.RemoveAdsMessage;
  }

  private void TapjoyError(string data)
  {
    purchaseScript.state = PurchaseScript.States.AdSupportedMessage;
  }
}
