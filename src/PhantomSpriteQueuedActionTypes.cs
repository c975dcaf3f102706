public enum PhantomSpriteQueuedActionTypes
{
	FADE,					//This changes the fade over time
	MOVE,					//This performs a direct relative move on the object
	TILE_MAP_ANIMATION,		//This cycles through all frames inside a tile map
	SET_VISIBLE,			//Sets the PhantomSpriteRenderer's visiblity (this itself does not affect child objects)
	CROSS_FADE,				//Like fade but uses alpha of end sprite instead of a blendOp
	SCALE,					//Change scale of sprite in all dimensions in an animated fashion
	SCALE_X,				//Change scale of sprite in the x axis in an animated fashion
	SCALE_Y,				//Change scale of sprite in the y axis in an animated fashion
	ROTATE,					//Rotate the sprite clockwise around z-axis at its own origin for a specified degree range
	ANIMATED_CLIP,			//Crop out a texture rectangle at a growing rate
	START_ANIMATION,		//Set's PhantomSprite's isAnimated flag to true waits a certain amount of time, then sets it false
	STOP_ANIMATION,			//Sets PhantomSprite's isAnimated flag to false immediately, thus stopping animations that are on a loop
	HORIZONTAL_FLIP,		//Flip the render state horizontally after a specified amount of time
	VERTICAL_FLIP,			//Flip the render state vertically after a specified amount of time
	SKEWED_PARABOLA,		//Follow a curve modeled as an a*(x^b) + c but with different exponents to the left and right of the apex
	MOTION_BLUR,			//Passes some magnitude of blur that will be slowly interpolated to zero
	STATIC_BLUR,			//Passes some magintude of blur that is set for a fixed time then disappears
	PLAY_SOUND,				//Passes a sound file that will be played
	FADE_IN_SOUND,			//Fades in a sound over some duration
	FADE_OUT_SOUND,			//Fades out a sound over some duration
	CHANGE_TEXT,			//Changes the text
	DUMMY_ACTION,			//Dummy action that does sweet nothing
}
