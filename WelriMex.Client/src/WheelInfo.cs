/// <summary>
/// Pairs a wheel id with its position on the machine.
/// </summary>
public class WheelInfo
{
    public int wheelId;
    public int pos;
}
