using System.Reflection;
using System.Runtime.InteropServices;

namespace Program.Tests.TradingApis
{
    // Plays the native side: hands a wrapper the native objects its lost request half would have created.
    internal static unsafe class NativeSide
    {
        public static void Attach<T>(object wrapper, string field) where T : unmanaged
        {
            void* p = NativeMemory.AllocZeroed((nuint)sizeof(T));
            Field(wrapper, field).SetValue(wrapper, Pointer.Box(p, typeof(T*)));
        }

        public static bool Holds(object wrapper, string field)
        {
            return Pointer.Unbox(Field(wrapper, field).GetValue(wrapper)) != null;
        }

        private static FieldInfo Field(object wrapper, string name)
        {
            return wrapper.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }
    }
}
