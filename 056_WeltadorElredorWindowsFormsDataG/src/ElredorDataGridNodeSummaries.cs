using System;
using System.Collections;
using System.Drawing;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// The group summaries (Sum, Average, Minimum, Maximum) of one node, per column.
    /// </summary>
    public class ElredorDataGridNodeSummaries
    {
        /// <summary>
        /// Every summary of the node in the order they were made, as drawn after the node text.
        /// </summary>
        internal ArrayList allItems = new ArrayList();
        private Hashtable columns = new Hashtable();

        /// <summary>
        /// The summaries of the column with the given display name, or null.
        /// </summary>
        public ElredorDataGridNodeColumnSummaries this[string columnName]
        {
            get { return (ElredorDataGridNodeColumnSummaries)columns[columnName]; }
        }

        /// <summary>
        /// The summary of the column under the key (a summary name), made when missing.
        /// </summary>
        internal ElredorDataGridNodeSummaryInfo Info(ElredorDataGridColumn column, string key)
        {
            ElredorDataGridNodeColumnSummaries summaries = this[column.displayName];
            if (summaries == null)
            {
                summaries = new ElredorDataGridNodeColumnSummaries();
                columns[column.displayName] = summaries;
            }
            ElredorDataGridNodeSummaryInfo info = summaries[key];
            if (info == null)
            {
                info = key == ElredorDataGridGroupSummaries.Average.ToString()
                    ? new NodeSummeryInfoAvarage(column, key)
                    : new ElredorDataGridNodeSummaryInfo(column, key);
                summaries.Add(info);
                allItems.Add(info);
            }
            return info;
        }

        /// <summary>
        /// The value of the summary of the column, or null when there is none.
        /// </summary>
        public object GetValue(ElredorDataGridColumn column, ElredorDataGridGroupSummaries summary)
        {
            ElredorDataGridNodeColumnSummaries summaries = this[column.displayName];
            ElredorDataGridNodeSummaryInfo info = summaries == null ? null : summaries[summary.ToString()];
            return info == null ? null : (object)info.subItemsValue;
        }

        public void Clear()
        {
            allItems.Clear();
            columns.Clear();
        }
    }

    /// <summary>
    /// The summaries of one column of a node, by summary name.
    /// </summary>
    public class ElredorDataGridNodeColumnSummaries
    {
        private Hashtable items = new Hashtable();

        public ElredorDataGridNodeSummaryInfo this[string key]
        {
            get { return (ElredorDataGridNodeSummaryInfo)items[key]; }
        }

        internal void Add(ElredorDataGridNodeSummaryInfo info)
        {
            items[info.key] = info;
        }
    }

    /// <summary>
    /// One summary value of a node, drawn after the node text as "Key: value".
    /// </summary>
    public class ElredorDataGridNodeSummaryInfo
    {
        internal ElredorDataGridColumn column;
        internal string key;
        internal double subItemsValue = double.NaN;

        internal ElredorDataGridNodeSummaryInfo(ElredorDataGridColumn column, string key)
        {
            this.column = column;
            this.key = key;
        }

        public string Key
        {
            get { return key; }
        }

        public double Value
        {
            get { return subItemsValue; }
        }

        internal void RefreshValue(double value)
        {
            subItemsValue = value;
        }

        internal string Caption
        {
            get { return key + ": " + (double.IsNaN(subItemsValue) ? "" : subItemsValue.ToString()); }
        }

        /// <summary>
        /// Draws the caption at rect and moves rect past it. With aligned info the caption takes
        /// the width of the widest value of its siblings, so the summaries line up.
        /// </summary>
        internal void DrawCaption(ElredorRTLGraphics g, NodeAlignedSummeryInfo alignedInfo, SolidBrush brush, ElredorDataGrid dataGrid, ref Rectangle rect, int rectRight, bool separator)
        {
            string text = "  " + Caption + (separator ? "," : "");
            int width = (int)Math.Ceiling(g.MeasureString(text, dataGrid.Font).Width);
            if (alignedInfo != null)
            {
                string widest = "  " + key + ": " + alignedInfo.maximum + (separator ? "," : "");
                width = Math.Max(width, (int)Math.Ceiling(g.MeasureString(widest, dataGrid.Font).Width));
            }
            if (rect.Width > 0)
                g.DrawString(text, dataGrid.Font, brush, rect);
            rect.X += width;
            rect.Width -= width;
        }
    }

    /// <summary>
    /// An Average summary: keeps the running sum apart from the shown average.
    /// </summary>
    public class NodeSummeryInfoAvarage : ElredorDataGridNodeSummaryInfo
    {
        internal double subItemsAvarageSum = double.NaN;

        internal NodeSummeryInfoAvarage(ElredorDataGridColumn column, string key)
            : base(column, key)
        {
        }
    }

    /// <summary>
    /// The largest summary values of the nodes of one collection, per column display name and
    /// summary name, used to align the summaries of sibling nodes.
    /// </summary>
    public class NodeAlignedSummeryCollection
    {
        private Hashtable columns = new Hashtable();

        public object this[string columnName]
        {
            get { return columns[columnName]; }
        }

        internal NodeAlignedSummeryInfo Info(ElredorDataGridColumn column, string key)
        {
            NodeAlignedSummeryEnumCollection summaries = (NodeAlignedSummeryEnumCollection)columns[column.displayName];
            if (summaries == null)
            {
                summaries = new NodeAlignedSummeryEnumCollection();
                columns[column.displayName] = summaries;
            }
            return summaries.Info(key);
        }

        internal void Clear()
        {
            columns.Clear();
        }
    }

    /// <summary>
    /// The aligned summaries of one column, by summary name.
    /// </summary>
    public class NodeAlignedSummeryEnumCollection
    {
        private Hashtable items = new Hashtable();

        public NodeAlignedSummeryInfo this[string key]
        {
            get { return (NodeAlignedSummeryInfo)items[key]; }
        }

        internal NodeAlignedSummeryInfo Info(string key)
        {
            NodeAlignedSummeryInfo info = this[key];
            if (info == null)
            {
                info = new NodeAlignedSummeryInfo();
                items[key] = info;
            }
            return info;
        }
    }

    /// <summary>
    /// The largest value of one summary among sibling nodes.
    /// </summary>
    public class NodeAlignedSummeryInfo
    {
        internal double maximum = double.NaN;

        internal void RefreshMax(double value)
        {
            if (double.IsNaN(maximum) || value > maximum)
                maximum = value;
        }
    }
}
