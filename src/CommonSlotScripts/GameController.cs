using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the game on its GameObject (myGame) and drives it each frame: input, then one update. When destroyed
/// it lets go of the slot event bus.
/// </summary>
public class GameController : MonoBehaviour {
	
	protected PhantomGame myGame;
	
	// While the application is paused the game is not driven
	protected bool bPaused = false;
	
	public virtual void Awake() {
		myGame = GetComponent<PhantomGame>();
	}
	
	/// <summary>
	/// Finds the game if Awake did not. A subclass may call this and drop what it returns, so the work is done
	/// here and not in an iterator.
	/// </summary>
	public virtual IEnumerator Start() {
		if (myGame == null) {
			myGame = GetComponent<PhantomGame>();
		}
		return null;
	}
	
	public virtual void Update() {
		if (myGame == null || bPaused) {
			return;
		}
		myGame.HandleInput();
		myGame.UpdateGame();
	}
	
	public virtual void OnDestroy() {
		SlotEventDispatcher.DeInit();
	}
	
	public virtual void OnApplicationPause(bool pause) {
		bPaused = pause;
	}
	
	/// <summary>
	/// Runs the routine (a sync with the server) to its end, then loads the level: the coroutines of this object
	/// end with its scene, so a level loaded at once would cut the routine off.
	/// </summary>
	protected IEnumerator LoadLevelAfter(IEnumerator routine, string levelName) {
		yield return StartCoroutine(routine);
		Application.LoadLevel(levelName);
	}
}
