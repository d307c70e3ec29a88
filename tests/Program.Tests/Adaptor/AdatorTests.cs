/*
 * Checks two paths of the Adator singleton. First, creating a component that the Lua config's
 * GetComponent table does not list is refused with CORE_CALL_ERR_COMPONENT_NOTFIND. Second,
 * UnRegister forwards to whatever handler the core side has installed in Middle.dll and passes
 * that handler's return value back. Each test instance uses its own temporary config file, which
 * Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using CSharpAdaptor;
using DataAdaptor;
using Xunit;

namespace Program.Tests.Adaptor
{
    [Collection("Adator")]
    public class AdatorTests : IDisposable
    {
        /// <summary>
        /// Cdecl delegate with the handler shape SetCallHandler takes: destination, source, message
        /// type, function name, payload pointer and async flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int CoreHandler(string sDestName, string sSrcName, string sType, string sFuncName, IntPtr pParam, bool bAsyn);

        // the core's side of the Middle.dll stand-in (stubs/Middle, copied beside the tests)
        [DllImport("Middle.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetCallHandler(CoreHandler handler);

        private readonly string m_cfg = Path.Combine(Path.GetTempPath(), "adaptor-cfg-" + Guid.NewGuid().ToString("N") + ".lua");

        public void Dispose()
        {
            File.Delete(m_cfg);
        }

        [Fact]
        public unsafe void CreateOfAComponentTheConfigDoesNotNameIsRefused()
        {
            File.WriteAllText(m_cfg, "function GetComponent(p) return '{\"EchoForm\":\"WinFormEcho.dll\"}' end");
            Adator.Instance.SetComConfigPath(m_cfg);
            // SetComConfigPath has to come before Init, which reads the config through
            // GetComponent and is expected to return 0.
            Assert.Equal(0, Adator.Instance.Init());

            Assert.Equal(ComDefine.CORE_CALL_ERR_COMPONENT_NOTFIND, Adator.Instance.Create("NoSuchCom", "inst-unknown", "{}", null));
        }

        [Fact]
        public unsafe void UnRegisterTellsCoreThroughMiddle()
        {
            var calls = new List<string>();
            CoreHandler core = (d, s, t, f, p, a) =>
            {
                // Wraps the native payload pointer in a CSharpUIData to read the key "why" that
                // the caller set, then records one line per call.
                calls.Add(s + " -> " + d + ": " + t + " " + f + " " + a + " " + new CSharpUIData((void*)p).GetDataString("why"));
                // Returns 5 rather than 0, so the assertion proves that UnRegister hands back the
                // handler's own result.
                return 5;
            };
            var data = new CSharpUIData();
            data.SetData("why", "closed");
            SetCallHandler(core);
            try
            {
                Assert.Equal(5, Adator.Instance.UnRegister("inst-gone", data));
            }
            finally
            {
                // Clearing the handler in finally keeps a later call from reaching a delegate that
                // may be collected. KeepAlive roots core until then, because the native side holds
                // only a function pointer.
                SetCallHandler(null);
                GC.KeepAlive(core);
            }
            // Reads as follows: source inst-gone, destination core, type method, function
            // unregister_com, synchronous (False), payload why=closed, and exactly one call.
            Assert.Equal(new[] { "inst-gone -> core: method unregister_com False closed" }, calls);
        }
    }
}
