/*
 * Shows a full-screen prompt, laid out in 1024x768 and scaled to the screen, that asks the player
 * to review the game. The first button opens the review page through Device and keeps the prompt
 * up. The second loads the Carousel scene.
 */
using UnityEngine;
using System;

public class ReviewScript : MonoBehaviour {
	public GUISkin reviewSkin;
	public Texture2D background;
	public AudioClip buttonClick;

	void OnGUI() {
		GUI.skin = reviewSkin;
		GUI.matrix = Matrix4x4.TRS (
			Vector3.zero,
			Quaternion.identity,
			new Vector3 (Screen.width / 1024.0f, Screen.height / 768.0f, 1)
			);
		
		GUI.DrawTexture (new Rect (0, 0, 1024, 768), background);
		
		GUI.Label(new Rect(150, 130, 724, 200), "User reviews help us develop outstanding apps.");
		GUI.Label(new Rect(50, 350, 924, 200), "Would you like to review this game?");
		
		if (GUI.Button(new Rect(210, 530, 184, 56), String.Empty, reviewSkin.customStyles[0])) {
			AudioSource.PlayClipAtPoint(buttonClick, camera.transform.position);

			Device.launchAppReview();
		}

		if (GUI.Button(new Rect(500, 530, 314, 56), String.Empty, reviewSkin.customStyles[1])) {
			AudioSource.PlayClipAtPoint(buttonClick, camera.transform.position);
			Application.LoadLevel("Carousel");
		}
	}
}
