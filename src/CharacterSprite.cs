/// <summary>
/// Holds a sprite's source rectangle, its drawing offset and its horizontal advance, all as
/// integers.
/// </summary>
public struct CharacterSprite
{
    public int x;
    public int y;
    public int width;
    public int height;
    public int offsetX;
    public int offsetY;
    public int xAdvance;
}
