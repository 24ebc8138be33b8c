/// <summary>
/// Pool for effects, with its own static store apart from ItemPool's.
/// </summary>
public class EffectPool : Pool<EffectPool>
{
}
