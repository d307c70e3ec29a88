// Stand-in for the native component core and its bridge: loads C# components through the adaptor, delivers messages to them and prints what they send.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using CSharpAdaptor;
using DataAdaptor;

namespace ComHost
{
	/// <summary>
	/// ComHost &lt;config.lua&gt; [script]: runs the script's lines (or standard input):
	///   create &lt;ComName&gt; &lt;InstanceName&gt; [info json]
	///   &lt;method|event|result|...&gt; &lt;sync|async&gt; &lt;dest&gt; &lt;src&gt; &lt;func&gt; [key=value ...]
	///   unregister &lt;InstanceName&gt;
	///   sleep &lt;ms&gt;
	/// </summary>
	public static unsafe class Host
	{
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int CallHandler(string sDestName, string sSrcName, string sType, string sFuncName, IntPtr pParam, bool bAsyn);

		[DllImport("Middle.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void SetCallHandler(CallHandler handler);

		private const int CreateTimeoutMs = 20000;
		private static readonly CallHandler _handler = OnCall;
		private static readonly object _lock = new object();
		private static readonly HashSet<string> _registered = new HashSet<string>();

		public static int Main(string[] args)
		{
			if (args.Length < 1) {
				Console.Error.WriteLine("usage: ComHost <config.lua> [script]");
				return 2;
			}
			SetCallHandler(_handler);
			Adator.Instance.SetComConfigPath(Path.GetFullPath(args[0]));
			Print("init -> " + Adator.Instance.Init());
			TextReader input = args.Length > 1 ? File.OpenText(args[1]) : Console.In;
			string line;
			while ((line = input.ReadLine()) != null) {
				line = line.Trim();
				if (line.Length > 0 && !line.StartsWith("#")) {
					Run(line);
				}
			}
			Print("exit");
			Environment.Exit(0);
			return 0;
		}

		private static void Print(string text)
		{
			lock (_lock) {
				Console.WriteLine(text);
				Console.Out.Flush();
			}
		}

		private static void Run(string line)
		{
			string[] words = line.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
			if (words[0] == "create" && words.Length >= 3) {
				Create(words[1], words[2], words.Length > 3 ? words[3] : "");
			} else if (words[0] == "unregister" && words.Length == 2) {
				Print("unregister " + words[1] + " -> " + Adator.Instance.UnRegister(words[1], new CSharpUIData()));
			} else if (words[0] == "sleep" && words.Length == 2) {
				Thread.Sleep(int.Parse(words[1]));
			} else {
				Send(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			}
		}

		/// <summary>
		/// Creates the component, waits until it has registered its events and tells it that it is loaded.
		/// </summary>
		private static void Create(string sComName, string sInstanceName, string sInfo)
		{
			int ret = Adator.Instance.Create(sComName, sInstanceName, sInfo, null);
			Print("create " + sInstanceName + " -> " + ret);
			if (ret != 0) {
				return;
			}
			lock (_lock) {
				DateTime end = DateTime.UtcNow.AddMilliseconds(CreateTimeoutMs);
				while (!_registered.Contains(sInstanceName) && DateTime.UtcNow < end) {
					Monitor.Wait(_lock, end - DateTime.UtcNow);
				}
				if (!_registered.Contains(sInstanceName)) {
					Console.WriteLine("create " + sInstanceName + ": no setevent");
					return;
				}
			}
			Deliver(sInstanceName, "core", "event", "load_com_succ", new CSharpUIData(), true);
		}

		private static void Send(string[] words)
		{
			if (words.Length < 5 || (words[1] != "sync" && words[1] != "async")) {
				Print("bad line: " + string.Join(" ", words));
				return;
			}
			CSharpUIData data = new CSharpUIData();
			for (int i = 5; i < words.Length; i++) {
				int eq = words[i].IndexOf('=');
				if (eq > 0) {
					data.SetData(words[i].Substring(0, eq), words[i].Substring(eq + 1));
				}
			}
			Deliver(words[2], words[3], words[0], words[4], data, words[1] == "async");
		}

		private static int Deliver(string sDestName, string sSrcName, string sType, string sFuncName, CSharpUIData data, bool bAsyn)
		{
			int ret = Adator.Instance.HandleCallback(sDestName, sSrcName, sType, sFuncName, data.GetUiData(), bAsyn);
			Print(sSrcName + " => " + sDestName + ": " + sType + " " + sFuncName + " -> " + ret + " " + Module1.DumpUIData(data.GetUiData()));
			return ret;
		}

		/// <summary>
		/// What a component sends through Middle.dll's Call: to "core", to all ("") or to another component.
		/// </summary>
		private static int OnCall(string sDestName, string sSrcName, string sType, string sFuncName, IntPtr pParam, bool bAsyn)
		{
			Print(sSrcName + " -> " + (sDestName.Length == 0 ? "*" : sDestName) + ": " + sType + " " + sFuncName + " " + (bAsyn ? "async " : "sync ") + Module1.DumpUIData((void*)pParam));
			if (sDestName == ComDefine.Core) {
				if (sFuncName == ComDefine.CORE_OPT_SETEVENT) {
					lock (_lock) {
						_registered.Add(sSrcName);
						Monitor.PulseAll(_lock);
					}
				} else if (sFuncName == ComDefine.CORE_OPT_PREPARE_CLOSE_COM) {
					// the core asks the component itself, then the bridge unregisters it
					if (Deliver(sSrcName, ComDefine.Core, ComDefine.CORE_METHOD, ComDefine.CORE_OPT_PREPARE_CLOSE_COM, new CSharpUIData(), false) == 0) {
						Print("unregister " + sSrcName + " -> " + Adator.Instance.UnRegister(sSrcName, new CSharpUIData()));
					}
				}
				return 0;
			}
			if (sDestName.Length == 0) {
				return 0;
			}
			int ret = Adator.Instance.HandleCallback(sDestName, sSrcName, sType, sFuncName, (void*)pParam, bAsyn);
			Print(sDestName + " answered " + sFuncName + " -> " + ret);
			return ret;
		}
	}
}
