/*
 * Tree node for one dimension item. It starts with the neutral image 9 and switches to the Good or
 * Bad image when the item has a performance indicator for the fact map's selected source type.
 * Nodes order by the item's DisplayOrder.
 */
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using System;

namespace Weltador.Application.ExcelReporter.MetaDataModel
{
    public class DimensionItemTreeNode : MetaDataItemTreeNode, IComparable
    {
        public DimensionItemTreeNode(DimensionItem item, bool visibleOnly, IDataSourceFilter filter, FactMap factMap)
            : base(item, visibleOnly, filter)
        {
            this.ImageIndex = 9; 
            this.SelectedImageIndex = 9;

            PerformanceIndicator indicator = item.GetPerformanceIndicator(factMap.SelectedSourceType);
            if (indicator != null)
            {
                SetPerformanceIndicator(indicator.ItemHintIndicator.ToString());
            }
        }
        /// <summary>
        /// Matches the indicator by its enum name string. Good gives image 10, Bad gives 11, and
        /// Normal or any other text falls back to 9.
        /// </summary>
        public void SetPerformanceIndicator(string indicator)
        {
            if (indicator == PerformanceIndicatorType.Good.ToString())
            {
                this.ImageIndex = 10;
                this.SelectedImageIndex = 10;
            }
            else if (indicator == PerformanceIndicatorType.Bad.ToString())
            {
                this.ImageIndex = 11;
                this.SelectedImageIndex = 11;
            }
            else if (indicator == PerformanceIndicatorType.Normal.ToString())
            {
                this.ImageIndex = 9;
                this.SelectedImageIndex = 9;
            }
            else
            {
                ImageIndex = 9;
                SelectedImageIndex = 9;
            }
        }
                        
        /// <summary>
        /// Because the class declares IComparable again, IComparable calls reach this method rather
        /// than the base CompareTo. obj must be exactly a DimensionItemTreeNode, so an instance of
        /// a subclass throws InvalidOperationException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj.GetType() != typeof(DimensionItemTreeNode))
            {
                throw new System.InvalidOperationException();
            }
            DimensionItemTreeNode node = obj as DimensionItemTreeNode;
            return this.MetaItem.DisplayOrder.CompareTo(node.MetaItem.DisplayOrder);
        }
    }
}
