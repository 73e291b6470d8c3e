/*
 * Holds whether zoom-in is enabled and the detail display items to show, keyed by each item's Id.
 * Clone copies the flag and clones each item. Exchange writes the item count, the flag and the
 * item list. On reading, the count decides whether a list is expected, and the dictionary is
 * filled from that list.
 */
using System.Collections.Generic;

using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
    /// <summary>
    /// Zoom In Design data object
    ///</summary>
    public class ZoomInDesignItem : IReportSerializeable
    {
        /// <summary>
        /// ZoomInEnabled
        ///</summary>
        private bool zoomInEnabled;

        /// <summary>
        /// Field Name Value pair List
        ///</summary>
        private Dictionary<string, DetailDisplayItem> zoomInItemList =
            new Dictionary<string, DetailDisplayItem>();

        /// <summary>
        /// Constructor
        ///</summary>
        public ZoomInDesignItem()
        {
            this.zoomInEnabled = false;
        }

        /// <summary>
        /// Clone method
        ///</summary>
        public ZoomInDesignItem Clone()
        {
            ZoomInDesignItem obj = new ZoomInDesignItem();
            obj.zoomInEnabled = this.zoomInEnabled;
            foreach (DetailDisplayItem detailDisplayItem in zoomInItemList.Values)
            {
                // The copy is keyed by each item's Id, whatever key the entry had before, and a
                // repeated Id makes Add throw.
                obj.zoomInItemList.Add(detailDisplayItem.Id,
                    detailDisplayItem.Clone());
            }
            return obj;
        }

        /// <summary>
        /// Enabled
        ///</summary>
        public bool Enabled
        {
            get { return zoomInEnabled; }
            set { zoomInEnabled = value; }
        }

        /// <summary>
        /// ZoomInItemList
        ///</summary>
        public Dictionary<string, DetailDisplayItem> ZoomInItemList
        {
            get { return zoomInItemList; }
            // The setter keeps the given dictionary itself, so later changes made by the caller
            // show here.
            set { zoomInItemList = value; }
        }

        public void Exchange(IReportSerializer serializer)
        {
            // On write this count is saved first; on read it is replaced by the saved count, which
            // decides whether a list is expected.
            int count = this.zoomInItemList.Count;
            serializer.Start("ZoomInDesignItem");
            count = serializer.Exchange("Count", count);
            // The enabled flag is optional when reading, so data without it keeps the current
            // value.
            if (serializer.WriteMode || (serializer.ReadMode
                && serializer.IsStartElement("enabled")))
            {
                zoomInEnabled = serializer.Exchange("enabled", zoomInEnabled);
            }

            List<DetailDisplayItem> detailDisplayItemList
              = new List<DetailDisplayItem>(zoomInItemList.Values);
            if (serializer.WriteMode)
            {
                // An empty dictionary writes no ZoomInFieldList element, and reading matches this
                // by skipping the list when the count is 0.
                if (count > 0)
                {
                    detailDisplayItemList = serializer.Exchange<DetailDisplayItem>
                        ("ZoomInFieldList",
                        typeof(DetailDisplayItem), detailDisplayItemList);
                }
            }
            else 
            {
                if (count > 0)
                {
                    if (serializer.IsStartElement("ZoomInFieldList"))
                    {
                        detailDisplayItemList = serializer.Exchange<DetailDisplayItem>
                       ("ZoomInFieldList",
                       typeof(DetailDisplayItem), detailDisplayItemList);
                    }
                    // Read items are added to the existing dictionary under their Id, and a
                    // repeated Id makes Add throw.
                    foreach (DetailDisplayItem detailDisplayItem in
                       detailDisplayItemList)
                    {
                        zoomInItemList.Add(detailDisplayItem.Id, detailDisplayItem);
                    }
                }
            }
            
            serializer.End("ZoomInDesignItem");
        }
    }
}
