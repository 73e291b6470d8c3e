/*
 * Checks that searches survive their text forms. A client search parsed from key=value text
 * travels through a url parameter and back, and an escaped ampersand stays inside its value. A
 * saved search reloads from its string form. Further tests add and remove virtual tree items over
 * a real tree view, refuse a serialized object of another type, and check that an unused field
 * description is never marked edited.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Xunit;

namespace Weltador.Tests.Part005
{
   public class ExplorerInterfaceTests
   {
      /// <summary>
      /// Flattens each condition entry to column, operator and value joined by spaces, so
      /// assertions compare plain strings such as "ORDER_NO Equal 42".
      /// </summary>
      static string[] Describe(ElredorCondition condition)
      {
         return condition.Select(c => c.ColumnMarshalName + " " + c.OperatorType + " " + c.Value).ToArray();
      }

      [Fact]
      public void NavigationUrlCarriesClientSearch()
      {
         // The lower-case keys come back upper-cased as column names, and each pair becomes an
         // Equal condition, as the assertion further down expects.
         ElredorClientSearch search = ElredorClientSearch.FromExternalSearch("order_no=42&state=Planned");
         search.SavedSearchName = "My orders";

         // As a navigator entry builds its total url: the serialized search as CLIENTSEARCH.
         var url = new ElredorUrlAddress("ifswin:Weltador.Apps.CustomerOrder");
         url.SetParameter("action", "search");
         url.SetParameter("CLIENTSEARCH", search.SerializeBase64());

         // The Explorer parses the navigated text back into an address.
         var navigated = new ElredorUrlAddress(url.Format());
         Assert.Equal("ifswin", navigated.Scheme);
         Assert.Equal("search", navigated.GetParameter("action", null));
         ElredorClientSearch received = ElredorClientSearch.DeserializeBase64(navigated.GetParameter("CLIENTSEARCH", null));

         Assert.Equal(new[] { "ORDER_NO Equal 42", "STATE Equal Planned" }, Describe(received.Condition));
         Assert.Equal("My orders", received.SavedSearchName);
         // The compressed form, as long searches travel in CLIENTSEARCHGZIP, reads back the same.
         Assert.Equal(Describe(search.Condition), Describe(ElredorClientSearch.DeserializeBase64(search.ZipAndSerializeBase64()).Condition));
      }

      [Fact]
      public void EscapedAmpersandStaysOneAmpersandInTheValue()
      {
         // The verbatim string keeps the backslash, so only the unescaped ampersand splits the
         // pairs and the NAME value keeps one plain ampersand.
         ElredorClientSearch search = ElredorClientSearch.FromExternalSearch(@"name=Smith \& Sons&state=Planned");

         Assert.Equal(new[] { "NAME Equal Smith & Sons", "STATE Equal Planned" }, Describe(search.Condition));
      }

      [Fact]
      public void SavedSearchRoundTripsThroughItsStringForm()
      {
         var saved = new SavedSearch("Open orders", "CUSTOMER_ORDER", "CustomerOrder", "search")
         {
            Global = true,
            SerializedCondition = ElredorClientSearch.FromExternalSearch("state=Released").SerializeBase64()
         };

         SavedSearch loaded = SavedSearch.DeserializeFromString(saved.SerializeToString());

         // This assertion relies on SavedSearch equality; the ones after it check the data source,
         // the Global flag, the display name and the condition one by one.
         Assert.Equal(saved, loaded);
         Assert.Equal("CUSTOMER_ORDER", loaded.DataSourceName);
         Assert.True(loaded.Global);
         // With Global set, ToString appends GlobalSavedSearchSuffix to the name.
         Assert.Equal("Open orders" + SavedSearch.GlobalSavedSearchSuffix, loaded.ToString());
         Assert.Equal(new[] { "STATE Equal Released" }, Describe(loaded.Condition.Condition));
      }

      class TreeHost : IElredorVirtualTreeHost
      {
         public System.Windows.Forms.TreeNode CreateNode(ElredorVirtualTreeItem item) { return new System.Windows.Forms.TreeNode(); }
         public void SetImageResource(System.Windows.Forms.TreeNode node, ElredorVirtualTreeItem item, string resource) { }
         public void SetSelectedImageResource(System.Windows.Forms.TreeNode node, ElredorVirtualTreeItem item, string resource) { }
      }

      [Fact]
      public void TreeItemIsAddedAfterAnotherWasRemoved()
      {
         var treeView = new System.Windows.Forms.TreeView();
         var tree = new ElredorVirtualTree(null, treeView, null, null, new TreeHost());

         ElredorVirtualTreeItemCollection nodes = tree.Nodes;
         // The removed item must leave no node behind, so the tree view ends with exactly one
         // node, New.
         nodes.Remove(nodes.Add("Old"));
         nodes.Add("New");

         Assert.Equal("New", Assert.Single(treeView.Nodes.Cast<System.Windows.Forms.TreeNode>()).Text);
      }

      [Fact]
      public void SerializedSearchOfAnotherTypeIsRefused()
      {
         var stream = new MemoryStream();
         // A List<string> is binary-serialized and base64-encoded the same way a search is, so the
         // text decodes cleanly but holds the wrong type.
         new BinaryFormatter().Serialize(stream, new List<string> { "not a search" });

         Assert.Throws<SerializationException>(() => ElredorClientSearch.DeserializeBase64(Convert.ToBase64String(stream.ToArray())));
      }

      [Fact]
      public void UnusedFieldDescriptionIsNotEditedWhenReadOrReset()
      {
         // One CRLF-ended line whose second field is UNUSED gives exactly one item; neither
         // reading it nor Reset marks it edited.
         IList<FieldDescriptionCommon.FieldDescriptionItem> items = FieldDescriptionCommon.ResourceUnpack("PART_NO;UNUSED;\"Part number\"\r\n");
         FieldDescriptionCommon.FieldDescriptionItem item = Assert.Single(items);

         Assert.False(item.IsEdited);
         item.Reset();
         Assert.False(item.IsEdited);
      }
   }
}
