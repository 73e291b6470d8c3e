using System;
using System.Collections.Generic;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    /// <summary>
    /// Compares WriteBackItems based on DisplayOrder that has been specified in WriteBack or metadata item
    /// </summary>
    internal class WriteBackFieldComparer : Comparer<string>
    {
        #region Methods
        /// <summary>
        /// Override the CompareTo to return -1, 0 or 1 based on the order
        /// </summary>
        /// <param name="field1">Field 1</param>
        /// <param name="field2">Field 2</param>
        /// <returns>-1, 0, or 1 based on compare</returns>
        public override int Compare(string field1, string field2)
        {
            MetaDataItem item1 = BrSystemTemplate.Instance.GetMetaDataItem(field1);
            MetaDataItem item2 = BrSystemTemplate.Instance.GetMetaDataItem(field2);

            // Fields without a metadata item sort after all fields that have one, and among
            // themselves by an ordinal name comparison.
            if (item1 == null || item2 == null)
            {
                if (item1 != null)
                {
                    return -1;
                }
                if (item2 != null)
                {
                    return 1;
                }
                return string.Compare(field1, field2, StringComparison.Ordinal);
            }

            // A display order of -1 means unordered, and those items sort after all ordered ones,
            // tying among themselves by the item's own CompareTo.
            if (item1 != null && item1.WbDisplayOrder == -1)
            {
                if (item2 != null && item2.WbDisplayOrder == -1)
                {
                    return item1.CompareTo(item2);
                }
                return 1;
            }
            if (item2 != null && item2.WbDisplayOrder == -1)
            {
                return -1;
            }
            if (item1 != null && item2 != null)
            {
                // Lower display order sorts first; for example, 2 and 5 give -3. Equal orders fall
                // back to the item comparison.
                int order = item1.WbDisplayOrder - item2.WbDisplayOrder;
                return order != 0 ? order : item1.CompareTo(item2);
            }
            // Not reached, since pairs with a missing metadata item are decided above.
            return 0;
        }

        #endregion
    }
}
