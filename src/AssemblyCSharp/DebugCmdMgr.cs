/*
 * Keeps a table of named debug commands and runs them from a typed line. The constructor registers
 * help. EvalInputString splits the line on single spaces, lowercases the first word as the command
 * name and the rest as arguments, logs the line to DebugConsole and calls the handler, or logs an
 * unknown-command notice.
 */
using UnityEngine;
using System;
using System.Collections;

namespace AssemblyCSharp
{
    class DebugCmdMgr
    {        
        public delegate void DebugCommand( params string[] args);
        /// <summary>
        /// Keys are lowercased command names; values are DebugCommand delegates.
        /// </summary>
        private Hashtable _cmdTable = new Hashtable();

        public DebugCmdMgr()
        {
            RegisterCommandCallback("help", CMDHelp);
        }

        public void RegisterCommandCallback( string commandString, DebugCommand commandCallback )
        {
            // Hashtable.Add throws if a name is registered twice, even differing only in case,
            // e.g. "Help" after the built-in "help".
            _cmdTable.Add(commandString.ToLower(), new DebugCommand(commandCallback));
        }

        public void EvalInputString( string inputString )
        {
            // StringSplitOptions.None keeps empty pieces, so "help  x" with two spaces gives the
            // arguments "" and "x".
            string[] cmUnits = inputString.Split(new string[] { " " }, StringSplitOptions.None);
            // One slot fewer than the pieces, since the first is the command name; "help" alone
            // gives zero arguments.
            string[] arrParam = new string[cmUnits.Length-1];
            for (int i = 0; i < arrParam.Length; i++ )
            {
                arrParam[i] = cmUnits[i+1].ToLower();
            }

            if (_cmdTable.ContainsKey(cmUnits[0].ToLower()))
            {
                DebugConsole.Instance.Log(inputString, DebugConsole.MessageType.Command);
                ((DebugCommand)_cmdTable[cmUnits[0].ToLower()])(arrParam);
            }
            else
            {
                DebugConsole.Instance.Log("***Unknown Command***", DebugConsole.MessageType.Asserts);
            }
        }

        //自定义命令
        //功能  、参数
        //在这里处理命令

        public void CMDHelp( params string[] args )
        {
            DebugConsole.Instance.Log("showCollid: 显示碰撞", DebugConsole.MessageType.Log);
        }

        public void CMDOpenAll( params string[] args)
        {
            // Each call flips IsOpenAll.
            DebugConsole.Instance.IsOpenAll = !DebugConsole.Instance.IsOpenAll;
        }

        public void GMCMDAddMonster(params string[] args)
        {
           
        }

        public void GMPmdTest( params string[] args)
        {
        }
    }
}
