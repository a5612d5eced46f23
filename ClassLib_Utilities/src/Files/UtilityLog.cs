/*
 * Holds two named text logs, one for errors and one for events, created once by the static
 * constructor and shared through read-only accessors.
 */
using ClassLib_Utilities.Log;

namespace ClassLib_Utilities.Files
{
	static class UtilityLog
	{
		private static CLogTxt _ErrorLog;
		private static CLogTxt _EventLog;

		internal static CLogTxt ErrorLog
		{
			get { return _ErrorLog; }
		}

		internal static CLogTxt EventLog
		{
			get { return _EventLog; }
		}

		static UtilityLog()
		{
			_ErrorLog = new CLogTxt("UtilityErrorLog");
			_EventLog = new CLogTxt("UtilityEventLog");
		}
	}
}
