/*
 * Holds one log message and its stack trace and formats both as two labeled lines.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// 记录日志内容
/// </summary>

public class LogInfo
{	
	private string m_logInfo = string.Empty;	//日志内容
	private string m_stackTrack = string.Empty;	//代码段位置

	public LogInfo(){}


	public LogInfo(string loginfo, string stackTrack, LogType logType )
	{
		m_logInfo = loginfo;
		m_stackTrack = stackTrack;

	}

	//格式化输出
	public string LogToString()
	{
		string retLogInfo = string.Empty;

		StringBuilder rLogInfo = new StringBuilder();

		// Message "x" with trace "y" gives "LogContent[x]" then, on the next line,
		// "StackTrack[y]".
		rLogInfo.AppendFormat("LogContent[{0}]\n", m_logInfo);
		rLogInfo.AppendFormat("StackTrack[{0}]", m_stackTrack);
		retLogInfo = rLogInfo.ToString();
		return retLogInfo;
	}
}
