/*
 * Tests CFunction.CallLua, which runs a named function from a Lua file with one string argument,
 * returns true on success and writes the result as text into a ref string. Each test instance
 * works in its own temporary directory, which Dispose removes. Config writes each script to a new
 * file there.
 */
using System;
using System.IO;
using DataAdaptor;
using Xunit;

namespace Program.Tests.Adaptor
{
    public class LuaConfigTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "adaptor-lua-" + Guid.NewGuid().ToString("N"));

        public LuaConfigTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        private string Config(string lua)
        {
            string path = Path.Combine(m_dir, Guid.NewGuid().ToString("N") + ".lua");
            File.WriteAllText(path, lua);
            return path;
        }

        [Fact]
        public void CallLuaReturnsTheFunctionsResult()
        {
            // Get reads a file-level local, so "abc" should come back as "mod:abc". Num returns
            // the number 42, which should arrive as the string "42".
            string cfg = Config("local prefix = 'mod:'\nfunction Get(p) return prefix .. p end\nfunction Num(p) return 42 end");
            string result = "";

            Assert.True(CFunction.CallLua(cfg, "Get", "abc", ref result));
            Assert.Equal("mod:abc", result);
            Assert.True(CFunction.CallLua(cfg, "Num", "", ref result));
            Assert.Equal("42", result);
        }

        [Fact]
        public void CallLuaFailsOnMissingFileBadLuaOrMissingFunction()
        {
            // Covers four failures in turn: a missing file, a syntax error, a missing function and
            // a function that raises error(). The value "kept" shows that none of them overwrites
            // result.
            string result = "kept";
            Assert.False(CFunction.CallLua(Path.Combine(m_dir, "none.lua"), "GetComponent", "", ref result));
            Assert.False(CFunction.CallLua(Config("function GetComponent( return 1 end"), "GetComponent", "", ref result));
            Assert.False(CFunction.CallLua(Config("function Other() return 1 end"), "GetComponent", "", ref result));
            Assert.False(CFunction.CallLua(Config("function GetComponent() error('no') end"), "GetComponent", "", ref result));
            Assert.Equal("kept", result);
        }
    }
}
