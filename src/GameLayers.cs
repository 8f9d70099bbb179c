/*
 * Draw orders of the game's own sprites on the 2D layer, cast to int where a sprite's order is set.
 */
public enum GameLayers
{
	CONTROL_BUTTON = 8
}
