using System;
using System.IO;
using System.Reflection;
using MoonSharp.Interpreter;

namespace DataAdaptor
{
	public partial class CFunction
	{
		/// <summary>
		/// Runs the Lua configuration file and calls its function sFuncName(sParam); its result comes back as a string.
		/// </summary>
		public static bool CallLua(string sCfgPath, string sFuncName, string sParam, ref string sResult) {
			try {
				Script script = new Script();
				script.DoString(File.ReadAllText(sCfgPath));
				DynValue ret = script.Call(script.Globals.Get(sFuncName), sParam);
				sResult = ret.CastToString() ?? "";
				return true;
			} catch (Exception) {
				return false;
			}
		}

		/// <summary>
		/// File name of the program's own module.
		/// </summary>
		public static string GetModuleName() {
			Assembly entry = Assembly.GetEntryAssembly();
			return entry == null ? "" : Path.GetFileName(entry.Location);
		}
	}
}
