/*
 * Runs ComHost.exe under mono inside xvfb-run, feeding it a script file of commands, and asserts
 * on lines of its standard output. HostDir locates the newest built host under
 * examples/WinFormEcho/bin. RunHost writes the script to a temporary file, starts the host in that
 * directory with components.lua, waits up to two minutes and returns the output split into lines.
 * Each test sends create, method, event, result, notify or sleep lines. It then checks what the
 * component printed, what it sent to the core and what codes came back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Xunit;

namespace Program.Tests.Adaptor
{
    /// <summary>
    /// Components run where WinForms runs here: the host stand-in (net48) under Mono and Xvfb loads the
    /// example WinForms component through the adaptor, and its output tells what reached whom.
    /// Needs mono, xvfb-run and a built examples/WinFormEcho.
    /// </summary>
    public class ComponentHostTests
    {
        /// <summary>
        /// Create line: command, component name as listed in components.lua, instance id, then JSON
        /// naming the namespace and class to build.
        /// </summary>
        private const string Create1 = "create EchoForm echo1 {\"namespace\":\"WinFormEcho\",\"class\":\"EchoForm\"}";
        private const string Create2 = "create EchoForm echo2 {\"namespace\":\"WinFormEcho\",\"class\":\"EchoForm\"}";

        /// <summary>
        /// CallerFilePath fills source with this file's compile-time path,
        /// tests/Program.Tests/Adaptor/ComponentHostTests.cs. Its directory plus three ".." levels
        /// reaches the repository root.
        /// </summary>
        private static string HostDir([CallerFilePath] string source = "")
        {
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", "..", ".."));
            string bin = Path.Combine(root, "examples", "WinFormEcho", "bin");
            // There may be several builds under bin, for example per configuration.
            // OrderByDescending on write time picks the most recent one.
            string host = Directory.Exists(bin)
                ? Directory.GetFiles(bin, "ComHost.exe", SearchOption.AllDirectories).OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault()
                : null;
            // Fails with a readable message instead of a null path further on.
            Assert.True(host != null, "examples/WinFormEcho is not built");
            return Path.GetDirectoryName(host);
        }

        private static string[] RunHost(params string[] script)
        {
            string dir = HostDir();
            string file = Path.Combine(Path.GetTempPath(), "comhost-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(file, script);
            try
            {
                // -n: a display of its own, apart from other X servers started at the same time
                var psi = new ProcessStartInfo("xvfb-run", "-a -n " + new Random().Next(100, 30000) + " mono ComHost.exe components.lua \"" + file + "\"")
                {
                    WorkingDirectory = dir,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                };
                using (Process p = Process.Start(psi))
                {
                    // Both streams are read asynchronously before waiting. If either pipe filled
                    // up unread, the host would block and WaitForExit would run out its time.
                    var output = p.StandardOutput.ReadToEndAsync();
                    var err = p.StandardError.ReadToEndAsync();
                    // 120000 ms is two minutes.
                    bool exited = p.WaitForExit(120000);
                    if (!exited)
                    {
                        // Kill(true) ends the whole tree (xvfb-run, the X server and mono). The
                        // second WaitForExit lets the stream reads finish before their Result is
                        // used.
                        p.Kill(true);
                        p.WaitForExit();
                    }
                    Assert.True(exited && p.ExitCode == 0, "host failed: " + output.Result + err.Result);
                    // Splits on '\n' and trims a trailing '\r', so the exact-line Contains checks
                    // work with either line ending.
                    return output.Result.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CreateRunsTheComponentAndItsSeteventReachesCore()
        {
            // The same instance id is created twice. The first create gives 0 and the second is
            // expected to give -108.
            string[] output = RunHost(Create1, Create1);

            Assert.Contains("create echo1 -> 0", output);
            Assert.Contains("echo1 -> core: method setevent sync {event=[quote]}", output);
            Assert.Contains("[echo1] OnInitComponet", output);
            Assert.Contains("core => echo1: event load_com_succ -> 0 {}", output);
            Assert.Contains("create echo1 -> -108", output);
        }

        [Fact]
        public void CreateOfAClassTheModuleLacksLeavesTheHostRunning()
        {
            // The module has no NoSuchForm class. The host is expected to report "no setevent" for
            // that instance and still create echo1 afterwards.
            string[] output = RunHost("create EchoForm nosuch1 {\"namespace\":\"WinFormEcho\",\"class\":\"NoSuchForm\"}", Create1);

            Assert.Contains("create nosuch1: no setevent", output);
            Assert.Contains("[echo1] OnInitComponet", output);
        }

        [Fact]
        public void MessagesReachTheComponentsHandlers()
        {
            // Message line form: type, sync or async, instance, source, function, then key=value
            // payload. A value without '=' appears as the bare key.
            string[] output = RunHost(Create1,
                "method sync echo1 core settext text=hello",
                "method async echo1 core refresh text=now",
                "event async echo1 core quote text=IF2501",
                "result async echo1 other text",
                "notify sync echo1 core settext text=x");

            Assert.Contains("[echo1] HandleMethod core settext hello", output);
            Assert.Contains("core => echo1: method settext -> 0 {reply=ok, text=hello}", output);
            Assert.Contains("[echo1] HandleMethodAsync core refresh now", output);
            Assert.Contains("[echo1] HandleEvent core quote IF2501", output);
            Assert.Contains("[echo1] HandleMethodResp other text", output);
            // A notify is expected to get -101 even for a function that answers 0 as a method.
            Assert.Contains("core => echo1: notify settext -> -101 {text=x}", output);
        }

        [Fact]
        public void ComponentSendsToCoreAndToAnotherComponent()
        {
            string[] output = RunHost(Create1, Create2,
                "method sync echo1 core settext text=hello",
                "method async echo1 core send to=core",
                "method async echo1 core send to=echo2");

            // Expected to follow the sync settext: echo1 subscribes to the quote event through the
            // core.
            Assert.Contains("echo1 -> core: method sub sync {event={eventlevel=0, eventname=quote, objname=}}", output);
            Assert.Contains("echo1 -> core: method text async {text=hello}", output);
            Assert.Contains("echo1 -> echo2: method text async {text=hello}", output);
            Assert.Contains("[echo2] HandleMethodAsync echo1 text hello", output);
            // echo2's answer to the call from echo1 is expected to come back with 0.
            Assert.Contains("echo2 answered text -> 0", output);
        }

        [Fact]
        public void ClosingTheComponentTellsCoreAndUnregistersIt()
        {
            string[] output = RunHost(Create1,
                "method sync echo1 core close",
                "sleep 3000",
                "method sync echo1 core settext text=late");

            Assert.Contains("echo1 -> core: method prepare_close_com async {}", output);
            Assert.Contains("[echo1] OnCloseComponent", output);
            Assert.Contains("core => echo1: method prepare_close_com -> 0 {}", output);
            Assert.Contains("echo1 -> core: method unregister_com sync {}", output);
            Assert.Contains("core => echo1: method settext -> -107 {text=late}", output);
        }
    }
}
