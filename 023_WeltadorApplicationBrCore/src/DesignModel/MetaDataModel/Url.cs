/*
 * Describes a link attached to a fact map: a caption, an address, a URL type and the ids of the
 * items that act as its keys. FactMap.IsUrlKey and GetDependentUrls search these key ids. Exchange
 * stores the keys as a single "^"-separated string and splits it again on read.
 */
using System;
using System.Collections.Generic;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.MetaDataModel
{
    public class Url:IReportSerializeable    
    {
        public string Caption { get; set; }
        public string Address { get; set; }
        public UrlType Type { get; set; }
        /// <summary>
        /// Holds no duplicates when filled through AddKeyItem or Exchange.
        /// </summary>
        public List<string> KeyItems { get; } = new List<string>();

        public void AddKeyItem(string itemId)
        {
            if(!KeyItems.Contains(itemId))
            {
                KeyItems.Add(itemId);
            }
        }

        public void Exchange(IReportSerializer ser)
        {
            string itemKeys = "";
            ser.Start("fact_map_url");
            Caption = ser.Exchange("url_caption", Caption);
            if (ser.ReadMode)
            {
                Address = ser.Exchange("url_address", Address);
            }
            else
            {
                Address = ser.Exchange("url_address", Address);
            }
            // The URL type is stored as its integer value.
            Type = (UrlType)ser.Exchange("url_type", (int)Type);
            if(ser.WriteMode)
            {
                // Keys are joined with "^": keys "A" and "B" are written as "A^B", and an empty
                // list is written as an empty string.
                foreach(string key in KeyItems)
                {
                    if(itemKeys.Length == 0)
                    {
                        itemKeys = key;
                    }
                    else
                    {
                        itemKeys = itemKeys + "^" + key;
                    }
                }
                ser.Exchange("url_key_items", itemKeys);
            }
            else
            {
                // Read keys are appended to the current KeyItems without clearing it; an empty or
                // null string adds nothing.
                itemKeys = ser.Exchange("url_key_items", itemKeys);
                int prev = 0;
                int pos = 0;
                if (!string.IsNullOrEmpty(itemKeys))
                {
                    while (pos <= itemKeys.Length)
                    {
                        // Each pass takes the text from prev up to the next "^", or up to the end
                        // when none remains: "A^B^A" yields "A" and then "B", and the repeated "A"
                        // is skipped by the Contains check.
                        pos = itemKeys.IndexOf("^", prev, StringComparison.Ordinal);
                        string itemkey;
                        if (pos == -1)
                        {
                            itemkey = itemKeys.Substring(prev, itemKeys.Length - prev);
                        }
                        else
                        {
                            itemkey = itemKeys.Substring(prev, pos - prev);
                        }
                        // Two adjacent separators produce an empty key, which is added like any
                        // other id.
                        if (!KeyItems.Contains(itemkey))
                        {
                            KeyItems.Add(itemkey);
                        }
                        if (pos == -1)
                            break;
                        prev = pos + 1;
                    }
                }
            }
            ser.End("fact_map_url");
        }
    }
}
