using UnityEngine;


/**
 * class: PhantomPaylineRenderer
 * 
 * <b>Implements the default Base Slot game payline rendering.</b>
 *
 */
public class PhantomPaylineRenderer : PaylineRenderer
{
  /**
   *  void: PhantomPaylineRenderer(PhantomTexture paylineDrawable, 
   *			PhantomTexture payboxDrawable)
   *
	 * Constructs a new PhantomPaylineRenderer
	 */
	public PhantomPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable,
																SlotTypes slotType)
	{
		this.paylineDrawable = paylineDrawable;
		this.payboxDrawable = payboxDrawable;
		this.slotType = slotType;
	}
	
	/**
	 * Gets a quad representing a line segment (e.g. payline) with the given
	 * start and end points and thickness.
	 */
	public Quad GetQuad(PhantomPoint startPos, PhantomPoint endPos, float thickness)
	{
		Quad lineQuad;
		float fPI = Mathf.PI;
		float fHalfPI = fPI / 2.0f;
		// The difference in the two y values.
		float deltaY = endPos.y - startPos.y;
		// The difference in the two x values.
		float deltaX = endPos.x - startPos.x;

		// angle of pos and neg slopes from the negative x axis (noted by *)
		//	\		/
		//	*\	 /*
		//	* \	/*
		// 	*	\/	*
		// 		   *					

		// paylines are neg (i.e. \) to the middle then positive (/) to the right.

		// The angle of this line segment from the positive x axis (since deltaY and
		// deltaX are difference from the positive x axis).
		float angle = 0;
		// The x component of the thickness offset.
		float xComponent = 0;
		// The y component of the thickness offset.
		float yComponent = 0;
		// Half the thickness is the offset.
		float offset = thickness / 2;

		// If the two y values were different then we have a slanted line segment and
		// we need to compute a quad using the angle.
		if (deltaY != 0)
		{
			// Calculate the angle of this line segment from the positive x-axis. Note
			// that this has to be done in this manner because atan() has a range of
			// -pi/2 to pi/2.
			angle = Mathf.Atan2(deltaY, deltaX);
			// Add 90 degrees so that we can rotate 90 degrees counter-clockwise to get
			// a representation of the quad's vertical profile.
			angle += fHalfPI;
            
			// Compute the x and y components of the offset vector.
			xComponent = Mathf.Cos(angle);
			yComponent = Mathf.Sin(angle);
			// Compute the vertices of the quad using the angle and offset.
      lineQuad = new Quad(new PhantomPoint(startPos.x - offset * xComponent, startPos.y - offset * yComponent),
						new PhantomPoint(endPos.x - offset * xComponent, endPos.y - offset * yComponent),
						new PhantomPoint(endPos.x + offset * xComponent, endPos.y + offset * yComponent),
						new PhantomPoint(startPos.x + offset * xComponent, startPos.y + offset * yComponent)
						);
		}
		// Otherwise, we have a horizontal line segment so we just use the offset
		// directly.
		else
		{
			lineQuad = new Quad(
					new PhantomPoint(startPos.x, startPos.y - offset),
					new PhantomPoint(endPos.x, endPos.y - offset),
					new PhantomPoint(endPos.x, endPos.y + offset),
					new PhantomPoint(startPos.x, startPos.y + offset)
					);
		}

		return lineQuad;
	}


	/**
	 * Gets the x,y position of intersection of the lines (x1,y1)-(x2,y2)
	 * and (x3,y3)-(x4,y4)
	 */
	public PhantomPoint GetLineIntersection(float x1, float y1, float x2, float y2,
	      float x3, float y3, float x4, float y4)
	{
    return GetLineIntersection(x1, y1, x2, y2, x3, y3, x4, y4, false);
	}//

	/**
	 * Gets the x,y position of intersection of the lines (x1,y1)-(x2,y2)
	 * and (x3,y3)-(x4,y4).  If constrainToSegment is true, then both pairs
	 * of coordinates must be a line segment; int order words, the intersection of
	 * the two lines ignoring the pairs of coordinates does not count.
	 */
	public PhantomPoint GetLineIntersection(float x1, float y1, float x2, float y2,
	      float x3, float y3, float x4, float y4, bool constrainToSegment)
	{
		float det = (y4 - y3) * (x2 - x1) - (x4 - x3) * (y2 - y1);
		
		if (det == 0)
		{
			// Lines are parallel, no intersection
			return new PhantomPoint(-1, -1);
		}
		
		float uA = ((x4 - x3) * (y1 - y3) - (y4 - y3) * (x1 - x3)) / det;

		// If not constrained to a segment, skip this next check
		if (constrainToSegment)
		{
			// If line 2 does not cross the segment from line1, there is no 
			// intersection:
			if (uA < 0.0f || uA > 1.0f)
			{
				// Lines do not cross line segment, no intersection
				return new PhantomPoint(-1, -1);
			}
	
			float uB = ((x2 - x1) * (y1 - y3) - (y2 - y1) * (x1 - x3)) / det;
			// If line 1 does not cross the segment from line2, there is no 
			// intersection
			if (uB < 0.0f || uB > 1.0f)
			{
				// Lines do not cross line segment, no intersection
				return new PhantomPoint(-1, -1);
			}
		}
		
		// Found the intersection of the lines
		return new PhantomPoint(x1 + uA * (x2 - x1),
		                        y1 + uA * (y2 - y1));
	}//

	/**
	 * Clips a quad to the area occupied by the paybox at the specified reel index
	 * and at the specified row (payline).
	 */
	public void ClipQuadToPayBox(Quad quad, int payline, int symbolCount)
	{
		if (symbolCount == 0)
		{
			return;
		}
		
		// Get the paybox for the specified reel, set in the payline extents
		PaylineShape paylineShape = SlotUtilityFunctions.GetPaylineShape(payline, slotType);
		PhantomPoint symbolMidPos = SlotUtilityFunctions.GetSymbolMidPosition(
				symbolCount-1, paylineShape.GetRowForReel(symbolCount - 1), slotType);
		
		PhantomRect clipRect = new PhantomRect(
				symbolMidPos.x - SlotUtilityFunctions.GetPayboxWidth(slotType) / 2.0f,
				symbolMidPos.y - SlotUtilityFunctions.GetPayboxHeight(slotType) / 2.0f,
				SlotUtilityFunctions.GetPayboxWidth(slotType),
				SlotUtilityFunctions.GetPayboxHeight(slotType)
				);

		// Determine which side of the paybox is being entering by this
		// line.  We need always to use the left point first.
		int leftPt; // Point number of left point
		int rightPt; // Point number of the right point
		if (quad.points[0].x < clipRect.x)
		{
			leftPt = 1;
			rightPt = 2;
		}
		else
		{
			leftPt = 0;
			rightPt = 3;
		}

		// Compute the intersection points on the left and right edges of the paybox
		PhantomPoint pt1 = GetLineIntersection(quad.points[0].x, quad.points[0].y, quad.points[1].x, quad.points[1].y,
				clipRect.x, clipRect.y, clipRect.x, clipRect.y + clipRect.h, true);
		PhantomPoint pt2 = GetLineIntersection(quad.points[3].x, quad.points[3].y, quad.points[2].x, quad.points[2].y,
				clipRect.x, clipRect.y, clipRect.x, clipRect.y + clipRect.h, true);
		
		if (pt1.x != -1.0f && pt1.y != -1.0f)
		{
			quad.points[leftPt].x = pt1.x;
			quad.points[leftPt].y = pt1.y;
		}
		
		if (pt2.x != -1.0f && pt2.y != -1.0f)
		{
			quad.points[rightPt].x = pt2.x;
			quad.points[rightPt].y = pt2.y;
		}
				
		pt1 = GetLineIntersection(quad.points[0].x, quad.points[0].y, quad.points[1].x, quad.points[1].y,
				clipRect.x + clipRect.w, clipRect.y, clipRect.x + clipRect.w, clipRect.y + clipRect.h, true);
		pt2 = GetLineIntersection(quad.points[3].x, quad.points[3].y, quad.points[2].x, quad.points[2].y,
				clipRect.x + clipRect.w, clipRect.y, clipRect.x + clipRect.w, clipRect.y + clipRect.h, true);
		
		if (pt1.x != -1.0f && pt1.y != -1.0f)
		{
			quad.points[leftPt].x = pt1.x;
			quad.points[leftPt].y = pt1.y;
		}
		
		if (pt2.x != -1.0f && pt2.y != -1.0f)
		{
			quad.points[rightPt].x = pt2.x;
			quad.points[rightPt].y = pt2.y;
		}
		
		// Compute the intersection points on the top and bottom edges of the paybox
		pt1 = GetLineIntersection(quad.points[0].x, quad.points[0].y, quad.points[1].x, quad.points[1].y,
				clipRect.x, clipRect.y, clipRect.x + clipRect.w, clipRect.y, true);
		pt2 = GetLineIntersection(quad.points[3].x, quad.points[3].y, quad.points[2].x, quad.points[2].y,
				clipRect.x, clipRect.y, clipRect.x + clipRect.w, clipRect.y, true);
		
		if (pt1.x != -1.0f && pt1.y != -1.0f)
		{
			quad.points[leftPt].x = pt1.x;
			quad.points[leftPt].y = pt1.y;
		}
		
		if (pt2.x != -1.0f && pt2.y != -1.0f)
		{
			quad.points[rightPt].x = pt2.x;
			quad.points[rightPt].y = pt2.y;
		}
		
		pt1 = GetLineIntersection(quad.points[0].x, quad.points[0].y, quad.points[1].x, quad.points[1].y,
				clipRect.x, clipRect.y + clipRect.h, clipRect.x + clipRect.w, clipRect.y + clipRect.h, true);
		pt2 = GetLineIntersection(quad.points[3].x, quad.points[3].y, quad.points[2].x, quad.points[2].y,
				clipRect.x, clipRect.y + clipRect.h, clipRect.x + clipRect.w, clipRect.y + clipRect.h, true);
		
		if (pt1.x != -1.0f && pt1.y != -1.0f)
		{
			quad.points[leftPt].x = pt1.x;
			quad.points[leftPt].y = pt1.y;
		}
		
		if (pt2.x != -1.0f && pt2.y != -1.0f)
		{
			quad.points[rightPt].x = pt2.x;
			quad.points[rightPt].y = pt2.y;
		}
	}

	/**
	 * Clips a quad to the area occupied by the hex symbol at the specified reel index
	 * and at the specified row (payline).
	 */
	public void ClipQuadToHex(Quad quad, int payline, int symbolCount)
	{
		PhantomPoint[] numPoints = new PhantomPoint[6];
		numPoints[0] = new PhantomPoint(-0.049804688f, -0.067708336f);
		numPoints[1] = new PhantomPoint(0.048828125f, -0.067708336f);
		numPoints[2] = new PhantomPoint(0.07714844f, 0);
		numPoints[3] = new PhantomPoint(0.048828125f, 0.06640625f);
		numPoints[4] = new PhantomPoint(-0.049804688f, 0.06640625f);
		numPoints[5] = new PhantomPoint(-0.078125f, 0);

		if (symbolCount == 0)
		{
			return;
		}

		// Get the paybox for the specified reel, set in the payline extents
		PaylineShape paylineShape = SlotUtilityFunctions.GetPaylineShape(payline, slotType);
		PhantomPoint symbolMidPos = SlotUtilityFunctions.GetSymbolMidPosition(
				symbolCount - 1, paylineShape.GetRowForReel(symbolCount - 1), slotType);

		// Determine which side of the paybox is being entering by this
		// line.  We need always to use the left point first.
		int leftPt = 0; // Point number of left point
		int rightPt = 3; // Point number of the right point

		// Compute the intersection points on the right and left edges of the hex
		for (int i = 0; i < 6; ++i)
		{
			PhantomPoint pt1 ;
			PhantomPoint pt2 ;
			if (i < 5 )
			{
				PhantomPoint onePt ;
				onePt.x = symbolMidPos.x + numPoints[i].x;
				onePt.y = symbolMidPos.y + numPoints[i].y;
	      PhantomPoint otherPt;
				otherPt.x = symbolMidPos.x + numPoints[i + 1].x;
				otherPt.y = symbolMidPos.y + numPoints[i + 1].y;
				
				pt1 = GetLineIntersection(quad.points[0].x, quad.points[0].y, quad.points[1].x, quad.points[1].y,
					onePt.x, onePt.y, otherPt.x, otherPt.y, true);
				pt2 = GetLineIntersection(quad.points[3].x, quad.points[3].y, quad.points[2].x, quad.points[2].y,
					onePt.x, onePt.y, otherPt.x, otherPt.y, true);
			}
			else
			{
				PhantomPoint onePt;
				onePt.x = symbolMidPos.x + numPoints[5].x;
				onePt.y = symbolMidPos.y + numPoints[5].y;
				PhantomPoint otherPt;
				otherPt.x = symbolMidPos.x + numPoints[0].x;
				otherPt.y = symbolMidPos.y + numPoints[0].y;
				
				pt1 = GetLineIntersection(quad.points[0].x, quad.points[0].y, quad.points[1].x, quad.points[1].y,
					onePt.x, onePt.y, otherPt.x, otherPt.y, true);
				pt2 = GetLineIntersection(quad.points[3].x, quad.points[3].y, quad.points[2].x, quad.points[2].y,
					onePt.x, onePt.y, otherPt.x, otherPt.y, true);
			}
			if (pt1.x != -1.0f && pt1.y != -1.0f)
			{
				quad.points[leftPt].x = pt1.x;
				quad.points[leftPt].y = pt1.y;
			}
			
			if (pt2.x != -1.0f && pt2.y != -1.0f)
			{
				quad.points[rightPt].x = pt2.x;
				quad.points[rightPt].y = pt2.y;
			}
		}
	}
	//

	/**
	 * Determines if a payline is on the left half of the reels or on the right half of the reels
	 * with respect to its anchoring point.
	 * 
	 */
   public bool IsLeftSidePayline(int payline)
	{
		// If this game has four reels, anything on the side below the anchoring point (all the bubbles/paylines that are the new shapes) is considered a left payline
		if(SlotUtilityFunctions.GetSlotRowCount(slotType) == 4)
		{
			if (payline < 20)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		// otherwise, this checks for the usual left hand slots
		else
		{
			if (payline >= 0 && payline <= 8)
			{
				return true;
			}
			else if (payline >= 19 && payline <= 22) // lower paylines over on the right
			{
				return true;
			}
			else
			{
				return false; // everything else got here and is on the right half
			}
		}
	}



	/**
	 * Draws a paybox
	 */
	public override void DrawPaybox(int reel, int row, int winAmount, PhantomColor color)
	{
		// Get the symbol position
		float payboxWidth  = SlotUtilityFunctions.GetPayboxWidth(slotType);
		float payboxHeight = SlotUtilityFunctions.GetPayboxHeight(slotType);

    RenderTransform rt = new RenderTransform();
		rt.color = color;
		PhantomRect payboxRect = new PhantomRect(0, 0, payboxWidth, payboxHeight);
		PhantomPoint midPos = SlotUtilityFunctions.GetSymbolMidPosition(reel, row, slotType);
    payboxRect.x = midPos.x - payboxWidth/2f;
    payboxRect.y = midPos.y - payboxHeight/2f;
		payboxDrawable.Draw(payboxRect, rt);
	}


	/**
	 * Draws a payline as joined segments clipped to its payboxes, then draws
	 * the payboxes of the winning symbols.
	 */
	public override void DrawPayline(int payline, int symbolCount, int winAmount, bool useOffset)
	{
		if (slotType == SlotTypes.PHANTOM_HEX)
		{
			DrawHexPayline(payline, symbolCount, winAmount, useOffset);
			return;
		}
	  int i;
			
		// Get the payline rp measurements
		float payboxWidth = SlotUtilityFunctions.GetPayboxWidth(slotType);
		float payboxHeight = SlotUtilityFunctions.GetPayboxHeight(slotType);

		// This loop will iterate 7 times, once for each point in the payline - one for the left 
		// anchoring point, one for each paybox on the paylines, and one for the right anchoring 
		// point
		// The PaylinePointInfo correlates to one of these 7 points - its index in the 
		// array is its reel index - the iteration counter
		// Reel index values and actual info is not used for the anchoring points, while the opposite 
		// is true for all other points
		PaylinePointInfo[] paylinePointInfos = new PaylinePointInfo[7];
		for (i = 6; i >= 0; --i)
		{
			// When the index (iteration counter) is 0, we are getting info on the left anchoring point
		  paylinePointInfos[i] = new PaylinePointInfo();
			if (i == 0)
			{
				// These paylines are anchored off the left side of the 1st paybox, in the middle of it's y-axis
				// Store the mid coordinate for use later as the center of rotation, this way we don't have to recalc later
				PhantomPoint tMid = SlotUtilityFunctions.GetSymbolMidPosition(0, SlotUtilityFunctions.GetPaylineShape(payline, slotType).GetRowForReel(0), slotType);
				paylinePointInfos[i].middleCoord.x = tMid.x - payboxWidth / 2.0f;
				paylinePointInfos[i].middleCoord.y = tMid.y;

				// adjust for corners
				if (IsLeftSidePayline(payline))
				{
					paylinePointInfos[i].middleCoord.x -= 0.00625f;
				}
				else
				{
					paylinePointInfos[i].middleCoord.x -= 0.0025f;
				} 

			}
			// When the index counter gets to 6 (END) we are checking the right anchoring point
			else if (i == 6) // (4 + 2)
			{
				// These paylines are anchored off the right side of the 5th paybox, in the middle of it's y-axis
				PhantomPoint tMid = SlotUtilityFunctions.GetSymbolMidPosition(4, SlotUtilityFunctions.GetPaylineShape(payline, slotType).GetRowForReel(4), slotType);
				paylinePointInfos[i].middleCoord.x = tMid.x + payboxWidth / 2.0f;
				paylinePointInfos[i].middleCoord.y = tMid.y;

				// adjust for corners
				if (!IsLeftSidePayline(payline))
				{
					paylinePointInfos[i].middleCoord.x += 0.00625f;
				} 
				else
				{
					paylinePointInfos[i].middleCoord.x += 0.0025f;
				} 
			}
			// This will be hit for every iteration of the loop that is not the first (0) or last (4 + 2)
			// This will be hit 5 total times - for each paybox on the payline
			else 
			{
				// These iterations will be the paylines for each paybox, in between the anchoring points
				PhantomPoint tMid = SlotUtilityFunctions.GetSymbolMidPosition(i - 1, SlotUtilityFunctions.GetPaylineShape(payline, slotType).GetRowForReel(i - 1), slotType);
				
				// i-1 is used to offset the the index of the boxes from the middle coordinates of this array - since this will iterate 7 total times, this would go out of bounds
				paylinePointInfos[i].middleCoord.x = tMid.x;
				paylinePointInfos[i].middleCoord.y = tMid.y;
			}
			
			// This will be hit for every "iteration" of the loop, adjust all y-axis to take into account the offset amount
			if (useOffset)
			{
				paylinePointInfos[i].middleCoord.y += SlotUtilityFunctions.GetPaylineOffset(payline, slotType);
			}
		}

		// now that we have our middle values, we can do calcs
		// Paylines are _ \ / _ shapes, with the 2 anchoring points off to the sides of the 1st and 5th pay boxes on the ends of the line,
		// with 3 boxes (windows) in between in the middle of them vertically, then that point stretches to the left and right 

		// Angled paylines are essentially a series of line segments - one between every window on the paylines - therefore the middle points to 
		// use for calculating positions are the middle points of the paylines as well

		// Adjust the line coords using the thickness
		float thickness = (float)(SlotUtilityFunctions.GetPaylineThickness(slotType) / 2.0f);

		// Loop through all 7 positions used to get reel indexes from this point (to account for left and right anchoring points)
		// This loop calculates the point of the corners for each line using the thickness, based on the high/low points of the line
		for (i = 0; i < 7; ++i)
		{
			paylinePointInfos[i].topCoord.x = paylinePointInfos[i].middleCoord.x;
			paylinePointInfos[i].topCoord.y = paylinePointInfos[i].middleCoord.y - thickness;
			
			paylinePointInfos[i].bottomCoord.x = paylinePointInfos[i].middleCoord.x;
			paylinePointInfos[i].bottomCoord.y = paylinePointInfos[i].middleCoord.y + thickness;
			
			// Find our current slope, and save a copy for later when we want to calculate the intersection points. 
			if (i == 0)
			{
				paylinePointInfos[i].slope = 0.0f;
			}
			else
			{
				// we can now find the slope of the line made between each pair of points
				paylinePointInfos[i].slope = (paylinePointInfos[i].middleCoord.y - paylinePointInfos[i-1].middleCoord.y) / 
					(paylinePointInfos[i].middleCoord.x - paylinePointInfos[i-1].middleCoord.x);
			}

			// this will be used to determine where our boundaries for drawing are, using the angle of the slope measured in radians
			float radians = Mathf.Atan(paylinePointInfos[i].slope);

			// Rotate the our corner points around the midpoint, using angle radians measurement of the slope we calculated, this generates our corners. We can use this
			// to draw a closed 4pt polygon.
			paylinePointInfos[i].topCoord = paylinePointInfos[i].topCoord.RotateAroundPoint(paylinePointInfos[i].middleCoord, radians);
			paylinePointInfos[i].bottomCoord = paylinePointInfos[i].bottomCoord.RotateAroundPoint(paylinePointInfos[i].middleCoord, radians);

			// Using the above two points, we can generate a closed 4pt polygon, with the middle points of the line as the middle points.

			// We can use the slope and 1 top & bottom point to get the intercepts of the lines made by the edges of the paybox using the formula
			// Y = Slope * X + Intercept, which when rearranged (and for our rotated line) becomes
			// I = Y - Slope * X
			paylinePointInfos[i].topIntercept = paylinePointInfos[i].topCoord.y - paylinePointInfos[i].slope * paylinePointInfos[i].topCoord.x;
			paylinePointInfos[i].bottomIntercept = paylinePointInfos[i].bottomCoord.y - paylinePointInfos[i].slope * paylinePointInfos[i].bottomCoord.x;
		}

		// Find the intersection points of each of the lines, using the slop and intercepts calculated above - we have to do this seperately because we need
		// the data from the last loop all to be calculated before this information can be calculated
		for (i = 0; i < 7; ++i)
		{
			// For the first point - which is an anchoring line point, set the adjusted coords equal to the points calculated above
			if (i == 0 || i == 6)
			{
				paylinePointInfos[i].adjustedTopCoord.x = paylinePointInfos[i].topCoord.x;
				paylinePointInfos[i].adjustedTopCoord.y = paylinePointInfos[i].topCoord.y;

				paylinePointInfos[i].adjustedBottomCoord.x = paylinePointInfos[i].bottomCoord.x;
				paylinePointInfos[i].adjustedBottomCoord.y = paylinePointInfos[i].bottomCoord.y;
			}
			// The slope of the previous payline and our payline must be different for us to calculate the intersection point, otherwise they are the same and parallel, so it 
			// just should use the initial point it originally calculated for this index since they are parallel we are drawing the correct shape
			else if (Mathf.Abs(paylinePointInfos[i].slope - paylinePointInfos[i + 1].slope) < .01)
			{
				paylinePointInfos[i].adjustedTopCoord.x = paylinePointInfos[i].topCoord.x;
				paylinePointInfos[i].adjustedTopCoord.y = paylinePointInfos[i].topCoord.y;

				paylinePointInfos[i].adjustedBottomCoord.x = paylinePointInfos[i].bottomCoord.x;
				paylinePointInfos[i].adjustedBottomCoord.y = paylinePointInfos[i].bottomCoord.y;

			}
			// Get the point of intersection x by solving the two linear line equations (as described above for the top and bottom) - we have the slope and the intercept for this line, and the last one to solve for X:
			// Modified equation we wanted to solve: Adjusted.X = (IntBelow - IntCurrent)/(S1-S2), where IntCurrent is the intercept of the current paybox line we are looking at, and S1 and S2 are the slopes of the current paybox and the paybox below it
			// Once you have the adjusted.X made with this, you can get the adjusted.Y by plugging it into either equation for Y, as the intersection is on both line equations, and has the same Y-value
			else
			{
				paylinePointInfos[i].adjustedTopCoord.x = (paylinePointInfos[i + 1].topIntercept - paylinePointInfos[i].topIntercept) / 
					(paylinePointInfos[i].slope - paylinePointInfos[i + 1].slope);
				paylinePointInfos[i].adjustedTopCoord.y = (paylinePointInfos[i].slope * paylinePointInfos[i].adjustedTopCoord.x + paylinePointInfos[i].topIntercept);

				paylinePointInfos[i].adjustedBottomCoord.x = (paylinePointInfos[i + 1].bottomIntercept - paylinePointInfos[i].bottomIntercept) /
					(paylinePointInfos[i].slope - paylinePointInfos[i + 1].slope);
				paylinePointInfos[i].adjustedBottomCoord.y = (paylinePointInfos[i].slope * paylinePointInfos[i].adjustedBottomCoord.x + paylinePointInfos[i].bottomIntercept);
			}
		}
		//For each pair of points, draw a Quad with the slope of the first coordinate in the pair
		//since it's always to the left of the second coordinate.

		//NOTE:: we are only drawing iterations 0-5 - 6 points - with this because they make up the number of points on the line segments we have on our paylines - there are 6 in total

		// To do all of the rest of this we need a set of 6 quads, each made using these points
		Quad[] quadsSixPoint = new Quad[6];
		for (i = 0; i < 6; ++i)
		{
			quadsSixPoint[i] = new Quad(
						// top left
						paylinePointInfos[i].adjustedTopCoord,
						// top right
						paylinePointInfos[i+1].adjustedTopCoord,
						// bottom right
						paylinePointInfos[i+1].adjustedBottomCoord,
						// bottom left
						paylinePointInfos[i].adjustedBottomCoord);
		}
		// -----
		//Now that all information about the paylines is calculated, to draw and properly clip them we do the following:
		//  Draw all symbols (quads) then Clip them to payboxes (at least quads 1,5,6), then create 
		//  vertex point arrays to draw these.
		
		//Clip the Quads using the paybox positions
		for (i = 0; i < 6; ++i)
		{
			if (i == 0 && symbolCount > 0) // The first quad extending from the left anchoring point to the first payline paybox
			{
				ClipQuadToPayBox(quadsSixPoint[i], payline, 1);
			}
			else if (i == 5 && symbolCount == 5) // The last quad extending from the fourth payline paybox to the right anchoring point
			{
				ClipQuadToPayBox(quadsSixPoint[i], payline, 5);
			}
			else
			{
				// For quads 1-5 that have two payboxes on them (when there is 3 symbols)
				if (symbolCount >= i)
				{
					ClipQuadToPayBox(quadsSixPoint[i], payline, i);
				}
				if (symbolCount > i)
				{
					ClipQuadToPayBox(quadsSixPoint[i], payline, i + 1);
				}
			}
			
		}

		// We now have an array of 6 quads for each of the segments of the payline clipped nicely to the paybox, which can be translated to vertex coordinates and drawn
		
		// We convert the line segment coordinates to mesh coordinate points.
    PhantomPoint[] vertices = new PhantomPoint[24];
		
		for (i = 0; i < 6; ++i)
		{
			vertices[0+i*4] = quadsSixPoint[i].points[0];
			vertices[1+i*4] = quadsSixPoint[i].points[1];
			vertices[2+i*4] = quadsSixPoint[i].points[2];
			vertices[3+i*4] = quadsSixPoint[i].points[3];
		}

		// Draws the payline
		paylineDrawable.DrawTexturedQuadsFromArray(SlotUtilityFunctions.GetPaylineColor(payline, slotType, 40), vertices, 24);


		// Draws the payboxes
    RenderTransform rt = new RenderTransform();
		PhantomRect rect = new PhantomRect(0, 0, payboxWidth, payboxHeight);

		for (i = 0; i < symbolCount; ++i)
		{
      rt.color = SlotUtilityFunctions.GetPaylineColor(payline, slotType, 40);
			PhantomPoint tMid = SlotUtilityFunctions.GetSymbolMidPosition(i, SlotUtilityFunctions.GetPaylineShape(payline, slotType).GetRowForReel(i), slotType);

			rect.x = tMid.x - payboxWidth / 2;
			rect.y = tMid.y - payboxHeight / 2.0f;
			payboxDrawable.Draw(rect, rt);
		}
	}

	/**
	 * Draws a payline for the hex game.
	 */
	public void DrawHexPayline(int payline, int symbolCount, int winAmount, bool useOffset)
	{
		int i;
			
		// Get the payline rp measurements
		float payboxWidth = SlotUtilityFunctions.GetPayboxWidth(slotType);
		float payboxHeight = SlotUtilityFunctions.GetPayboxHeight(slotType);
		PaylinePointInfo[] paylinePointInfos = new PaylinePointInfo[7];
		for (i = 6; i >= 0; --i)
		{
			paylinePointInfos[i] = new PaylinePointInfo();
			if (i == 0)
			{
				// These paylines are anchored off the left side of the 1st paybox, in the middle of it's y-axis
				// Store the mid coordinate for use later as the center of rotation, this way we don't have to recalc later
				PhantomPoint tMid = SlotUtilityFunctions.GetSymbolMidPosition(0, SlotUtilityFunctions.GetPaylineShape(payline, slotType).GetRowForReel(0), slotType);
				paylinePointInfos[i].middleCoord.x = tMid.x - payboxWidth / 2.0f;
				paylinePointInfos[i].middleCoord.y = tMid.y;

				// adjust for corners
				if (IsLeftSidePayline(payline))
				{
					paylinePointInfos[i].middleCoord.x -= 0.00625f;
				}
				else
				{
					paylinePointInfos[i].middleCoord.x -= 0.0025f;
				} 

			}
			// When the index counter gets to 6 (END) we are checking the right anchoring point
			else if (i == 6) // (4 + 2)
			{
				// These paylines are anchored off the right side of the 5th paybox, in the middle of it's y-axis
				PhantomPoint tMid = SlotUtilityFunctions.GetSymbolMidPosition(4, SlotUtilityFunctions.GetPaylineShape(payline, slotType).GetRowForReel(4), slotType);
				paylinePointInfos[i].middleCoord.x = tMid.x + payboxWidth / 2.0f;
				paylinePointInfos[i].middleCoord.y = tMid.y;

				// adjust for corners
				if (!IsLeftSidePayline(payline) )
				{
					paylinePointInfos[i].middleCoord.x += 0.00625f;
				} 
				else
				{
					paylinePointInfos[i].middleCoord.x += 0.0025f;
				} 
			}
			// This will be hit for every iteration of the loop that is not the first (0) or last (4 + 2)
			// This will be hit 5 total times - for each paybox on the payline
			else 
			{
				// These iterations will be the paylines for each paybox, in between the anchoring points
				PhantomPoint tMid = SlotUtilityFunctions.GetSymbolMidPosition(i - 1, SlotUtilityFunctions.GetPaylineShape(payline, slotType).GetRowForReel(i - 1), slotType);
				
				// i-1 is used to offset the the index of the boxes from the middle coordinates of this array - since this will iterate 7 total times, this would go out of bounds
				paylinePointInfos[i].middleCoord.x = tMid.x;
				paylinePointInfos[i].middleCoord.y = tMid.y;
			}
			
			// This will be hit for every "iteration" of the loop, adjust all y-axis to take into account the offset amount
			if (useOffset)
			{
				paylinePointInfos[i].middleCoord.y += SlotUtilityFunctions.GetPaylineOffset(payline, slotType);
			}
		}

		// now that we have our middle values, we can do calcs
		// Paylines are _ \ / _ shapes, with the 2 anchoring points off to the sides of the 1st and 5th pay boxes on the ends of the line,
		// with 3 boxes (windows) in between in the middle of them vertically, then that point stretches to the left and right 

		// Angled paylines are essentially a series of line segments - one between every window on the paylines - therefore the middle points to 
		// use for calculating positions are the middle points of the paylines as well

		// Adjust the line coords using the thickness
		float thickness = (float)(SlotUtilityFunctions.GetPaylineThickness(slotType) / 2.0f);

		// Loop through all 7 positions used to get reel indexes from this point (to account for left and right anchoring points)
		// This loop calculates the point of the corners for each line using the thickness, based on the high/low points of the line
		for (i = 0; i < 7; ++i)
		{
			paylinePointInfos[i].topCoord.x = paylinePointInfos[i].middleCoord.x;
			paylinePointInfos[i].topCoord.y = paylinePointInfos[i].middleCoord.y - thickness;
			
			paylinePointInfos[i].bottomCoord.x = paylinePointInfos[i].middleCoord.x;
			paylinePointInfos[i].bottomCoord.y = paylinePointInfos[i].middleCoord.y + thickness;
			
			// Find our current slope, and save a copy for later when we want to calculate the intersection points. 
			if (i == 0)
			{
				paylinePointInfos[i].slope = 0.0f;
			}
			else
			{
				// we can now find the slope of the line made between each pair of points
				paylinePointInfos[i].slope = (paylinePointInfos[i].middleCoord.y - paylinePointInfos[i-1].middleCoord.y) / 
					(paylinePointInfos[i].middleCoord.x - paylinePointInfos[i-1].middleCoord.x);
			}

			// this will be used to determine where our boundaries for drawing are, using the angle of the slope measured in radians
			float radians = Mathf.Atan(paylinePointInfos[i].slope);

			// Rotate the our corner points around the midpoint, using angle radians measurement of the slope we calculated, this generates our corners. We can use this
			// to draw a closed 4pt polygon.
			paylinePointInfos[i].topCoord = paylinePointInfos[i].topCoord.RotateAroundPoint(paylinePointInfos[i].middleCoord, radians);
			paylinePointInfos[i].bottomCoord = paylinePointInfos[i].bottomCoord.RotateAroundPoint(paylinePointInfos[i].middleCoord, radians);

			// Using the above two points, we can generate a closed 4pt polygon, with the middle points of the line as the middle points.

			// We can use the slope and 1 top & bottom point to get the intercepts of the lines made by the edges of the paybox using the formula
			// Y = Slope * X + Intercept, which when rearranged (and for our rotated line) becomes
			// I = Y - Slope * X
			paylinePointInfos[i].topIntercept = paylinePointInfos[i].topCoord.y - paylinePointInfos[i].slope * paylinePointInfos[i].topCoord.x;
			paylinePointInfos[i].bottomIntercept = paylinePointInfos[i].bottomCoord.y - paylinePointInfos[i].slope * paylinePointInfos[i].bottomCoord.x;
		}

		// Find the intersection points of each of the lines, using the slop and intercepts calculated above - we have to do this seperately because we need
		// the data from the last loop all to be calculated before this information can be calculated
		for (i = 0; i < 7; ++i)
		{
			// For the first point - which is an anchoring line point, set the adjusted coords equal to the points calculated above
			if (i == 0 || i == 6)
			{
				paylinePointInfos[i].adjustedTopCoord.x = paylinePointInfos[i].topCoord.x;
				paylinePointInfos[i].adjustedTopCoord.y = paylinePointInfos[i].topCoord.y;

				paylinePointInfos[i].adjustedBottomCoord.x = paylinePointInfos[i].bottomCoord.x;
				paylinePointInfos[i].adjustedBottomCoord.y = paylinePointInfos[i].bottomCoord.y;
			}
			// The slope of the previous payline and our payline must be different for us to calculate the intersection point, otherwise they are the same and parallel, so it 
			// just should use the initial point it originally calculated for this index since they are parallel we are drawing the correct shape
			else if (Mathf.Abs(paylinePointInfos[i].slope - paylinePointInfos[i + 1].slope) < .01)
			{
				paylinePointInfos[i].adjustedTopCoord.x = paylinePointInfos[i].topCoord.x;
				paylinePointInfos[i].adjustedTopCoord.y = paylinePointInfos[i].topCoord.y;

				paylinePointInfos[i].adjustedBottomCoord.x = paylinePointInfos[i].bottomCoord.x;
				paylinePointInfos[i].adjustedBottomCoord.y = paylinePointInfos[i].bottomCoord.y;

			}
			// Get the point of intersection x by solving the two linear line equations (as described above for the top and bottom) - we have the slope and the intercept for this line, and the last one to solve for X:
			// Modified equation we wanted to solve: Adjusted.X = (IntBelow - IntCurrent)/(S1-S2), where IntCurrent is the intercept of the current paybox line we are looking at, and S1 and S2 are the slopes of the current paybox and the paybox below it
			// Once you have the adjusted.X made with this, you can get the adjusted.Y by plugging it into either equation for Y, as the intersection is on both line equations, and has the same Y-value
			else
			{
				paylinePointInfos[i].adjustedTopCoord.x = (paylinePointInfos[i + 1].topIntercept - paylinePointInfos[i].topIntercept) / 
					(paylinePointInfos[i].slope - paylinePointInfos[i + 1].slope);
				paylinePointInfos[i].adjustedTopCoord.y = (paylinePointInfos[i].slope * paylinePointInfos[i].adjustedTopCoord.x + paylinePointInfos[i].topIntercept);

				paylinePointInfos[i].adjustedBottomCoord.x = (paylinePointInfos[i + 1].bottomIntercept - paylinePointInfos[i].bottomIntercept) /
					(paylinePointInfos[i].slope - paylinePointInfos[i + 1].slope);
				paylinePointInfos[i].adjustedBottomCoord.y = (paylinePointInfos[i].slope * paylinePointInfos[i].adjustedBottomCoord.x + paylinePointInfos[i].bottomIntercept);
			}
		}
		//For each pair of points, draw a Quad with the slope of the first coordinate in the pair
		//since it's always to the left of the second coordinate.

		// Only the segments after the last winning symbol are drawn
		int index = 0;
		int numSegments = 6 - symbolCount;
		Quad[] quadsSixPoint = new Quad[numSegments];
		for (i = 0; i < numSegments; ++i)
		{
			index = 6 - numSegments + i;
			quadsSixPoint[i] = new Quad(
						// top left
						paylinePointInfos[index].adjustedTopCoord,
						// top right
						paylinePointInfos[index+1].adjustedTopCoord,
						// bottom right
						paylinePointInfos[index+1].adjustedBottomCoord,
						// bottom left
						paylinePointInfos[index].adjustedBottomCoord);
		}
				

		//-----
		//Now that all information about the paylines is calculated, to draw and properly clip them we do the following:
		//  Clip the first segment to the hex of the last winning symbol, then create 
		//  vertex point arrays to draw these.
		
		//Clip the Quads using the paybox positions/
		ClipQuadToHex(quadsSixPoint[0], payline, symbolCount);

		// We now have an array of quads for each of the drawn segments of the payline, which can be translated to vertex coordinates and drawn
		
		// We convert the line segment coordinates to mesh coordinate points.
    PhantomPoint[] vertices = new PhantomPoint[numSegments * 4];
		
		for (i = 0; i < numSegments; ++i)
		{
			vertices[0+i*4] = quadsSixPoint[i].points[0];
			vertices[1+i*4] = quadsSixPoint[i].points[1];
			vertices[2+i*4] = quadsSixPoint[i].points[2];
			vertices[3+i*4] = quadsSixPoint[i].points[3];
		}

		// Draws the payline
		paylineDrawable.DrawTexturedQuadsFromArray(SlotUtilityFunctions.GetPaylineColor(payline, slotType, 40), vertices, numSegments * 4);


		// Draws the payboxes
    RenderTransform rt = new RenderTransform();
		PhantomRect rect = new PhantomRect(0, 0, payboxWidth, payboxHeight);


		for (i = 0; i < symbolCount; ++i)
		{
      rt.color = SlotUtilityFunctions.GetPaylineColor(payline, slotType, 40);
			PhantomPoint tMid = SlotUtilityFunctions.GetSymbolMidPosition(i, SlotUtilityFunctions.GetPaylineShape(payline, slotType).GetRowForReel(i), slotType);

			rect.x = tMid.x - payboxWidth / 2;
			rect.y = tMid.y - payboxHeight / 2.0f;
			payboxDrawable.Draw(rect, rt);
		}
	}
	

	/**
	 * Informs the renderer that the last payline changed time has been set.  This
	 * allows the game framework to inform the renderer that it may wish to keep
	 * the framerate higher for a time (using rendering trickery).
	 */
	public override void SetLastPaylineChangedTime()
	{
		fLastPaylineChangedTime = PhantomUtil.PhantomGetTimeMS();
	}
protected PhantomTexture paylineDrawable;
// The paybox texture to use for non-hexagon slots
protected PhantomTexture payboxDrawable;
protected float fLastPaylineChangedTime;
public SlotTypes slotType;




}
