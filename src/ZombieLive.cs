/// <summary>
/// Hit total of the Zombie enemy, raised by the Hit message as the Meshen's is.
/// </summary>
public class ZombieLive : TargetMSP {
}
