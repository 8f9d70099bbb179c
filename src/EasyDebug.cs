using UnityEngine;
using System.Diagnostics;

/// <summary>
/// Easy debug allows logging visible to console, only when ALLOW_DEBUG_LOGGING is defined.
/// </summary>
public class EasyDebug : MonoBehaviour {

	//characters printed above and below the message.
	const string DEFAULT_CHAR = ":";

    /// <summary>
    /// Log with the default DEFAULT_CHAR symbol.
    /// </summary>
	[Conditional("ALLOW_DEBUG_LOGGING")]
	public static void Log(string _message){
		string edges = DEFAULT_CHAR;

		string lineSymbols = "\n" + edges + edges + edges + edges + edges + "\n";
		
		string edgedMessage = lineSymbols + _message + lineSymbols;

        UnityEngine.Debug.Log(edgedMessage);
	}

    //log with custom DEFAULT_CHAR symbol.
	[Conditional("ALLOW_DEBUG_LOGGING")]
	public static void Log(string _lineSymbol,string _message){
		string lineSymbols = "\n" + _lineSymbol + _lineSymbol + _lineSymbol + _lineSymbol + _lineSymbol + "\n";

		string edgedMessage = lineSymbols + _message + lineSymbols;
		
		UnityEngine.Debug.Log(edgedMessage);
	}

    //log with custom DEFAULT_CHAR symbol and String formatting with arguments.
    [Conditional("ALLOW_DEBUG_LOGGING")]
	public static void Log(string _lineSymbol,string _message,params object[] _arguments){
		string lineSymbols = "\n" + _lineSymbol + _lineSymbol + _lineSymbol + _lineSymbol + _lineSymbol + "\n";
		
		string edgedMessage = lineSymbols + _message + lineSymbols;

		UnityEngine.Debug.Log(string.Format(edgedMessage,_arguments));
	}
}
