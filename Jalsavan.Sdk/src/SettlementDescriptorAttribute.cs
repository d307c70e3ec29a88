/*
 * Attribute allowed on any target that records a capital code and a settlement field name; only
 * its constructor sets them.
 */
using System;
using System.Linq;

namespace Jalsavan.Sdk
{
    [AttributeUsage(AttributeTargets.All)]
    public class SettlementDescriptorAttribute : Attribute
    {
        public string CapitalCode { get; private set; }
        public string SettleFieldName { get; private set; }

        public SettlementDescriptorAttribute(string capitalCode, string settleFieldName)
        {
            CapitalCode = capitalCode;
            SettleFieldName = settleFieldName;
        }
    }
}
