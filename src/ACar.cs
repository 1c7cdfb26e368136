/*
 * Tracks how many times one car's unlock condition has been met and stores that count in
 * PlayerPrefs under "Unlock" plus the car id. The constructor parses the condition string and
 * loads the saved count. UnlockingOnce raises OnUnlockOnce and adds one to the stored count, and
 * AProperty.IsGet compares that count with targetCount.
 */
using UnityEngine;

public class ACar : AProperty
{
    internal GameEvent OnUnlockOnce;

    public ACar(string unlockCondition, int _id)
    {
        // "CarSeries|3|500" gives unlockType CarSeries, targetCount 3 and goldCount 500; other
        // types need only two parts, and an unknown type name or a non-numeric count throws.
        var conditions = unlockCondition.Split('|');
        unlockType = (UnlockType) System.Enum.Parse(typeof(UnlockType), conditions[0]);
        targetCount = int.Parse(conditions[1]);

        if (unlockType == UnlockType.CarSeries)
            goldCount = int.Parse(conditions[2]);
        // carId has to be set before SaveUnlock is read, because the PlayerPrefs key is built from
        // it.
        carId = _id;
        currentCount = SaveUnlock;
    }

    internal int carId;
    internal int goldCount;

    //这个汽车已经解锁的个数
    internal int SaveUnlock
    {
        get
        {
            currentCount = PlayerPrefs.GetInt("Unlock" + carId, 0);
            return currentCount;
        }
        set
        {
            // The stored value is re-read first and written only when it differs, so SaveUnlock++
            // turns a stored 2 into 3 and saves it at once.
            currentCount = SaveUnlock;
            if (currentCount != value)
            {
                //存储
                PlayerPrefs.SetInt("Unlock" + carId, value);

                PlayerPrefs.Save();
                currentCount = value;
            }
        }
    }

    public override void UnlockingOnce()
    {
        if (OnUnlockOnce != null)
        {
            // Handlers run before the increment, so they see the old count.
            OnUnlockOnce();
        }
        SaveUnlock++;
    }

    internal UnlockType GetUnlockType
    {
        get { return unlockType; }
    }
}
