/*
 * The debug console: keeps the lines logged to it and the watched variables by name, and writes
 * each line to the Unity log with its message type.
 */
using System.Collections.Generic;
using UnityEngine;

class DebugConsole
{
    public enum MessageType
    {
        Command,
        Asserts,
        Log,
    }

    private static DebugConsole instance;
    internal List<string> messages = new List<string>();
    internal Dictionary<string, WatchVar> watchVars = new Dictionary<string, WatchVar>();

    /// <summary>
    /// Whether every panel of the console is open.
    /// </summary>
    public bool IsOpenAll;

    public static DebugConsole Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DebugConsole();
            }
            return instance;
        }
    }

    public void Log(string message, MessageType type)
    {
        messages.Add(message);
        Debug.Log("[" + type + "] " + message);
    }

    /// <summary>
    /// A second watch under the same name replaces the first.
    /// </summary>
    public void AddWatchVarToTable(string name, WatchVar watchVar)
    {
        watchVars[name] = watchVar;
    }
}
