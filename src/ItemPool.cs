/// <summary>
/// Pool for items, with its own static store apart from EffectPool's.
/// </summary>
public class ItemPool : Pool<ItemPool>
{
}
