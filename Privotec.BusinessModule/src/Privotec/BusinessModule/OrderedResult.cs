/*
 * OrderedResult pairs a list of securities with an integer Total. SortParam holds a sort order and
 * field and defines equality on the order and the field's FieldID, so equal sorts can share a
 * dictionary key.
 */
using Privotec.Core;
using System.Collections.Generic;

namespace Privotec.BusinessModule
{
    public class OrderedResult
    {
        public List<Security> Securities { get; set; }
        public int Total { get; set; }
        public OrderedResult()
        {
        }
    }
    public class SortParam
    {
        public SortOrder SortOrder { get; set; }
        public Field SortField { get; set; }

        public SortParam(SortOrder order, Field field)
        {
            this.SortOrder = order;
            this.SortField = field;
        }
        /// <summary>
        /// Copies order and sort_by from the arguments.
        /// </summary>
        public static SortParam FormSortArgs(SortArgs sortArgs)
        {
            var sortParam = new SortParam(sortArgs.order, sortArgs.sort_by);
            return sortParam;
        }
        public override int GetHashCode()
        {
            // Shifting the field hash by 4 bits keeps it from simply cancelling against the
            // order's hash in the XOR.
            int hash = (this.SortOrder.GetHashCode()) ^ (this.SortField.FieldID.GetHashCode() << 4);
            return hash;
        }
        /// <summary>
        /// Only another SortParam with the same FieldID and order is equal; null and other types
        /// are not.
        /// </summary>
        public override bool Equals(object? obj)
        {
            SortParam? other = obj as SortParam;
            if (other != null)
            {
                if ((this.SortField.FieldID == other.SortField.FieldID)
               && (this.SortOrder == other.SortOrder))
                {
                    return true;
                }
            }
            return false;
        }

    }
}
