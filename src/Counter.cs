/// <summary>
/// Flags of the level's intro camera move, set by GameController once the camera has moved.
/// </summary>
public class Counter
{
    public static bool IsCameraAnimated;
    public static bool Complete;
}
