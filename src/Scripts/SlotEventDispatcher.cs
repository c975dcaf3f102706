/*
 * Routes slot events through a lazily created singleton that keeps one multicast handler and one
 * multicast vetoer per event type, indexed by the type's integer value. Broadcast calls every
 * handler for the event's type, while VetoableBroadcast first polls that type's vetoers and calls
 * the handlers only when the vote allows. DeInit drops the instance, so the next call builds a
 * fresh, empty one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SlotEventDispatcher
{
	public delegate void EventHandler(SlotEvent e);

	public delegate VetoVote EventVetoer(SlotEvent e);

	protected bool bInitted;

	protected static SlotEventDispatcher m_Instance;

	/// <summary>
	/// One slot per event type, null until a handler is added and null again once its last handler
	/// is removed.
	/// </summary>
	protected PhantomArrayList<SlotEventDispatcher.EventHandler> m_EventHandlers = new PhantomArrayList<SlotEventDispatcher.EventHandler>();

	protected PhantomArrayList<SlotEventDispatcher.EventVetoer> m_EventVetoers = new PhantomArrayList<SlotEventDispatcher.EventVetoer>();

	public SlotEventDispatcher()
	{
	}

	/// <summary>
	/// Creates and initializes the instance on first use, so the static methods index lists that
	/// are already padded.
	/// </summary>
	public static SlotEventDispatcher GetInstance()
	{
		if (SlotEventDispatcher.m_Instance == null)
		{
			SlotEventDispatcher.m_Instance = new SlotEventDispatcher();
			SlotEventDispatcher.m_Instance.Init();
		}
		return SlotEventDispatcher.m_Instance;
	}

	/// <summary>
	/// If no instance exists, GetInstance builds one first, only for it to be cleared and dropped.
	/// </summary>
	public static void DeInit()
	{
		SlotEventDispatcher.GetInstance().m_EventHandlers.Clear();
		SlotEventDispatcher.GetInstance().m_EventVetoers.Clear();
		SlotEventDispatcher.GetInstance().bInitted = false;
		SlotEventDispatcher.m_Instance = null;
	}

	public void Init()
	{
		this.m_EventHandlers.Clear();
		// Pads each list with nulls to 38 entries, indices 0 through 37, so an event type's value
		// indexes it directly; the Clear before padding means calling Init again drops every
		// listener.
		while (this.m_EventHandlers.Size() <= 37)
		{
			this.m_EventHandlers.PushBack(null);
		}
		this.m_EventVetoers.Clear();
		while (this.m_EventVetoers.Size() <= 37)
		{
			this.m_EventVetoers.PushBack(null);
		}
		this.bInitted = true;
	}

	public static void AddSlotEventListener(SlotEventTypes myType, SlotEventDispatcher.EventHandler handler)
	{
		PhantomArrayList<SlotEventDispatcher.EventHandler> handlers = SlotEventDispatcher.GetInstance().m_EventHandlers;
		int index = (int)myType;
		// Delegate.Combine appends to the slot's chain, or just stores the handler when the slot
		// is empty; adding the same handler twice makes it run twice per broadcast.
		handlers[index] = (SlotEventDispatcher.EventHandler)Delegate.Combine(handlers[index], handler);
	}

	public static void RemoveSlotEventListener(SlotEventTypes myType, SlotEventDispatcher.EventHandler handler)
	{
		PhantomArrayList<SlotEventDispatcher.EventHandler> handlers = SlotEventDispatcher.GetInstance().m_EventHandlers;
		int index = (int)myType;
		// Delegate.Remove takes out only the last matching entry, so a handler added twice stays
		// registered once; removing one that is not present leaves the slot unchanged.
		handlers[index] = (SlotEventDispatcher.EventHandler)Delegate.Remove(handlers[index], handler);
	}

	public static void AddSlotEventListener(SlotEventTypes myType, SlotEventDispatcher.EventHandler handler, SlotEventDispatcher.EventVetoer vetoer)
	{
		PhantomArrayList<SlotEventDispatcher.EventHandler> handlers = SlotEventDispatcher.GetInstance().m_EventHandlers;
		int index = (int)myType;
		handlers[index] = (SlotEventDispatcher.EventHandler)Delegate.Combine(handlers[index], handler);
		PhantomArrayList<SlotEventDispatcher.EventVetoer> vetoers = SlotEventDispatcher.GetInstance().m_EventVetoers;
		vetoers[index] = (SlotEventDispatcher.EventVetoer)Delegate.Combine(vetoers[index], vetoer);
	}

	public static void RemoveSlotEventListener(SlotEventTypes myType, SlotEventDispatcher.EventHandler handler, SlotEventDispatcher.EventVetoer vetoer)
	{
		PhantomArrayList<SlotEventDispatcher.EventHandler> handlers = SlotEventDispatcher.GetInstance().m_EventHandlers;
		int index = (int)myType;
		handlers[index] = (SlotEventDispatcher.EventHandler)Delegate.Remove(handlers[index], handler);
		PhantomArrayList<SlotEventDispatcher.EventVetoer> vetoers = SlotEventDispatcher.GetInstance().m_EventVetoers;
		vetoers[index] = (SlotEventDispatcher.EventVetoer)Delegate.Remove(vetoers[index], vetoer);
	}

	/// <summary>
	/// Removes the handler once from every type's slot, for a listener registered under several
	/// types.
	/// </summary>
	public static void RemoveAllSlotEventListeners(SlotEventDispatcher.EventHandler handler)
	{
		for (int i = 0; i < SlotEventDispatcher.GetInstance().m_EventHandlers.Size(); i++)
		{
			PhantomArrayList<SlotEventDispatcher.EventHandler> handlers = SlotEventDispatcher.GetInstance().m_EventHandlers;
			handlers[i] = (SlotEventDispatcher.EventHandler)Delegate.Remove(handlers[i], handler);
		}
	}

	public static void RemoveAllSlotEventVetoers(SlotEventDispatcher.EventVetoer vetoer)
	{
		for (int i = 0; i < SlotEventDispatcher.GetInstance().m_EventVetoers.Size(); i++)
		{
			PhantomArrayList<SlotEventDispatcher.EventVetoer> vetoers = SlotEventDispatcher.GetInstance().m_EventVetoers;
			vetoers[i] = (SlotEventDispatcher.EventVetoer)Delegate.Remove(vetoers[i], vetoer);
		}
	}

	/// <summary>
	/// Returns NO_LISTENERS without calling anything when the type's slot is empty; otherwise it
	/// calls every handler in registration order and returns ALLOWED, ignoring vetoers.
	/// </summary>
	public static VetoResult Broadcast(SlotEvent e)
	{
		int num = 0;
		if (SlotEventDispatcher.GetInstance().m_EventHandlers[(int)e.eventType] != null)
		{
			num = SlotEventDispatcher.GetInstance().m_EventHandlers[(int)e.eventType].GetInvocationList().Length;
		}
		if (num == 0)
		{
			return VetoResult.NO_LISTENERS;
		}
		if (SlotEventDispatcher.GetInstance().m_EventHandlers[(int)e.eventType] != null)
		{
			SlotEventDispatcher.GetInstance().m_EventHandlers[(int)e.eventType](e);
		}
		return VetoResult.ALLOWED;
	}

	public static VetoResult VetoableBroadcast(SlotEvent e)
	{
		// Starts at DENIED, so with no vetoers registered the handlers are not called, and the
		// result stays DENIED unless there are no handlers either.
		VetoResult result = VetoResult.DENIED;
		if (SlotEventDispatcher.GetInstance().m_EventVetoers[(int)e.eventType] != null)
		{
			Delegate[] invocationList = SlotEventDispatcher.GetInstance().m_EventVetoers[(int)e.eventType].GetInvocationList();
			for (int i = 0; i < invocationList.Length; i++)
			{
				SlotEventDispatcher.EventVetoer eventVetoer = (SlotEventDispatcher.EventVetoer)invocationList[i];
				VetoVote vetoVote = eventVetoer(e);
				// The first DENY ends the poll and overrides earlier ALLOW votes; a vote that is
				// neither DENY nor ALLOW leaves the result as it was. Example: ALLOW then DENY
				// gives DENIED, and later vetoers are not asked.
				if (vetoVote == VetoVote.DENY)
				{
					result = VetoResult.DENIED;
					break;
				}
				if (vetoVote == VetoVote.ALLOW)
				{
					result = VetoResult.ALLOWED;
				}
			}
		}
		int num = 0;
		if (SlotEventDispatcher.GetInstance().m_EventHandlers[(int)e.eventType] != null)
		{
			num = SlotEventDispatcher.GetInstance().m_EventHandlers[(int)e.eventType].GetInvocationList().Length;
		}
		// NO_LISTENERS replaces any vote outcome when the type has no handlers, though the vetoers
		// have still been called.
		if (num == 0)
		{
			result = VetoResult.NO_LISTENERS;
		}
		else if (result == VetoResult.ALLOWED && SlotEventDispatcher.GetInstance().m_EventHandlers[(int)e.eventType] != null)
		{
			SlotEventDispatcher.GetInstance().m_EventHandlers[(int)e.eventType](e);
		}
		return result;
	}
}
