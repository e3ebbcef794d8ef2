/// <summary>
/// Press state of the battle controls; nothing reads it yet.
/// </summary>
public class PressData
{
}
