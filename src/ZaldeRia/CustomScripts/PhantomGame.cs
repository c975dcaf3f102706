using UnityEngine;

public class PhantomGame : MonoBehaviour {
	// Tracks if we are paused or not
	protected bool isPaused;
	protected bool hasFocus = true;
	
	public PhantomGame() {
		
	}
	
	/// <summary>
	/// The main update function for the game.  In a game with two states (play and menu) this 
	/// function can be overridden in the subclass to check for input and update the state of 
	/// the game.  This will be called every frame.
	/// </summary>
	public virtual void UpdateGame() {
		
	}
	
	/// <summary>
	/// The function to check for any user input.  This function is called before updateGame()
	/// every frame and exists to provide the behavior expected by a Unity MonoBehavior object.
	/// Many games will not need to override this function as they will check for the user input
	/// in UpdateGame().
	/// </summary>
	public virtual void HandleInput() {
		
	}
	
	public void OnApplicationFocus(bool focus) {
		this.hasFocus = focus;
	}
	
	public void OnApplicationPause(bool pause) {
		this.isPaused = pause;
	}
	
	public virtual SlotTypes GetSlotType() {
		return SlotTypes.PHANTOM_5X3;
	}
	
	public virtual void SetCurrentDenom(SlotMachineDenominations newDenom) {
	}
	
	public virtual void SetDreamworld(bool newDreamworld) {
	}
}
