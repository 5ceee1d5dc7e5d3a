/*
 * Appends a message to a fixed log file path and discards any exception, so a failed write does
 * not reach the caller.
 */
using System.IO;
using System.Windows.Forms;

namespace OskKeyboard
{
	/// <summary>
	/// Log用クラス
	/// </summary>
	public class Log
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void LogInfo(string mes)
		{
			try
			{
                File.AppendAllText( "C:/PC/MyKeyboard.log", mes );
			}
			catch { }
		}

	}
}
