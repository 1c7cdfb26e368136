/*
 * Lazily created singleton that groups each car's unlock record with its body and roof color
 * records. These are held in one dictionary keyed by car id. Callers use it to advance unlock
 * progress, fetch the records, or ask whether an item is unlocked, and each call is forwarded to
 * the matching ACar or AColor. Every lookup indexes the dictionaries directly, so an unknown car
 * id or color index throws KeyNotFoundException.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;


public class PropertyManager
{
    /// <summary>
    /// Holds one car's data; the body and roof color dictionaries are keyed by color index.
    /// </summary>
    private class AUnlockInfo
    {
        public ACar car;
        public Dictionary<int, AColor> bodycolors = new Dictionary<int, AColor>();
        public Dictionary<int, AColor> roofcolors = new Dictionary<int, AColor>();
    }

    private static PropertyManager _instance;
    private Dictionary<int, AUnlockInfo> AllCarinfo = new Dictionary<int, AUnlockInfo>();

    public static PropertyManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PropertyManager();
            }
            return _instance;
        }
    }

    public PropertyManager()
    {

        TextInit();
    }
    public int GetUnlockCarCount()
    {
        int i = 0;
        // Counts the cars whose IsGet holds. With counts 3/3, 1/3 and a None-type car, the result
        // is 2.
        foreach (int key in AllCarinfo.Keys)
        {
            if (AllCarinfo[key].car.IsGet())
            {
                i++;
            }
        }
        return i;
    }
    private void TextInit()
    {
    }


    //解决一次car
    public void UnlockCarOnce(int _carid)
    {
        // This goes through ACar.UnlockingOnce, so the new count is written to PlayerPrefs
        // immediately.
        AllCarinfo[_carid].car.UnlockingOnce();
    }
    //解决一次body
    public void UnlockBodyColorOnce(int _carid, int index)
    {
        AllCarinfo[_carid].bodycolors[index].UnlockingOnce();
    }
    //解决一次roof
    public void UnlockRoofColorOnce(int _carid, int index)
    {
        AllCarinfo[_carid].roofcolors[index].UnlockingOnce();
    }

    public ACar GetCarInfo(int id)
    {
        return AllCarinfo[id].car;
    }
    
    public AColor GetBodyColorInfo(int id, int index)
    {
        return AllCarinfo[id].bodycolors[index];
    }
    
    public AColor GetRoofColorInfo(int id, int index)
    {
        return AllCarinfo[id].roofcolors[index];
    }

    public bool IsGetThisCar(int id)
    {
        if (AllCarinfo[id].car.IsGet())
        {
            return true;
        }
        return false;
    }

    public bool IsGetBodyColor(int id, int index)
    {
        if (AllCarinfo[id].bodycolors[index].IsGet())
        {
            return true;
            
        }
        return false; 
    }

    public bool IsGetRoofColor(int id, int index)
    {
        if(AllCarinfo[id].roofcolors[index].IsGet())
        {
            return true;
            
        }
        return false;
    }
}
