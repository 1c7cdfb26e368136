/// <summary>
/// Base for unlockable items: IsGet is true once currentCount reaches targetCount or the type is
/// None; the base UnlockingOnce only counts in memory.
/// </summary>
public abstract class AProperty
{
    internal int currentCount;
    internal int targetCount;
    protected UnlockType unlockType;

    public virtual void UnlockingOnce()
    {
        currentCount++;
    }

    public virtual bool IsGet()
    {
        if (currentCount >= targetCount || unlockType == UnlockType.None)
        {
            return true;
        }
        return false;
    }
}
