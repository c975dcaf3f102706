using UnityEngine;

public class SplashScreenLoad : MonoBehaviour {
	public Texture2D splashScreen;

	// Use this for initialization
	void Start () {
		// Load the needed Web-Player Streaming scene in the background.
		AsyncOperation async = Application.LoadLevelAsync(GameData.gameSceneName);
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnGUI() {
		// Display splash screen image
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), splashScreen);
	}
}
