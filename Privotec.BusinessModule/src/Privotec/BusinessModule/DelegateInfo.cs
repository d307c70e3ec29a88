/*
 * Holds a subscriber method's name and a declaring-type hash string.
 */
using System;

namespace Privotec.BusinessModule
{
    public class DelegateInfo
    {
        public string DeclyHash { get; set; }
        public string MethodName { get; set; } = String.Empty;
    }
}
