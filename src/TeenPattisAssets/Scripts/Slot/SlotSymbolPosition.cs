using UnityEngine;

public class SlotSymbolPosition
{
	public int reel;
	public int row;
	
	public SlotSymbolPosition()
	{
		reel = 0;
		row = 0;
	}
	
	public SlotSymbolPosition(int reel, int row)
	{
		this.reel = reel;
		this.row = row;
	}
	
	public override bool Equals(object obj)
	{
		if (obj == null) 
		{
		  return false; 
		}
		
		SlotSymbolPosition p = obj as SlotSymbolPosition;
		if ((object)p == null)
		{
		  return false;
		}
		return reel == p.reel && row == p.row;
	}
	
	public override int GetHashCode()
	{
		return reel ^ row;
	}
	
	public static bool operator ==(SlotSymbolPosition a, SlotSymbolPosition b)
    {
      // If both are null, or both are same instance, return true.
      if (System.Object.ReferenceEquals(a, b))
      {
        return true;
      }
 
      // If one is null, but not both, return false.
      if (((object)a == null) || ((object)b == null))
      {
        return false;
      }
 
      return a.reel == b.reel && a.row == b.row;
    }
 
    public static bool operator !=(SlotSymbolPosition a, SlotSymbolPosition b)
    {
      return !(a == b);
    }

}
