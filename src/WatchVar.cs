using UnityEngine;

// Here we define a group of classes that the user can watch.

// Base class.  Inherit from this to define a variable watch type.
//! [class][public] WatchVar
//! 
//! [file]
//!     DebugMode/WatchVar.cs
//!
//! [description][BEGIN]
//! Base class. Inherit from this to define a variable watch type.
//! [description][END]
//! 
public abstract class WatchVar
{
    /// <summary>
    /// Key shown by the debug console; the constructor replaces this default.
    /// </summary>
    string _name = "Default WatchVar";

    public WatchVar(string name)
    {
        _name = name;
    }

    /// <summary>
    /// Boxed current value; value types give a new box on every call.
    /// </summary>
    public abstract object GetValue();

    /// <summary>
    /// Renaming does not change the key the watch was registered under.
    /// </summary>
    public string Name
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
    }
}


//! [class][public] WatchFloat
//!
//! [file]
//!      Scripts/DebugMode/WatchVar.cs
//!
//! [description][BEGIN]
//!
//! [description][END]
//! 
public class WatchFloat : WatchVar
{
    float _value = 0;

    public WatchFloat(string name)
        : base(name)
    {
    }

    public float Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
        }
    }

    public override object GetValue()
    {
        return _value;
    }
}


//! [class][public] WatchInt
//!
//! [file]
//!      Scripts/DebugMode/WatchVar.cs
//!
//! [description][BEGIN]
//!
//! [description][END]
//! 
public class WatchInt : WatchVar
{
    int _value = 0;

    public WatchInt(string name)
        : base(name)
    {
    }

    public int Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
        }
    }

    public override object GetValue()
    {
        return _value;
    }
}


//! [class][public] WatchBool
//!
//! [file]
//!      Scripts/DebugMode/WatchVar.cs
//!
//! [description][BEGIN]
//!
//! [description][END]
//! 
public class WatchBool : WatchVar
{
    bool _value = false;

    public WatchBool(string name)
        : base(name)
    {
    }

    public bool Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
        }
    }

    public override object GetValue()
    {
        return _value;
    }
}

// variable that watches a string.
//! [class][public] WatchString
//!
//! [file]
//!      Scripts/DebugMode/WatchVar.cs
//!
//! [description][BEGIN]
//!
//! [description][END]
//! 
public class WatchString : WatchVar
{
    /// <summary>
    /// Starts as null until the first assignment, so GetValue can return null.
    /// </summary>
    string _value;

    public WatchString(string name)
        : base(name)
    {
    }

    public string Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
        }
    }

    public override object GetValue()
    {
        return _value;
    }
}
