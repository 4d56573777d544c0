/// <summary>An infinite object that the player can run into: obstacles and pick-ups.</summary>
public class CollidableObject : InfiniteObject
{
}
