/*
 * Runs the normal game controller in a test setup. It turns on the reel cheat, answers
 * insert-money prompts itself, and keeps special save data in PlayerPrefs for each loaded level.
 * The three listeners added in Awake are removed in OnDestroy before the base teardown.
 */
using UnityEngine;
using System.Collections;
using System;

public class TestingGameController : GameController {
	
	public override void Awake() {
		base.Awake();
		
		FiveReelSlotGame.enableCheat = true;
		
		// The veto callback lets this controller vote on SHOW_INSERT_MONEY, returning DENY after
		// broadcasting a fixed insert.
		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_INSERT_MONEY, HandleShowInsertMoney, this.VetoShowInsertMoney);
		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SAVE_SPECIAL_DATA, HandleSaveSpecialData);
		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_LOADING, HandleFinishedLoading);
	}
	
	public override IEnumerator	Start() {
		return base.Start();
	}
	
	public override void OnDestroy() {
		SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_INSERT_MONEY, HandleShowInsertMoney);
		SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SAVE_SPECIAL_DATA, HandleSaveSpecialData);
		SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_LOADING, HandleFinishedLoading);
		
		base.OnDestroy();
	}
	
	public void HandleShowInsertMoney(SlotEvent e) {
		SlotEventDispatcher.Broadcast(new SlotEventInsertMoney(5000, 0, true));
	}
	
	public VetoVote VetoShowInsertMoney(SlotEvent e) {
		SlotEventDispatcher.Broadcast(new SlotEventInsertMoney(5000, 0, true));
		
		return VetoVote.DENY;
	}
	
	public void HandleSaveSpecialData(SlotEvent e) {
		SlotEventSaveSpecialData slotEvent = (SlotEventSaveSpecialData)e;
		// PlayerPrefs holds strings, so the bytes are stored as Base64, and the key includes the
		// level name so each level keeps its own save.
		PlayerPrefs.SetString(Application.loadedLevelName + "TestSave", Convert.ToBase64String(slotEvent.byteArray));
	}
	
	public void HandleFinishedLoading(SlotEvent e) {		
		// Reads back the same per-level key that HandleSaveSpecialData writes.
		SlotEventDispatcher.Broadcast(new SlotEventLoadSpecialData(Convert.FromBase64String(
			PlayerPrefs.GetString(Application.loadedLevelName + "TestSave"))));
	}
	
	public void OnApplicationQuit() {
		SlotEventDispatcher.Broadcast(new SlotEventDoCashout());
	}
}
