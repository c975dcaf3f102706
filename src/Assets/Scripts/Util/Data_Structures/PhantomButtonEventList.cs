/*
 * Pairs an event ID with a point and has no behaviour.
 */
using UnityEngine;

public class ButtonEvent {
  public int eventID;
  public PhantomPoint p;
}
