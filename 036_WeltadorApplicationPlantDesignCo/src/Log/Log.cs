/*
 * Holds one immutable log entry: flow, type, level, short and long message and an identifier
 * string, with the local time taken when it is constructed. The constructor is internal, so only
 * code in the same assembly creates entries; other code reads them through getter-only properties.
 */
using System;

namespace Weltador.Application.PlantDesign.CommonControls.Log
{
	public class Log
	{
		private DateTime dateTime;
		private LogFlow flow;
		private LogType type;
		private LogLevel level;
		private string message;
		private string longMessage;
		private string guid;

		internal Log(LogFlow flow, LogType type, LogLevel level, string message, string longMessage, string guid)
		{
			this.dateTime = DateTime.Now;
			this.flow = flow;
			this.type = type;
			this.level = level;
			this.message = message;
			this.longMessage = longMessage;
			this.guid = guid;
		}

		public DateTime DateTime { get { return dateTime; } }
		public LogFlow Flow { get { return flow; } }
		public LogType Type { get { return type; } }
		public LogLevel Level { get { return level; } }
		public string Message { get { return message; } }
		public string LongMessage { get { return longMessage; } }
		public string ID { get { return guid; } }
	}
}
