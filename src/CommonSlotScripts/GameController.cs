using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the game on its GameObject (myGame) and drives it each frame: input, then one update. When destroyed
/// it lets go of the slot event bus.
/// </summary>
public class GameController : MonoBehaviour {
	
	protected PhantomGame myGame;
	
	public virtual void Awake() {
	}
	
	/// <summary>
	/// Finds the game. A subclass may call this and drop what it returns, so the work is done here and not in an
	/// iterator.
	/// </summary>
	public virtual IEnumerator Start() {
		myGame = GetComponent<PhantomGame>();
		return null;
	}
	
	public virtual void Update() {
		if (myGame == null) {
			return;
		}
		myGame.HandleInput();
		myGame.UpdateGame();
	}
	
	public virtual void OnDestroy() {
		SlotEventDispatcher.DeInit();
	}
	
	public virtual void OnApplicationPause(bool pause) {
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
