/*
 * Renderer whose members all do nothing, except GetSkittleOffset, which returns a new (0,0) point
 * on every call. SetSkittleOffset therefore has no visible effect through this class alone.
 */
using UnityEngine;

public class PaylineRenderer
{
	public PaylineRenderer()
	{
	}

    public virtual void DrawPaybox(int reel, int row, int winAmount, PhantomColor color)
    {

    }

    public virtual void DrawPayline(int payline, int symbolCount, int winAmount, bool useOffset)
    {

    }

    public virtual void SetLastPaylineChangedTime()
    {

    }

    public virtual void SetSkittleOffset(PhantomPoint newSkittleOffset)
    {

    }

    public virtual PhantomPoint GetSkittleOffset()
    {
        return new PhantomPoint (0f, 0f);
    }
}
