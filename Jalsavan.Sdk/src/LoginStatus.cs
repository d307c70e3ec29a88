/*
 * Shared login state: an integer lock flag that ResetLocker sets back to 0 atomically, and a
 * LoginProcess that passes progress text to OutPut subscribers as the sender.
 */
using System;
using System.Threading;

namespace Jalsavan.Sdk
{
    public static class LoginStatus
    {
        public static int LoginingLocker = 0;
        public static LoginProcess Process = new LoginProcess();

        public static void ResetLocker()
        {
            Interlocked.Exchange(ref LoginingLocker, 0);
        }
    }

    public class LoginProcess
    {
        public void Write(string value)
        {
            OutPut?.Invoke(value, null);
        }

        public event EventHandler OutPut;
    }
}
