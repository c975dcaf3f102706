/*
 * Plain data holder for one payline point. It holds a middle, top and bottom point, adjusted top
 * and bottom points, and a slope with separate top and bottom intercepts, and computes none of
 * them itself.
 */
using UnityEngine;

public class PaylinePointInfo
{
    public PhantomPoint middleCoord = new PhantomPoint();
    public PhantomPoint topCoord = new PhantomPoint();
    public PhantomPoint bottomCoord = new PhantomPoint();
    public PhantomPoint adjustedTopCoord = new PhantomPoint ();
    public PhantomPoint adjustedBottomCoord = new PhantomPoint ();
    public float slope;
    public float topIntercept;
    public float bottomIntercept;
}
