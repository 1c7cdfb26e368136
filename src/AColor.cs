/*
 * Tracks unlock progress for one color slot of a car and persists it in PlayerPrefs under a key
 * made from the car id and the slot index. It follows the same parse, load, fire and increment
 * flow as the car unlock, with UnlockDiamond as the extra value for the ColorSeries type.
 */
using UnityEngine;

public class AColor : AProperty
{
    internal GameEvent OnUnlockOnce;

    public AColor(int _carid, int index, string unlockCondition)
    {
        indexid = index;
        // "ColorSeries|2|30" yields targetCount 2, unlockType ColorSeries and UnlockDiamond 30;
        // any other type reads only the first two parts.
        var conditions = unlockCondition.Split('|');
        carId = _carid;
        targetCount = int.Parse(conditions[1]);
        unlockType = (UnlockType) System.Enum.Parse(typeof(UnlockType), conditions[0]);
        if (unlockType == UnlockType.ColorSeries)
            UnlockDiamond = int.Parse(conditions[2]);

        // carId and indexid are assigned above this line, because SaveUnlock needs both to form
        // its key.
        currentCount = SaveUnlock;
    }

    internal int carId;
    internal int indexid;
    internal int UnlockDiamond;

    //这个汽车已经解锁的个数
    internal int SaveUnlock
    {
        get
        {
            // For car 4, index 1 the key is "Unlock4:1", which is distinct from the car's own key
            // "Unlock4".
            currentCount = PlayerPrefs.GetInt("Unlock" + carId + ":" + indexid, 0);
            return currentCount;
        }
        set
        {
            currentCount = SaveUnlock;
            if (currentCount != value)
            {
                //存储
                PlayerPrefs.SetInt("Unlock" + carId + ":" + indexid, value);
                PlayerPrefs.Save();
                currentCount = value;
            }
        }
    }

    public override void UnlockingOnce()
    {
        if (OnUnlockOnce != null)
        {
            // The event fires before the count is raised and saved.
            OnUnlockOnce();
        }

        SaveUnlock++;
    }

    internal UnlockType GetUnlockType
    {
        get { return unlockType; }
    }
}
