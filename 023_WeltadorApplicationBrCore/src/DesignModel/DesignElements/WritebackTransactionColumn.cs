/*
 * Describes one column of a writeback transaction: which data set field it takes, the item it maps
 * to, and how it is labelled, ordered and shown. Exchange reads or writes the six values in a
 * fixed order.
 */
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.Interfaces;
 
namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
    public class WritebackTransactionColumn : IReportSerializeable
    {
        #region Properties

        public int FieldIndexInDataSet
        {
            get;
            set;
        }

        public string ItemId
        {
            get;
            set;
        }
        public string ItemName
        {
            get;
            set;
        }
        public string DisplayName
        {
            get;
            set;
        }
        public int DisplayOrder
        {
            get;
            set;
        }
        public bool IsVisible
        {
            get;
            set;
        }

        #endregion

        #region Constructors
        public WritebackTransactionColumn()
        {
        }
        #endregion
        
        #region Methods

        /// <summary>
        /// Exchange method
        /// </summary>
        public void Exchange(IReportSerializer serializer)
        {
            // No Start or End is called here, so the six values sit directly inside whatever
            // element the caller has open, and reading must follow this same order.
            FieldIndexInDataSet = serializer.Exchange("field_index", FieldIndexInDataSet);

            ItemId = serializer.Exchange("item_id", ItemId);
            ItemName = serializer.Exchange("item_name", ItemName);
            DisplayName = serializer.Exchange("display_name", DisplayName);
            DisplayOrder = serializer.Exchange("display_order", DisplayOrder);
            IsVisible = serializer.Exchange("is_visible", IsVisible);
        }

        #endregion
    }
}
