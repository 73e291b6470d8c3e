// Stand-in for the application server's write-back (BrClientWritebackHandler.XlrWbCollection_PerformWriteback):
// the collection's content (the XlrWbContent parts the client saved) is read into its facts, sets and
// rows, each row's new values are checked against the write-back rules of the information source as
// the server defines it (the XlrFactMapItem and XlrFactMapDimItem rows of BrClientReportDesignHandler:
// a Mandatory item needs a value, a NUMBER item a number), and the outcome is kept as the XlrWbFact,
// XlrWbSet and XlrWbRow rows with their statuses and messages, which the client reads back. The
// collection is then Processed, or ProcessedWithError when a row was refused.
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Weltador.Stubs.AppServer
{
    internal static class ODataWriteback
    {
        private const string Writeback = "BrClientWritebackHandler";
        private const string Design = "BrClientReportDesignHandler";
        private const string Processed = "Processed", Refused = "ProcessedWithError";

        internal static void Perform(ODataStore store, ODataRow collection)
        {
            object id = collection.Get("CollectionId");
            string content = string.Concat(store.Rows(Writeback, "XlrWbContent").Where(c => Equals(c.Get("CollectionId"), id)).OrderBy(c => c.Get("PartNo") as decimal?).Select(c => c.Get("WbFile")));
            string status = Processed;
            // a collection saved without content has no facts to write back
            foreach (XElement fact in content.Length == 0 ? Enumerable.Empty<XElement>() : XElement.Parse(content).Elements("fact"))
            {
                string factMessage = null;
                ODataRow factRow = Add(store, "XlrWbFact", id, fact, null);
                factRow.Values["FactId"] = (string)fact.Attribute("fact_id");
                foreach (XElement set in fact.Elements("set"))
                {
                    string setMessage = null;
                    var items = set.Elements("item").Select(i => Rule(store, (string)fact.Attribute("fact_id"), (string)i.Attribute("item_id"))).ToList();
                    foreach (XElement row in set.Elements("row"))
                    {
                        string message = row.Elements("value").Select((v, n) => Refusal(items[n], (string)v.Attribute("new"))).FirstOrDefault(m => m != null);
                        ODataRow rowRow = Add(store, "XlrWbRow", id, fact, set);
                        rowRow.Values["RowNo"] = decimal.Parse((string)row.Attribute("row_no"), CultureInfo.InvariantCulture);
                        rowRow.Values["RowStatus"] = message == null ? Processed : Refused;
                        rowRow.Values["StatusMessage"] = message;
                        setMessage = setMessage ?? message;
                    }
                    ODataRow setRow = Add(store, "XlrWbSet", id, fact, set);
                    setRow.Values["SetStatus"] = setMessage == null ? Processed : Refused;
                    setRow.Values["StatusMessage"] = setMessage;
                    factMessage = factMessage ?? setMessage;
                }
                factRow.Values["WbStatus"] = factMessage == null ? Processed : Refused;
                factRow.Values["WbMessage"] = factMessage;
                if (factMessage != null) status = Refused;
            }
            collection.Values["ProcessStatus"] = status;
        }

        /// <summary>A new row of the collection's fact (and set), keyed as the client reads them back.</summary>
        private static ODataRow Add(ODataStore store, string type, object collectionId, XElement fact, XElement set)
        {
            var row = new ODataRow();
            row.Values["CollectionId"] = collectionId;
            row.Values["MasterId"] = decimal.Parse((string)fact.Attribute("master_id"), CultureInfo.InvariantCulture);
            if (set != null) row.Values["SetId"] = decimal.Parse((string)set.Attribute("set_id"), CultureInfo.InvariantCulture);
            store.Rows(Writeback, type).Add(row);
            return row;
        }

        /// <summary>The information source's definition of a fact or dimension item; null when the server has none.</summary>
        private static ODataRow Rule(ODataStore store, string factId, string itemId)
        {
            return store.Rows(Design, "XlrFactMapItem").Where(r => Equals(r.Get("FactItemId"), itemId))
                .Concat(store.Rows(Design, "XlrFactMapDimItem").Where(r => Equals(r.Get("DimensionItemId"), itemId)))
                .FirstOrDefault(r => Equals(r.Get("FactId"), factId));
        }

        /// <summary>Why the item's rules refuse the value; null when they take it.</summary>
        private static string Refusal(ODataRow rule, string value)
        {
            decimal number;
            if (rule == null) return null;
            if (value == "" && Equals(rule.Get("WriteBackType"), "Mandatory")) return rule.Get("UserDefinedName") + " needs a value.";
            if (value != "" && Equals(rule.Get("DataType"), "NUMBER") && !decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return "'" + value + "' is not a number: " + rule.Get("UserDefinedName") + " takes numbers.";
            return null;
        }
    }
}
