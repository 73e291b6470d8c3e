/*
 * Scans a report design for the fact maps, dimension items and parameters that its criteria,
 * section repeaters and sheet formulas use. In collection mode it marks what it finds
 * (parameter.Used, usedFactMaps, dimensionList); in search mode it records each place a given item
 * or parameter occurs as a ResultItem. Static methods reach the shared result lists through
 * Instance, the object registered in BrExecutionContext, and nothing in this class clears those
 * lists between scans. Criteria are walked either row by row or as a parsed advanced-criteria
 * expression tree. Parameter scanning resets every Used flag, then visits criteria, repeaters,
 * each sheet and IFSREPPARAM formulas, following function parameters through their default values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core;
using System.Collections;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.ExcelInterface;
using System.Text.RegularExpressions;
using Weltador.Application.Br.Generation.BusinessObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.DesignModel.DesignElements;

namespace Weltador.Application.Br.Generation
{
   public class ReportGenerationUtil : IReportGenerationUtil
   {
      #region Properties
      /// <summary>
      /// Looks up the registered object on every read and casts it, so the static scan methods work
      /// only after the IReportGenerationUtil entry has been set.
      /// </summary>
      public static ReportGenerationUtil Instance
      {
         get
         {
            return (ReportGenerationUtil)BrExecutionContext.GetContextObject(typeof(IReportGenerationUtil));
         }
      }

      /// <summary>
      /// Search hits from all scan methods, numbered from 1 by taking the list's Count + 1 before
      /// each Add.
      /// </summary>
      public List<ResultItem> SearchResultItems { get; set; } = new List<ResultItem>();
      /// <summary>
      /// Filled only by formula hits when ScanForUsedParameters runs with errorFixing true; those
      /// hits are still numbered from SearchResultItems.Count, not from this list.
      /// </summary>
      public List<ResultItem> UsedParameterResultItems { get; set; } = new List<ResultItem>();
      #endregion

      #region Methods
      /// <summary>
      /// The explicit cast below means criteria must be the concrete Criterias type, or an
      /// InvalidCastException is thrown. In search mode loc must not be null, because a matching
      /// row reads loc.Type.
      /// </summary>
      public void ScanForFactMapsInCriteria(Hashtable usedFactMaps, ArrayList dimensionList, ICriterias criteria,bool searchItem, string itemId, Location loc)
      {
          if (criteria.UseAdvancedCriteria)
          {
              if (loc != null)
              {
                  // With advanced criteria, loc is flagged as advanced and its Position is reset
                  // to 0 before the expression is parsed; a null loc is passed on unchanged.
                  loc.AdvancedCriteria = true;
                  loc.Position = 0;
              }
              
              ICriteriaExpression expression = ((Weltador.Application.Br.Generation.BusinessObjects.Criterias)criteria).ParseAdvancedCriteria(loc);
              ScanICriteriaExpression(usedFactMaps, dimensionList, expression, searchItem, itemId, loc);
          }
          else
          {
              // Without advanced criteria, every row in Rows is handed to AddUsedFactMap in list
              // order.
              foreach (ICriteriaRow row in criteria.Rows)
              {
                  AddUsedFactMap(usedFactMaps, dimensionList, row,searchItem,itemId, loc);
              }
          }           
      }

      /// <summary>
      /// Recursively visits the node's own row first, then the right subtree, then the left, so
      /// search hits are appended in that order; recursion depth equals the tree's depth.
      /// </summary>
      public static void ScanICriteriaExpression(Hashtable usedFactMaps, ArrayList dimensionList, ICriteriaExpression expression, bool searchItem, string itemId, Location loc)
      {
          if (expression.Row != null)
          {
              AddUsedFactMap(usedFactMaps, dimensionList, expression.Row, searchItem, itemId, loc);
          }

          if (expression.Right != null)
          {
              ScanICriteriaExpression(usedFactMaps, dimensionList, expression.Right, searchItem, itemId, loc);
          }

          if (expression.Left != null)
          {
              ScanICriteriaExpression(usedFactMaps, dimensionList, expression.Left, searchItem, itemId, loc);
          }
      }

      /// <summary>
      /// A search matches a row by its field name, as Replace and Remove do, also where its value
      /// does not parse for that field (a criterion whose item was replaced by one of another
      /// type); collection mode skips a row that fails ParseSafe. In collection mode fact items
      /// record the grandparent id of the item, and other items go into dimensionList once each.
      /// </summary>
      public static void AddUsedFactMap(Hashtable usedFactMaps, ArrayList dimensionList, ICriteriaRow criteriaRow, bool searchItem, string itemId, Location loc)
      {
          if (searchItem || criteriaRow.ParseSafe())
          {
              if (searchItem)
              {
                  // StringUtil.AnyValue as itemId matches every row, so a search with it lists
                  // each criteria row.
                  if (criteriaRow.RawFieldName == itemId || StringUtil.AnyValue.Equals(itemId))
                  {
                      //Saves this location in order to be able to go to:
                      ResultItem resItem = new ResultItem(Instance.SearchResultItems.Count + 1, loc, loc.Type);
                      // Count is read before Add, so the first hit gets number 1 and the second
                      // gets 2. Every hit from one criteria scan shares the same loc object.
                      ReportGenerationUtil.Instance.SearchResultItems.Add(resItem);
                  }
              }
              else
              {
                  // In collection mode, a fact item is recorded under its grandparent's Id with
                  // the value "Criteria"; a second row for the same grandparent overwrites the
                  // same key.
                  if (criteriaRow.Item is FactItem)
                  {
                      usedFactMaps[criteriaRow.Item.Parent.Parent.Id] = "Criteria";
                  }
                  else
                  {
                      // ArrayList.Contains compares with Equals in a linear scan, which keeps each
                      // non-fact item in the list once.
                      if (!dimensionList.Contains(criteriaRow.Item))
                      {
                          dimensionList.Add(criteriaRow.Item);
                      }
                  }
              }
          }
      }

      /// <summary>
      /// For each sheet, checks the repeaters of row sections and then column sections. Only
      /// repeaters with a StructureItem are checked, even if their values are set. A StructureValue
      /// or NodeLevelValue beginning with "&amp;" names a parameter after the ampersand:
      /// "&amp;Year" looks up "Year". Names that resolve to no parameter are ignored. If both
      /// values of one repeater refer to the searched parameter, that repeater yields two hits.
      /// </summary>
      private static void ScanForParametersInStructureRepeater(bool search, string parameterName)
      {
         BrDesignTemplate template = BrDesignTemplate.Instance;

         foreach (ReportSheet sheet in template.ReportBook.ReportSheets)
         {
            // Parameters in Repeaters in Sections Rows
            foreach (DesignRow row in sheet.DesignSectionRows.DesignRows)
            {
               foreach (DesignSectionRepeater repeater in row.Repeaters)
               {
                  if (repeater.StructureItem != null)
                  {
                     // Parameter as structure Value
                     if (repeater.StructureValue != null && repeater.StructureValue.StartsWith("&"))
                     {
                        // Substring(1) drops the leading "&" so the bare parameter name is looked
                        // up.
                        ReportParameter parameter = BrExecutionContext.ParameterUtil.GetParameterByName(repeater.StructureValue.Substring(1));

                        if (parameter != null)
                        {
                           if (search)
                           {
                              if (parameter.ParameterName == parameterName)
                              {
                                 //Saves this location in order to be able to go to the repeater later:

                                 Location loc = new Location();
                                 // Row-section hits store the row in DesignRow, while
                                 // column-section hits below store it in DesignCol.
                                 loc.Type = LocationType.SectionRow;
                                 loc.Sheet = sheet;
                                 loc.DesignRow = row.Id;
                                 loc.Repeater = repeater.Id;

                                 ResultItem resItem = new ResultItem(ReportGenerationUtil.Instance.SearchResultItems.Count + 1, loc, loc.Type);
                                 ReportGenerationUtil.Instance.SearchResultItems.Add(resItem);
                              }
                           }
                           else
                              parameter.Used = true;
                        }
                     }
                     // Parameter as NodeLevelValue
                     if (repeater.NodeLevelValue != null && repeater.NodeLevelValue.StartsWith("&"))
                     {
                        ReportParameter parameter = BrExecutionContext.ParameterUtil.GetParameterByName(repeater.NodeLevelValue.Substring(1));

                        if (parameter != null)
                        {
                           if (search)
                           {
                              if (parameter.ParameterName == parameterName)
                              {
                                 //Saves this location in order to be able to go to the repeater later:

                                 Location loc = new Location();
                                 loc.Type = LocationType.SectionRow;
                                 loc.Sheet = sheet;
                                 loc.DesignRow = row.Id;
                                 loc.Repeater = repeater.Id;

                                 ResultItem resItem = new ResultItem(ReportGenerationUtil.Instance.SearchResultItems.Count + 1, loc, loc.Type);
                                 ReportGenerationUtil.Instance.SearchResultItems.Add(resItem);
                              }
                           }
                           else
                              parameter.Used = true;
                        }
                     }
                  }
               }
            }

            // Parameters in Repeaters in Sections Columns
            foreach (DesignRow column in sheet.DesignSectionColumns.DesignRows)
            {
               // Column sections hold DesignRow objects too, so the same checks run on them.
               foreach (DesignSectionRepeater repeater in column.Repeaters)
               {
                  if (repeater.StructureItem != null)
                  {
                     // Parameter as structure Value
                     if (repeater.StructureValue != null && repeater.StructureValue.StartsWith("&"))
                     {
                        ReportParameter parameter = BrExecutionContext.ParameterUtil.GetParameterByName(repeater.StructureValue.Substring(1));

                        if (parameter != null)
                        {
                           if (search)
                           {
                              if (parameter.ParameterName == parameterName)
                              {
                                 //Saves this location in order to be able to go to the repeater later:

                                 Location loc = new Location();
                                 loc.Type = LocationType.SectionColumn;
                                 loc.Sheet = sheet;
                                 loc.DesignCol = column.Id;
                                 loc.Repeater = repeater.Id;

                                 ResultItem resItem = new ResultItem(ReportGenerationUtil.Instance.SearchResultItems.Count + 1, loc, loc.Type);
                                 ReportGenerationUtil.Instance.SearchResultItems.Add(resItem);
                              }
                           }
                           else
                              parameter.Used = true;
                        }
                     }
                     // Parameter as NodeLevelValue
                     if (repeater.NodeLevelValue != null && repeater.NodeLevelValue.StartsWith("&"))
                     {
                        ReportParameter parameter = BrExecutionContext.ParameterUtil.GetParameterByName(repeater.NodeLevelValue.Substring(1));

                        if (parameter != null)
                        {
                           if (search)
                           {
                              if (parameter.ParameterName == parameterName)
                              {
                                 //Saves this location in order to be able to go to the repeater later:

                                 Location loc = new Location();
                                 loc.Type = LocationType.SectionColumn;
                                 loc.Sheet = sheet;
                                 loc.DesignCol = column.Id;
                                 loc.Repeater = repeater.Id;

                                 ResultItem resItem = new ResultItem(ReportGenerationUtil.Instance.SearchResultItems.Count + 1, loc, loc.Type);
                                 ReportGenerationUtil.Instance.SearchResultItems.Add(resItem);
                              }
                           }
                           else
                              parameter.Used = true;
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Used is reset on every parameter before scanning, in both search and collection mode, so
      /// collection mode can set it to true afresh for whatever the scans find.
      /// </summary>
      public void ScanForUsedParameters(bool search, bool errorFixing, string parameterName)
      {
         foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.AllParameters)
            parameter.Used = false;

         // This single Location, with Type ParameterValue and the searched name as ParameterId, is
         // attached to every criteria hit.
         Location loc = new Location();
         loc.Type = LocationType.ParameterValue;
         loc.ParameterId = parameterName;

         // Parameters in Criteria
         ScanForUsedParameters((BrDesignTemplate.Instance.ReportBook.ReportCriterias as BusinessObjects.Criterias), search, parameterName, loc);

         // Parameters in Repeaters in Sections Rows and Columns
         ScanForParametersInStructureRepeater(search, parameterName);

         // Find locates the first cell containing this prefix; the regex below then extracts the
         // full calls from that cell's formula.
         string searchString = "IFSREPPARAM(\"";
         foreach (ReportSheet reportSheet in BrDesignTemplate.Instance.ReportBook.ReportSheets)
         {
            // Skips fixed sheets and repeating sheets that are not the original, so an original
            // repeating sheet is still scanned.
            if (!(reportSheet.IsRepeatingSheet && !reportSheet.IsOriginalSheet) && !reportSheet.IsFixedSheet)
            {
               reportSheet.ScanForUsedParameters(search, parameterName);

               // scan for parameters in functions
               IExcelWorksheet excelSheet = reportSheet.ExcelDesignSheet;
               IExcelRange firstSheetExcelRange = excelSheet.UsedRange.Find(searchString);

               // A result whose ContextObject is null means no cell matched, and the formula loop
               // is skipped.
               if (firstSheetExcelRange.ContextObject != null)
               {
                  IExcelRange lastSheetExcelRange = firstSheetExcelRange;

                  // FindNext wraps around the used range, so the loop ends when it returns null or
                  // comes back to the first cell's row and column; this visits each matching cell
                  // once.
                  do
                  {
                     // Matches IFSREPPARAM( followed by word characters, dots and double quotes up
                     // to the closing parenthesis, ignoring case, so IFSREPPARAM("Year.Value")
                     // matches.
                     MatchCollection matches = Regex.Matches(lastSheetExcelRange.Formula.ToString(), @"IFSREPPARAM\([\w\.\""]+\)", RegexOptions.IgnoreCase);

                     if (matches.Count > 0)
                     {
                        foreach (Match match in matches)
                        {
                           // The pattern has no capture groups, so Groups holds only the whole
                           // match and this loop runs once per match.
                           foreach (Group group in match.Groups)
                           {
                              if (group.Value.StartsWith("IFSREPPARAM"))
                              {
                                 // For IFSREPPARAM("Year.Value"), the "(" is at index 11, so
                                 // startPosition is 13 (just past the quote) and the first "." is
                                 // at 17. Substring(13, 4) then gives "Year". Text with no dot
                                 // makes IndexOf return -1, and that match is skipped.
                                 int intPointSignPosition = group.Value.IndexOf(".");
                                 int startPosition = group.Value.IndexOf("(") + 2;

                                 if (intPointSignPosition < startPosition)
                                    continue;

                                 string parameterFound = group.Value.Substring(startPosition, (intPointSignPosition - startPosition));

                                 ReportParameter parameter = BrExecutionContext.ParameterUtil.GetParameterByName(parameterFound);

                                 if (parameter != null)
                                 {
                                    if (search)
                                    {
                                       if (parameter.ParameterName == parameterName)
                                       {
                                          //Saves this location in order to be able to go to the function later:
                                          Location resLoc = new Location();
                                          resLoc.Type = LocationType.FncParameterDesign;
                                          resLoc.RowIndex = lastSheetExcelRange.Row;
                                          resLoc.ColIndex = lastSheetExcelRange.Column;
                                          resLoc.Sheet = reportSheet;

                                          // DataItemId is filled only for dimension-item and
                                          // fact-item parameters; other parameter types leave it
                                          // unset.
                                          if (parameter.ParameterType == Core.Enumerations.ReportParameterType.DimensionItem)
                                             resLoc.DataItemId = parameter.DimensionItemId;
                                          if (parameter.ParameterType == Core.Enumerations.ReportParameterType.FactItem)
                                             resLoc.DataItemId = parameter.FactItemId;

                                          // The number comes from SearchResultItems.Count even
                                          // when errorFixing sends the hit to
                                          // UsedParameterResultItems.
                                          ResultItem resItem = new ResultItem(this.SearchResultItems.Count + 1, resLoc, resLoc.Type);
                                          if (errorFixing)
                                             this.UsedParameterResultItems.Add(resItem);
                                          else
                                             this.SearchResultItems.Add(resItem);
                                       }
                                    }
                                    else
                                       parameter.Used = true;
                                 }
                              }
                           }
                        }
                     }

                     IExcelRange previousLastExcelRange = lastSheetExcelRange;
                     // The search continues from the cell just processed, not from the first one.
                     lastSheetExcelRange = excelSheet.UsedRange.FindNext(previousLastExcelRange);
                  } while (lastSheetExcelRange != null && (lastSheetExcelRange.Row != firstSheetExcelRange.Row || lastSheetExcelRange.Column != firstSheetExcelRange.Column));  // find until reaching the first one
               }
            }
         }
      }

      /// <summary>
      /// Returns true if any design row in the row section of any sheet has
      /// DynamicStructureRepeatersUsed set; column sections are not checked. The break leaves only
      /// the inner row loop, so later sheets are still walked even after a match. The casts require
      /// the concrete ReportSheet and DesignRow types.
      /// </summary>
      public bool IsDynamicStructuresUsedInReport()
      {
         bool dynamicStructure = false;
         foreach (IReportSheet sheet in BrDesignTemplate.Instance.ReportBook.ReportSheets)
         {
            foreach (IDesignRow row in ((BusinessObjects.ReportSheet)sheet).DesignSectionRows.DesignRows)
            {
               if (((BusinessObjects.DesignRow)row).DynamicStructureRepeatersUsed == true)
               {
                  dynamicStructure = true;
                  break;
               }
            }
         }
         return dynamicStructure;
      }

      public static void ScanForUsedParameters(BusinessObjects.Criterias criterias, bool search, string parameterName, Location loc)
      {
          if (criterias.UseAdvancedCriteria)
          {
              // With advanced criteria, this call runs first on the stored Expression; the walk
              // below then reads Rows in both criteria modes.
              criterias.ClearAndGetAdvancedCriteria(criterias.Expression);
          }

          foreach (ICriteriaRow criteriaRow in criterias.Rows)
          {
              // Rows that fail ParseSafe are skipped, so a value that does not parse is never
              // inspected.
              if (criteriaRow.ParseSafe())
              {
                  foreach (object value in criteriaRow.Values)
                  {
                      // Only values that are ReportParameter objects count; plain literal values
                      // in the row are ignored.
                      if (value is ReportParameter)
                      {
                          ReportParameter parameter = value as ReportParameter;

                          if (search)
                          {
                              if (parameter.ParameterName == parameterName)
                              {
                                  //Saves this location in order to be able to go to the criteria later if needed:
                                  ResultItem resItem = new ResultItem(Instance.SearchResultItems.Count + 1, loc, loc.Type);
                                  Instance.SearchResultItems.Add(resItem);
                              }
                          }
                          else
                              parameter.Used = true;

                          // Function parameters are followed through their DefaultValue in both
                          // modes, so even a search marks the standard parameters they reference
                          // as Used.
                          if (parameter.ParameterType == Core.Enumerations.ReportParameterType.ComplexFunction ||
                             parameter.ParameterType == Core.Enumerations.ReportParameterType.SimpleFunction)
                          {
                              // Each function parameter found in a criteria row starts its own
                              // chain with a fresh counter of 0.
                              int recursiveLimit = 0;
                              SetStandardParamReferencedByFunctionParam(parameter.DefaultValue, recursiveLimit);
                          }
                      }
                  }
              }
          }
      }

      /// <summary>
      /// Splits defaultValue on "!^!" and treats each piece that equals "&amp;" plus a parameter's
      /// name as a reference. For example, "&amp;Year!^!5!^!&amp;Fn" gives "&amp;Year", "5" and
      /// "&amp;Fn": Year is marked Used if it is a standard parameter, and Fn is followed
      /// recursively if it is a function. defaultValue must not be null, since Split is called on
      /// it.
      /// </summary>
      private static void SetStandardParamReferencedByFunctionParam(string defaultValue, int recursiveLimit)
      {
         // This function will set the parameters used by standard parameters which are used in function parameters as 'used' to true.
         // One function parameter can also refer to another function parameter.
         // As standard parameters can also refer to one or more function parameters, the result is recursive.
         // The param "recursiveLimit" is used to cancel the recursion if necessary.
         string[] strParameters = defaultValue.Split(new string[] { "!^!" }, StringSplitOptions.None);
         foreach (string strParameter in strParameters)
         {
            // Contains("&") only filters out plain pieces; a reference must equal the whole piece,
            // so "&Year " with a trailing space matches no parameter.
            if (strParameter.Contains("&"))
            {
               // Each piece is compared against every parameter, so parameters that share a name
               // are all handled.
               foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.AllParameters)
               {
                  if (strParameter.Equals("&" + parameter.ParameterName))
                  {
                     // Function parameters reached this way are followed but not marked Used
                     // themselves; only standard parameters get the flag.
                     if (parameter.ParameterType == Core.Enumerations.ReportParameterType.SimpleFunction ||
                        parameter.ParameterType == Core.Enumerations.ReportParameterType.ComplexFunction)
                     {
                        // The counter is passed by value, so it counts nesting depth plus the
                        // function references already met at this level. Once it exceeds 100, the
                        // method returns and any remaining pieces at this level are not examined,
                        // which also ends cycles between function parameters.
                        recursiveLimit++;
                        if (recursiveLimit <= 100)
                            SetStandardParamReferencedByFunctionParam(parameter.DefaultValue, recursiveLimit);
                        else
                           return;
                     }
                     else
                        parameter.Used = true;
                  }
               }
            }
         }
      }
      #endregion
   }
}
