/// <summary>
/// Holds whether the aim line may show; Force1 clears it for a shot and sets it back once the striker
/// is placed again.
/// </summary>
public class LaserReflection1
{
    public static bool shotconf = true;
}
