using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Util.Common;

namespace Weltador.Application.Br.Core.DesignModel
{
    public class NameManager
    {
        private static ThreadLocal<char[]> rowColNotations = new ThreadLocal<char[]>(() => null); 
        private const string PrintAreaConst = "Print_Area";
        private const string PrintTitlesConst = "Print_Titles";

        private static BrReportBook ReportBook
        {
            get { return BrDesignTemplate.Instance.ReportBook; }
        }

        public static void RepairNameRanges(Hashtable nameRanges, List<IReportSheet> reportSheets)
        {
            //Strange behaviour in Excel 2k13, references are sometimes missing the quotes around sheet names in end user mode unless this is done.
            if (nameRanges == null || nameRanges.Count == 0)
            {
                return;
            }
            var separator = StringUtil.ReportExpandListSep;
            foreach (DictionaryEntry de in nameRanges)
            {
                var refersTo = ((IStringSerializer)de.Value).Value;
                // Index 1 is the first character after the leading "=", so it is a quote only when
                // the sheet name is already quoted. A value shorter than two characters would
                // throw here.
                var firstChar = refersTo[1];
                // Names that already point at "ifsprint" helper names are skipped, because their
                // text is a list of name references rather than a sheet address.
                if (refersTo.Contains(StringUtil.PrintAreaSheetNameSeparator) && !refersTo.Contains("ifsprint"))
                {
                    // This is the character just before the last '!'. The quotes are added only
                    // when the start and the end of the sheet name both lack them, so a name that
                    // is already quoted is never quoted twice.
                    var lastSecondChar = refersTo[refersTo.LastIndexOf('!') - 1];
                    if (firstChar != '\'' && lastSecondChar != '\'')
                    {
                        // The closing quote goes in first, at the '!', so that the index taken
                        // from LastIndexOf still holds. Inserting at position 1 first would shift
                        // that index by one.
                        refersTo = refersTo.Insert(refersTo.LastIndexOf('!'), "'");
                        refersTo = refersTo.Insert(1, "'");
                        ((IStringSerializer) de.Value).Value = refersTo;
                    }
                }
            }
            if (BrSystemTemplate.Instance.PreviousListSeparator != null)
            {
                // The count adds up across all report sheets, so the loop stops once every name
                // has been rewritten at least once. Because a name can match more than one sheet,
                // the count may pass nameRanges.Count without ever equalling it, and then no early
                // stop happens.
                var rewrittenCount = 0;
                foreach (var t in reportSheets)
                {
                    var name = "'" + t.SheetName + "'!";
                    foreach (DictionaryEntry de in nameRanges)
                    {
                        // Drops the leading "=" so the sheet prefix can be found and removed. The
                        // prefix is put back, together with a fresh "=", when the address is
                        // rebuilt below.
                        var refersTo = ((IStringSerializer) de.Value).Value.Substring(1);
                        if (refersTo.Contains(name))
                        {
                            // Removes every copy of the sheet prefix, swaps the old list separator
                            // for the current one, and then lets FormulaUtil.CreateAddress put the
                            // sheet prefix back in front of each area.
                            refersTo = refersTo.Replace(name, "");
                            refersTo = refersTo.Replace(BrSystemTemplate.Instance.PreviousListSeparator, separator);
                            refersTo = FormulaUtil.CreateAddress("=" + name + refersTo, StringUtil.ReportExpandListSep);
                            ((IStringSerializer) de.Value).Value = refersTo;
                            rewrittenCount++;
                        }
                    }
                    if (rewrittenCount == nameRanges.Count)
                    {
                        break;
                    }
                }
            }
            // The localized R/C letters are found once per thread and cached, because working them
            // out means adding a temporary name to the workbook and deleting it again.
            if (rowColNotations.Value == null)
            {
                rowColNotations.Value = GetLocalizedExcelRcNotations(string.Empty);
            }
            //In excel 2013, when moving from one machine to another, the namedranges sometimes gets the RC1 style. 
            //In our code RC1 style is not handled, it is stupid for a human to read
            //so not handling it is not a problem. However, we must convert to a style which we handle.
            if (rowColNotations.Value[0] == 'R' && rowColNotations.Value[1] == 'C')
            {
                return;
            }
            foreach (DictionaryEntry de in nameRanges)
            {
                var addrRC = ((IStringSerializer) de.Value).Value;
                if (!addrRC.Contains("ifsprint"))
                {
                    addrRC = ConvertFormulaToxlA1(addrRC, rowColNotations.Value);
                    ((IStringSerializer) de.Value).Value = addrRC;
                }
            }
        }

        /// <summary>
        /// Turns a reference written with localized row and column letters into an A1 address. Only
        /// the text after the last '!' is translated, so the sheet part stays as it is.
        /// </summary>
        private static string ConvertFormulaToxlA1(string formulaR1C1, char[] rc)
        {
            var refersToR1C1 = formulaR1C1.Substring(formulaR1C1.LastIndexOf('!') + 1);
            // A '$' shows the reference is already in A1 form, so it is returned without any
            // change.
            if (refersToR1C1.Contains("$")) //This shouldnt happen
            {
                return formulaR1C1;
            }
            // Replace removes every occurrence of the reference text, not only the tail. A sheet
            // name that contains the same text would be changed as well.
            formulaR1C1 = formulaR1C1.Replace(refersToR1C1, "");
            // The characters are swapped one for one. For example, with localized letters Z and S,
            // "Z2S3" becomes "R2C3", which the R1C1 conversion can read.
            refersToR1C1 = refersToR1C1.Replace(rc[0], 'R');
            refersToR1C1 = refersToR1C1.Replace(rc[1], 'C');
            formulaR1C1 += refersToR1C1;
            // ConvertFormula can prefix the result with "[workbook name]". That prefix is removed
            // so the stored address holds only the sheet and cells, and CreateAddress then repeats
            // the sheet name in front of each area.
            return
                CreateAddress(BrSystemTemplate.Instance.ExcelApplication.ConvertFormula(formulaR1C1,
                    XlReferenceStyle.xlR1C1, XlReferenceStyle.xlA1, XlReferenceType.xlRelative)
                    .Replace("[" + BrSystemTemplate.Instance.ExcelApplication.ExecWb.Name + "]", ""));
        }

        /// <summary>
        /// Finds the row and column letters the running Excel uses in localized R1C1 references. It
        /// does this by adding a temporary name that points at A1 and reading back its
        /// RefersToR1C1Local. For "=A1" the text after '!' is something like "R1C1" written with
        /// local letters, so indexes 0 and 1 of the returned array are the row letter and the
        /// column letter.
        /// </summary>
        public static char[] GetLocalizedExcelRcNotations(string sheetName)
        {
            var rc = new char[0];
            // A GUID with its digits and dashes removed gives a name that will not clash with an
            // existing one. The regex keeps only letters and commas.
            var excelStyleReference = Guid.NewGuid().ToString();
            // must not start with numbers or have special name nor just start with Rr or Cc ie must not start with r1c1
            excelStyleReference = Regex.Replace(excelStyleReference, "[^A-Z,^a-z]+", string.Empty);
            try
            {
                var refersTo = sheetName != string.Empty ? "=" + sheetName + "!A1" : "=A1";
                var refersToR1C1 = (string)BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names.Add(excelStyleReference, refersTo).RefersToR1C1Local;
                rc = refersToR1C1.Substring(refersToR1C1.LastIndexOf('!') + 1).ToCharArray();
            }
            finally
            {
                // The temporary name is deleted in finally, so it does not stay in the workbook
                // even if reading it fails. If Add itself threw, this Item lookup fails too and
                // that second exception replaces the first.
                BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names.Item(excelStyleReference).Delete();    
            }

            return rc;
        }

        /// <summary>
        /// Empties both caches on the book and on every sheet before they are refilled. Without
        /// this, Add on a key that is already there would throw on the next run.
        /// </summary>
        private static void ClearCachedNamedRanges()
        {
            ReportBook.DesignModeRanges.Clear();
            ReportBook.ExecutedModeRanges.Clear();

            foreach (IReportSheet t in ReportBook.ReportSheets)
            {
                t.DesignModeRanges.Clear();
                t.ExecutedModeRanges.Clear();
            }
        }

        /// <summary>
        /// Deletes any name from Excel that exists in the executed-mode cache but not in the
        /// design-mode cache, so that names made only by expansion do not stay behind. Lookups that
        /// fail are ignored.
        /// </summary>
        private static void RemoveInvalidNamedRanges()
        {
            foreach (IReportSheet repSheet in ReportBook.ReportSheets)
            {
                foreach (var pair in repSheet.ExecutedModeRanges)
                {
                    try
                    {
                        if (!repSheet.DesignModeRanges.ContainsKey((pair.Key)))
                        {
                            IExcelWorksheet excelSheet = null;
                            // A fixed sheet has its names on its design sheet, so the name is
                            // deleted there and the hidden-sheet lookup is skipped.
                            if (repSheet.IsFixedSheet)
                            {
                                repSheet.ExcelDesignSheet.Names.Item(pair.Key.ToString()).Delete();
                                continue;
                            }
                            // Which sheet is used depends on the mode: in end-user mode the names
                            // live on the visible sheet, and otherwise they live on the hidden
                            // design copy.
                            if (BrExecutionTemplate.Instance.ExecutedFromEndUserMode)
                            {
                                excelSheet =
                                    BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(repSheet.SheetName);
                            }
                            else
                            {
                                excelSheet =
                                    BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(
                                        repSheet.HiddenSheetName);
                            }
                            excelSheet.Names.Item(pair.Key.ToString()).Delete();
                        }
                    }
                    catch (ExcelException) { }
                }
            }

            foreach (var pair in ReportBook.ExecutedModeRanges)
            {
                try
                {
                    if (!ReportBook.DesignModeRanges.ContainsKey(pair.Key))
                    {
                        BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names.Item(pair.Key.ToString()).Delete();
                    }
                }
                catch (ExcelException) { }
            }
        }

        /// <summary>
        /// Runs only for end-user or automatic runs. It moves the cached design ranges back onto
        /// the hidden design sheets so they can be read again in design form.
        /// </summary>
        private static void InitializeDesignmodeNamedRanges()
        {
            if (BrExecutionTemplate.Instance.ExecutedFromEndUserMode || BrStateUtil.AutoExecutionForInsertWb || BrStateUtil.AutoExcutionAfterSlicerSelection)
            {
                foreach (var pair in ReportBook.DesignModeRanges)
                {
                    // Substring(1) drops the "=" so that GetRange can resolve the address. The
                    // parent sheet's name then tells us which report sheet owns the range.
                    string sheetName = BrSystemTemplate.Instance.ExcelApplication.GetRange(pair.Value.ToString().Substring(1)).Worksheet.Name;
                    var originalSheet = ReportBook.GetReportSheet(sheetName);
                    // A fixed sheet has no hidden copy, so its workbook names stay where they are.
                    if (!originalSheet.IsFixedSheet)
                    {
                        try
                        {
                            ((IExcelFactory)BrExecutionContext.GetFactory(typeof(IExcelFactory))).GetExcelApplication().ExecWb.Names.Item(pair.Key).Delete();
                        }
                        catch (ExcelException) { }
                        // The sheet name is replaced as plain text, so any other place in the
                        // address with the same text is replaced as well.
                        var newValue = pair.Value.ToString().Replace(sheetName, originalSheet.HiddenSheetName);
                        BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names.Add(pair.Key, newValue);
                    }
                }

                foreach (var repSheet in ReportBook.ReportSheets)
                {
                    foreach (var pair in repSheet.DesignModeRanges)
                    {
                        var excelSheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(repSheet.SheetName);
                        #region //delete named range if workbook scoped and exists
                        try
                        {
                            excelSheet.Names.Item(pair.Key.ToString()).Delete();
                        }
                        catch (ExcelException) { }
                        #endregion
                        string parentSheetName =
                            BrSystemTemplate.Instance.ExcelApplication.GetRange(pair.Value.ToString().Substring(1)).Worksheet.Name;
                        var refersToSheet = ReportBook.GetReportSheet(parentSheetName);
                        // if hidden version, always use hiddenname and not repsheet.sheetname
                        var newRefersToAddress = pair.Value.ToString();
                        // An address that points at a sheet with a hidden copy is sent to that
                        // copy, whatever sheet owns the name.
                        if (!refersToSheet.IsFixedSheet)
                        {
                            newRefersToAddress = pair.Value.ToString().Replace(parentSheetName,
                                 refersToSheet.HiddenSheetName);
                        }
                        if (!repSheet.IsFixedSheet)
                        {
                            // Print_Area and Print_Titles are set through PageSetup rather than
                            // added as ordinary names.
                            if (!SetSpecialNameRanges(pair, excelSheet, repSheet.ExcelDesignSheet))
                            {
                                repSheet.ExcelDesignSheet.Names.Add(pair.Key, newRefersToAddress).LocalSheetName =
                                    repSheet.ExcelDesignSheet.Name;
                            }
                        }
                        else
                        {
                            excelSheet.Names.Add(pair.Key, newRefersToAddress).LocalSheetName =
                                excelSheet.Name;
                        }
                    }
                }
                // Clears out names that have no design counterpart, now that the design names are
                // in place again.
                RemoveInvalidNamedRanges();
                
            }
        }

        /// <summary>
        /// Repeats the sheet prefix in front of every area of a multi-area address. For example,
        /// "='S'!A1;B2" with separator ";" becomes "='S'!A1;'S'!B2". OpenXML always uses ",". A
        /// single area is returned as it is.
        /// </summary>
        private static string CreateAddress(string address)
        {
            var sep = StringUtil.ReportExpandListSep;
            if (BrSystemTemplate.Instance.ExcelApplication.RenderingMode == RenderingMode.OpenXML)
            {
                sep = ",";
            }
            // The prefix to repeat runs from after a leading "=", if present, up to and including
            // the last '!'.
            var start = address.StartsWith("=") ? 1 : 0;
            var sheetName = address.Substring(start, address.LastIndexOf("!") + 1 - start);
            var areaList = address.Substring(address.LastIndexOf("!") + 1);
            if (areaList.Contains(sep))
            {
                var ranges = areaList.Split(new string[] { sep }, StringSplitOptions.None);
                // This removes the whole area list, which is then added back as areas joined with
                // the repeated prefix.
                address = address.Replace(areaList, "");
                var prefixedAreas = string.Join(sep + sheetName, ranges);
                address += prefixedAreas;
            }
            return address;
        }


        // As of <2018-05-18 fri> this method is called both from BrFormulaWorkbook(ExecutedFromEndUserMode) and BrFormulaWorkbook(DesignTimeMode)
        // so both nameranges are possibly cached
        public static void SwapAndCacheNamedRanges()
        {
            // The order below is fixed. Design ranges are normalized first, the caches are
            // cleared, design names are cached before expansion, then the sheet-scoped executed
            // names are made, then repeaters are handled, and the special ranges come last.
            ReportTimer.Instance.Start("Swap and cache named ranges:", "LogRender");
            var sheetRanges = new List<IExcelName>();
            var sheetRepeaterRanges = new List<IExcelName>();
            var refersToAddressList = new List<string>();
            IReportSheet repSheetScope = null;
            var refersToAddress = string.Empty;

            //We initialize the design mode ranges so they are in the correct format before we use them
            InitializeDesignmodeNamedRanges();

            //We clear the cached ranges since we overwrite the previously saved values. Otherwise we would have made a separate set for repeaters etc.
            ClearCachedNamedRanges();

            // This fills sheetRanges and refersToAddressList with matching indexes.
            // CacheAfterReportExecution depends on that pairing.
            CacheBeforeReportExecution(sheetRanges, sheetRepeaterRanges, refersToAddressList, ref repSheetScope, ref refersToAddress);

            CacheAfterReportExecution(sheetRanges, refersToAddressList, ref repSheetScope, ref refersToAddress);

            // Sheet repeaters has to be handled here this is the safest way to archive this since we have to remove and
            // apply the ranges before the sheets are generated
            for (var i = sheetRepeaterRanges.Count - 1; i >= 0; i--)
            {
                HandleSheetRepeaterNameRanges(sheetRepeaterRanges[i]);
            }

            // Special ranges are now cached and applied at their places again
            // We must do this after caching all named ranges, because we overwrite the designmoderanges
            // and sheet.executedModeRangse here
            // and the for loops above puts values into the designmoderanges and sheet.executedModeRanges
            // if the specialname range is run BEFORE the for loop above, the values are overwritered and lost
            // This solves the problem above
            HandleSpecialNameRanges();
            // The flag is reset so that later calls use design-time paths unless it is set again.
            BrExecutionTemplate.Instance.ExecutedFromEndUserMode = false;
            ReportTimer.Instance.ReportTime();
        }

        /// <summary>
        /// Moves every cached sheet-scoped name onto its visible sheet with its expanded address.
        /// Names on fixed sheets are only recorded.
        /// </summary>
        private static void CacheAfterReportExecution(List<IExcelName> sheetRanges, List<string> refersToAddressList, ref IReportSheet repSheetScope, ref string refersToAddress)
        {
            // Iterate sheetRanges backwards to avoid error in OpenXML(FormularelationRelation.DesignWithWeltadorZoomYears test) Index (zero based) must be greater than or equal to zero and less than the size of the argument list.
            for (var i = sheetRanges.Count - 1; i >= 0; i--)
            {
                var refersTo = sheetRanges[i];
                // This index must match sheetRanges, because both lists are filled together in
                // CacheBeforeReportExecution.
                refersToAddress = refersToAddressList[i];
                var sheetName = refersTo.LocalSheetName;
                // A non-null result means the name is scoped to a hidden copy, so it is made again
                // on the visible sheet and the original is deleted.
                repSheetScope = ReportBook.GetReportSheetByHiddenName(sheetName);
                if (repSheetScope != null) // Is a not a fixed sheet
                {
                    var excelSheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(repSheetScope.SheetName);
                    // Excel returns sheet-scoped names as "Sheet!Name", so the part before '!' is
                    // removed.
                    var refersToName = refersTo.Name.Substring(refersTo.Name.IndexOf('!') + 1);
                    var addedName = excelSheet.Names.Add(refersToName, refersToAddress);
                    addedName.LocalSheetName = excelSheet.Name;
                    // The cache keeps the address that Excel stores after Add, not the text that
                    // was passed in.
                    repSheetScope.ExecutedModeRanges.Add(refersToName, addedName.RefersTo as string);
                    refersTo.Delete(); // Allways delete the namedrange if it has sheet scope, this is to prevent conflicts
                }
                else
                {
                    repSheetScope = ReportBook.GetReportSheet(sheetName);// Is a fixed sheet
                    var refersToName = refersTo.Name.Substring(refersTo.Name.IndexOf('!') + 1);
                    repSheetScope.ExecutedModeRanges.Add(refersToName, refersToAddress);
                }
            }
        }
        /// <summary>
        /// Goes through all the localname ranges and caches them and prepares the DESIGNMODE named ranges
        /// </summary>
        /// <param name="sheetRanges"></param>
        /// <param name="sheetRepeaterRanges"></param>
        /// <param name="refersToAddressList"></param>
        /// <param name="repSheetScope"></param>
        /// <param name="refersToAddress"></param>
        private static void CacheBeforeReportExecution(List<IExcelName> sheetRanges, List<IExcelName> sheetRepeaterRanges, List<string> refersToAddressList, ref IReportSheet repSheetScope, ref string refersToAddress)
        {
            // Walks through every workbook name. A name whose RefersToRange cannot be resolved
            // raises ExcelException and is skipped.
            foreach (IExcelName refersTo in BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names)
            {
                try
                {

                    var addressRange = refersTo.RefersToRange;
                    // Only names whose range lies on a report sheet's design sheet are cached.
                    IReportSheet parentestSheet = ReportBook.GetReportSheetByExcelDesignSheet(addressRange.Worksheet);
                    if (parentestSheet != null)
                    {
                        if (refersTo.Name.StartsWith("ifsrange") || refersTo.Name.StartsWith("ifsprint"))
                        {
                            // Names starting with "ifsrange" or "ifsprint" are helper names made
                            // during execution and are never cached as design ranges.
                            continue; // We dont save print_area or autofilter ranges as designmoderanges
                        }
                        if (parentestSheet.IsRepeatingSheet)
                        {
                            // Repeater names need the generated sheets, so they are handled after
                            // caching, in HandleSheetRepeaterNameRanges.
                            sheetRepeaterRanges.Add(refersTo); // Namedrange on sheetrepeater, postpone adding it to designmoderanges for now
                            continue;
                        }
                        if (refersTo.IsWorkSheetScope)
                        {
                            var sheetName = refersTo.LocalSheetName;
                            repSheetScope = ReportBook.GetReportSheetByHiddenName(sheetName);
                            // LocalSheetName needed on the definedname nodes of a ooxml file as well, otherwise the names
                            // will not be resolved, example of such file in LateContentCreatorTest ComparisonTotal spans several sheets
                            // it worked at some point, on the condition that sheet.DefineName has an overload with two parameters.
                            var refersToName = refersTo.Name.Substring(refersTo.Name.IndexOf('!') + 1);
                            // We create both a relative adress, for the namedrange that gets placed in a sheet, and a absolute one for the one that
                            // is stored in workbook, it is those two that gets sent further down to execution
                            refersToAddress = CreateAddress("='" + parentestSheet.SheetName + "'!" + addressRange.AddressLocal);
                            // The name is rewritten to point at the visible sheet name, with the
                            // sheet repeated in front of each area.
                            refersTo.RefersToLocal = refersToAddress;
                            if (repSheetScope != null)
                            {
                                repSheetScope.DesignModeRanges.Add(refersToName, refersToAddress);
                            }
                            else
                            {
                                // When no hidden copy matches, the scope sheet is looked up by its
                                // ordinary name. That lookup is assumed to succeed, or the Add
                                // below throws a NullReferenceException that is not caught.
                                repSheetScope = ReportBook.GetReportSheet(sheetName);
                                repSheetScope.DesignModeRanges.Add(refersToName, refersToAddress);
                            }
                        }
                        else
                        {
                            refersToAddress = CreateAddress("='" + parentestSheet.SheetName + "'!" + addressRange.AddressLocal);
                            refersTo.RefersToLocal = refersToAddress;
                            ReportBook.DesignModeRanges.Add(refersTo.Name, refersToAddress);
                        }

                        var refExWS = ((IExcelFactory)BrExecutionContext.GetFactory(typeof(IExcelFactory))).GetExcelApplication().ExecWb.GetWorkSheet(parentestSheet.SheetName);

                        // Cache Executed mode range
                        IExcelRange expandedRange = null;
                        // Only non-fixed sheets are expanded. A fixed sheet keeps its design
                        // address as the executed address.
                        if (!parentestSheet.IsFixedSheet)
                        {
                            expandedRange = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetExpandedRange(addressRange, parentestSheet.VirtualExcelSheet, refExWS);
                        }
                        if (expandedRange != null)
                        {
                            refersToAddress = CreateAddress("='" + expandedRange.Worksheet.Name + "'!" + expandedRange.AddressLocal);
                        }

                        if (refersTo.IsWorkSheetScope)
                        {
                            // repSheetScope is non-null here only through the hidden-name lookup
                            // above, because the fallback at 390 is used only for design caching
                            // and is set again only in that branch.
                            if (repSheetScope != null) // Do not save hidden sheet namedranges
                            {
                                sheetRanges.Add(refersTo);
                                refersToAddressList.Add(refersToAddress);
                            }
                        }
                        else
                        {
                            // Workbook names are changed in place to their executed address.
                            // Sheet-scoped names are made again later, in
                            // CacheAfterReportExecution.
                            refersTo.RefersToLocal = refersToAddress;
                            ReportBook.ExecutedModeRanges.Add(refersTo.Name, refersToAddress);
                        }
                    }
                }
                catch (ExcelException) { }
            }
        }

        /// <summary>
        /// Puts the cached design addresses back. An existing name is updated, and a missing one is
        /// added. Orphan names are removed afterwards.
        /// </summary>
        public static void ApplyDesignModeRanges()
        {
            foreach (var pair in ReportBook.DesignModeRanges)
            {
                try
                {
                    BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names.Item(pair.Key.ToString()).RefersToLocal = pair.Value.ToString();
                }
                catch (ExcelException)
                {
                    BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names.Add(pair.Key.ToString(), pair.Value.ToString());
                }
            }

            foreach (var repSheet in ReportBook.ReportSheets)
            {
                foreach (var pair in repSheet.DesignModeRanges)
                {
                    try
                    {
                        var sheetToApplyRangeTo = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(repSheet.HiddenSheetName);
                        if (!SetSpecialNameRanges(pair, sheetToApplyRangeTo, repSheet.ExcelDesignSheet))//Apply new namedrange if special
                        {
                            // The name is deleted from the hidden sheet and added again on the
                            // design sheet with local scope. If the delete fails, the catch still
                            // adds it.
                            sheetToApplyRangeTo.Names.Item(pair.Key.ToString()).Delete();
                            repSheet.ExcelDesignSheet.Names.Add(pair.Key.ToString(), pair.Value.ToString()).LocalSheetName = repSheet.ExcelDesignSheet.Name;
                        }
                    }
                    catch (ExcelException)
                    {
                        repSheet.ExcelDesignSheet.Names.Add(pair.Key.ToString(), pair.Value.ToString()).LocalSheetName = repSheet.ExcelDesignSheet.Name;
                    }
                }
            }
            RemoveInvalidNamedRanges();
        }

        /// <summary>
        /// Puts the expanded addresses in place. Repeater design names go first, so their old
        /// definitions do not get in the way of the generated ones.
        /// </summary>
        public static void ApplyExecutedModeRanges()
        {

            HandleSheetRepeaterExecutedModeRanges();

            foreach (var pair in ReportBook.ExecutedModeRanges)
            {
                try
                {
                    BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names.Item(pair.Key.ToString()).RefersToLocal = pair.Value.ToString();
                }
                catch (ExcelException)
                {
                    // A name that is missing from the workbook is treated as new at execution, so
                    // it is dropped from the design cache and will not be restored later.
                    ReportBook.DesignModeRanges.Remove(pair.Key.ToString());
                    BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names.Add(pair.Key.ToString(), pair.Value.ToString());
                }
            }

            foreach (var repSheet in ReportBook.ReportSheets)
            {
                foreach (var pair in repSheet.ExecutedModeRanges)
                {
                    IExcelWorksheet execWs = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(repSheet.SheetName);
                    if (!SetSpecialNameRanges(pair, repSheet.ExcelDesignSheet, execWs))
                    {
                        try
                        {
                            // If the design-sheet name is missing, it is dropped from the design
                            // cache, and the executed name is still added in finally.
                            repSheet.ExcelDesignSheet.Names.Item(pair.Key.ToString()).Delete();
                        }
                        catch (ExcelException)
                        {
                            repSheet.DesignModeRanges.Remove(pair.Key.ToString());
                        }
                        finally
                        {
                            execWs.Names.Add(pair.Key.ToString(), pair.Value.ToString()).LocalSheetName = execWs.Name;
                        } 
                    
                    }

                }
            }
        }

        /// <summary>
        /// Caches a name on a sheet repeater and makes one expanded name for each generated sheet.
        /// The design name is then deleted from Excel.
        /// </summary>
        private static void HandleSheetRepeaterNameRanges(IExcelName designModeNameRange)
        {
            IReportSheet repeaterSheet = null;
            IReportSheet destinationSheet = null;
            var refersToAdress = string.Empty;
            try
            {
                var addressRange = designModeNameRange.RefersToRange;
                repeaterSheet = ReportBook.GetReportSheetByExcelDesignSheet(addressRange.Worksheet);
                if (designModeNameRange.IsWorkSheetScope)
                {
                    var refersToName = designModeNameRange.Name.Substring(designModeNameRange.Name.IndexOf('!') + 1);
                    var sheetName = designModeNameRange.LocalSheetName;
                    destinationSheet = ReportBook.GetReportSheetByHiddenName(sheetName);
                    if (destinationSheet != null)
                    {
                        // Both branches make the same address. Only the lookup of the destination
                        // sheet differs.
                        refersToAdress = CreateAddress("='" + repeaterSheet.SheetName + "'!" + addressRange.AddressLocal);
                        designModeNameRange.RefersToLocal = refersToAdress;
                        destinationSheet.DesignModeRanges.Add(refersToName, refersToAdress);
                    }
                    else
                    {
                        refersToAdress = CreateAddress("='" + repeaterSheet.SheetName + "'!" + addressRange.AddressLocal);
                        designModeNameRange.RefersToLocal = refersToAdress;
                        destinationSheet = ReportBook.GetReportSheet(sheetName);
                        destinationSheet.DesignModeRanges.Add(refersToName, refersToAdress);
                    }

                    // Loop through all generated sheets
                    for (var i = 0; i < repeaterSheet.GeneratedSheetsCount; i++)
                    {
                        var sheet = repeaterSheet.GeneratedSheetList[i];
                        var excelSheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(sheet.SheetName);
                        var expandedRange = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetExpandedRange(designModeNameRange.RefersToRange, sheet.VirtualExcelSheet, excelSheet);
                        if (expandedRange != null)
                        {
                            refersToAdress = CreateAddress("='" + expandedRange.Worksheet.Name + "'!" + expandedRange.AddressLocal);
                            // When the name is scoped to the repeater itself, each generated sheet
                            // gets its own copy under the same name. Otherwise the copies get
                            // suffixes _1, _2 and so on, on the destination sheet.
                            if (repeaterSheet.SheetName == destinationSheet.SheetName)// CXCONFIG equals printarea
                            {
                                excelSheet.Names.Add(refersToName, refersToAdress).LocalSheetName = excelSheet.Name;
                                sheet.ExecutedModeRanges.Add(refersToName, refersToAdress);
                            }
                            else
                            {
                                // The suffix starts at 1. For example, the third generated sheet
                                // gives "Name_3".
                                var fxNamedRangesName = $"{refersToName}_{i + 1}";
                                var hiddenExcelSheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(destinationSheet.SheetName);
                                hiddenExcelSheet.Names.Add(fxNamedRangesName, refersToAdress).LocalSheetName = hiddenExcelSheet.Name;
                                destinationSheet.ExecutedModeRanges.Add(fxNamedRangesName, refersToAdress);
                            }
                        }
                    }
                }
                else
                {
                    // Local workbook named ranges need to be relative to the sheet that they are on, even absolute ranges that do
                    // not contains the sheet name in the formula have to be prepended with the sheet name they are on.
                    // This is needed for SaveAs when we want the existing the workbook namedrange to be saved, not the Excel version.
                    refersToAdress = CreateAddress("='" + repeaterSheet.SheetName + "'!" + designModeNameRange.RefersToRange.AddressLocal);
                    // When we have calculated the new relative address, we set the named range to that, and make it relative to its sheet.
                    designModeNameRange.RefersToLocal = refersToAdress;
                    ReportBook.DesignModeRanges.Add(designModeNameRange.Name, refersToAdress);
                    for (var i = 0; i < repeaterSheet.GeneratedSheetsCount; i++)
                    {
                        var sheet = repeaterSheet.GeneratedSheetList[i];
                        var excelSheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(sheet.SheetName);
                        var expandedRange = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetExpandedRange(designModeNameRange.RefersToRange, sheet.VirtualExcelSheet, excelSheet);
                        if (expandedRange != null)
                        {
                            // The cached namedranges need LocalSheetNames (at least in OpenXML), so in this case we just prepend sheetnames in front of every namedrange throughout the file
                            refersToAdress = CreateAddress("='" + expandedRange.Worksheet.Name + "'!" + expandedRange.AddressLocal);
                            // Workbook names need names that are unique across the workbook, so
                            // each generated sheet's copy is suffixed _1, _2 and so on.
                            var fxNamedRangesName = $"{designModeNameRange.Name}_{i + 1}";
                            BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names.Add(fxNamedRangesName, refersToAdress);
                            ReportBook.ExecutedModeRanges.Add(fxNamedRangesName, refersToAdress);
                        }
                    }
                }
                // The design name is removed, because from here on the generated copies stand in
                // for it.
                designModeNameRange.Delete();
            }
            catch (ExcelException) { }
        }

        /// <summary>
        /// Removes cached design names that point at repeating sheets from both Excel and the
        /// caches. The keys are collected first, since a dictionary cannot be changed while it is
        /// being enumerated.
        /// </summary>
        private static void HandleSheetRepeaterExecutedModeRanges()
        {
            IReportSheet repeaterSheet = null;
            // remove sheetrepeater cached and identified ranges
            var toRemove = new List<string>();
            foreach (var pair in ReportBook.DesignModeRanges)
            {
                try
                {
                    var addressRange = BrSystemTemplate.Instance.ExcelApplication.GetRange(pair.Value);
                    repeaterSheet = ReportBook.GetReportSheet(addressRange.Worksheet.Name);
                    if (repeaterSheet != null)
                    {
                        if (repeaterSheet.IsRepeatingSheet)
                        {
                            try
                            {
                                BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names.Item(pair.Key.ToString())
                                    .Delete();
                            }
                            catch (ExcelException)
                            {
                            }
                            toRemove.Add(pair.Key.ToString());
                        }
                    }
                }
                catch (ExcelException) { }
            }
            foreach (var s in toRemove)
            {
                ReportBook.DesignModeRanges.Remove(s);
            }
            toRemove.Clear();

            foreach (var sheet in ReportBook.ReportSheets)
            {
                foreach (var pair in sheet.DesignModeRanges)
                {
                    try
                    {
                        var addressRange = BrSystemTemplate.Instance.ExcelApplication.GetRange(pair.Value);
                        repeaterSheet = ReportBook.GetReportSheet(addressRange.Worksheet.Name);
                        if (repeaterSheet != null)
                        {
                            if (repeaterSheet.IsRepeatingSheet)
                            {
                                try
                                {
                                    // A fixed sheet holds the name on its own design sheet.
                                    // Otherwise the name is deleted from the repeater's design
                                    // sheet.
                                    if (sheet.IsFixedSheet)
                                    {
                                        sheet.ExcelDesignSheet.Names.Item(pair.Key.ToString()).Delete();
                                    }
                                    else
                                    {
                                        repeaterSheet.ExcelDesignSheet.Names.Item(pair.Key.ToString()).Delete();
                                    }
                                }
                                catch (ExcelException)
                                {
                                }
                                toRemove.Add(pair.Key.ToString());
                            }
                        }
                    }
                    catch (ExcelException) { }
                }
                foreach (string s in toRemove)
                {
                    sheet.DesignModeRanges.Remove(s);
                }
                toRemove.Clear();
            }
        }

        /// <summary>
        /// Removes the cached print area and print title range from sheet-scope and create them in 
        /// expanded format at workbook-scope instead
        /// </summary>
        private static void HandleSpecialNameRanges()
        {
            // OpenXML uses the _xlnm-prefixed names and "," as separator. Its cache keys are
            // renamed to the plain constants, so the code below only has to look up one form.
            string listSeperator = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).Listseperator;
            var printArea = PrintAreaConst;
            var printTitles = PrintTitlesConst;
            var printAreaNameLocal = PrintAreaConst;

            if (BrSystemTemplate.Instance.ExcelApplication.RenderingMode == RenderingMode.OpenXML)
            {
                listSeperator = ",";//This is a flaw in Excel, not our code
                printArea = "_xlnm.Print_Area";
                printTitles = "_xlnm.Print_Titles";
                printAreaNameLocal = printArea;//Different from Excel, in OpenXML(and most likely LibreOffice) the printarea namedrange is not localized, it has the same name as in the sheet-scope

                foreach (var rs in ReportBook.ReportSheets)
                {
                    if (rs.DesignModeRanges.ContainsKey(printArea))
                    {
                        var pa = rs.DesignModeRanges[printArea];
                        rs.DesignModeRanges.Remove(printArea);
                        rs.DesignModeRanges.Add(PrintAreaConst, pa);
                    }

                    if (rs.DesignModeRanges.ContainsKey(printTitles))
                    {
                        var pt = rs.DesignModeRanges[printTitles];
                        rs.DesignModeRanges.Remove(printTitles);
                        rs.DesignModeRanges.Add(PrintTitlesConst, pt);
                    }

                    if (rs.ExecutedModeRanges.ContainsKey(printArea))
                    {
                        var pa = rs.ExecutedModeRanges[printArea];
                        rs.ExecutedModeRanges.Remove(printArea);
                        rs.ExecutedModeRanges.Add(PrintAreaConst, pa);
                    }

                    if (rs.ExecutedModeRanges.ContainsKey(printTitles))
                    {
                        var pt = rs.ExecutedModeRanges[printTitles];
                        rs.ExecutedModeRanges.Remove(printTitles);
                        rs.ExecutedModeRanges.Add(PrintTitlesConst, pt);
                    }
                }
            }
            foreach (var rs in ReportBook.ReportSheets)
            {
                var printAreaString = string.Empty;
                var printTitlesString = string.Empty;
                IExcelWorksheet excelSheet = null;
                if (rs != null && !rs.IsFixedSheet)
                {
                    // An original repeater sheet is skipped. Only its generated sheets get print
                    // settings, and they take them from the parent.
                    if (!(rs.IsOriginalSheet && rs.IsRepeatingSheet))
                    {
                        if (!rs.IsOriginalSheet && (rs.IsRepeatingSheet))//Generated repeater sheets uses areas from the parent sheet repeater
                        {
                            printAreaString = rs.ParentSheet.DesignModeRanges.ContainsKey(PrintAreaConst) ? rs.ParentSheet.DesignModeRanges[PrintAreaConst] : string.Empty;
                            printTitlesString = rs.ParentSheet.DesignModeRanges.ContainsKey(PrintTitlesConst) ? rs.ParentSheet.DesignModeRanges[PrintTitlesConst] : string.Empty;
                        }
                        else
                        {
                            printAreaString = rs.DesignModeRanges.ContainsKey(PrintAreaConst) ? rs.DesignModeRanges[PrintAreaConst] : string.Empty;
                            printTitlesString = rs.DesignModeRanges.ContainsKey(PrintTitlesConst) ? rs.DesignModeRanges[PrintTitlesConst] : string.Empty;
                        }
                        excelSheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(rs.SheetName);
                        #region Print Area
                        if (!string.IsNullOrEmpty(printAreaString))
                        {
                            // The address is pointed at the hidden design copy, because expansion
                            // maps from that sheet.
                            printAreaString = printAreaString.Replace(rs.SheetName,rs.HiddenSheetName);
                            try
                            {
                                excelSheet.Names.Item(printArea).Delete();
                            }
                            catch (ExcelException)
                            {
                            }
                            var repeatArea = BrSystemTemplate.Instance.ExcelApplication.GetRange(printAreaString);
                            var expandedRange = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetExpandedRange(repeatArea, rs.VirtualExcelSheet, excelSheet);
                            if (expandedRange != null)
                            {
                                // The expanded print area is split into "ifsprint" helper names,
                                // and the sheet's print area is then set to point at them.
                                var printAreaNamesString = GetPrintAreaString(excelSheet, rs, expandedRange);
                                printAreaNameLocal = SetPrintAreaString(excelSheet, printAreaNameLocal, printAreaNamesString);
                                //We replace the value after the expand occurs to make the value correct from the beginning and avoid doing
                                //this onsheet scope after expanding, this is a better way.
                                rs.ExecutedModeRanges[PrintAreaConst] = "=" + printAreaNamesString;
                            }
                        }
                        #endregion
                        #region Print Title
                        if (!string.IsNullOrEmpty(printTitlesString))
                        {
                            printTitlesString = printTitlesString.Replace(rs.SheetName,rs.HiddenSheetName);
                            try
                            {
                                excelSheet.Names.Item(printTitles).Delete();
                            }
                            catch (ExcelException)
                            {
                            }
                            // Every "=" is removed, not only the leading one, before the text is
                            // split into separate title ranges.
                            printTitlesString = printTitlesString.Replace("=", "");
                            var titles = new string[] { };
                            if (printTitlesString.Contains(listSeperator))
                            {
                                titles = printTitlesString.Split(new[] { listSeperator }, StringSplitOptions.None);
                            }
                            else
                            {
                                titles = new[] { printTitlesString };
                            }
                            for (var i = 0; i < titles.Length; i++)
                            {
                                var repeatTitle = BrSystemTemplate.Instance.ExcelApplication.GetRange(titles[i]);
                                var expandedRange = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetExpandedRange(repeatTitle, rs.VirtualExcelSheet, excelSheet);
                                // This uses expandedRange without a null check, so a title that
                                // does not expand gives a NullReferenceException, which is not
                                // caught here.
                                titles[i] = CreateAddress("'" + expandedRange.Worksheet.Name + "'!" + expandedRange.AddressLocal);
                                // A range that spans every row is a column title, and one that
                                // spans every column is a row title. A range that spans the whole
                                // sheet sets both.
                                if (repeatTitle.Rows.Count == excelSheet.Rows.Count)
                                {
                                    excelSheet.PageSetup.PrintTitleColumns = titles[i];
                                }
                                if (repeatTitle.Columns.Count == excelSheet.Columns.Count)
                                {
                                    excelSheet.PageSetup.PrintTitleRows = titles[i];
                                }
                            }
                            printTitlesString = "=" + string.Join(listSeperator, titles);
                            //We replace the value after the expand occurs to make the value correct from the beginning and avoid doing
                            //this onsheet scope after expanding, this is a better way.
                            rs.ExecutedModeRanges[PrintTitlesConst] = printTitlesString;
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for Print_Area and Print_Titles, which are set through PageSetup on
        /// createIn after the setting is cleared on both sheets. Any other key, or an Excel failure
        /// outside the inner catch, returns false so the caller adds an ordinary name instead.
        /// </summary>
        private static bool SetSpecialNameRanges(KeyValuePair<string, string> sijajas, IExcelWorksheet deleteFrom, IExcelWorksheet createIn)
        {
            string printAreaNameLocal = PrintAreaConst;
            if (BrSystemTemplate.Instance.ExcelApplication.RenderingMode == RenderingMode.OpenXML)
            {
                printAreaNameLocal = "_xlnm.Print_Area";
            }
            try
            {
                switch (sijajas.Key.ToString())
                {
                    case PrintAreaConst:
                        {
                            deleteFrom.PageSetup.PrintArea = null;
                            createIn.PageSetup.PrintArea = null;

                            try
                            {
                                var refersToRange = BrSystemTemplate.Instance.ExcelApplication.GetRange(sijajas.Value.ToString());
                                createIn.PageSetup.PrintArea = refersToRange.Address;
                            }
                            catch (ExcelException)
                            {
                                // When the value is a list of "ifsprint" names, GetRange cannot
                                // resolve it, so the localized Print_Area name is written
                                // directly.
                                if (sijajas.Value.Contains("ifsprint"))
                                {
                                    SetPrintAreaString(createIn, printAreaNameLocal, sijajas.Value.ToString());
                                }
                            }
                            return true;
                        }
                    case PrintTitlesConst:
                        {
                            deleteFrom.PageSetup.PrintTitleColumns = null;
                            deleteFrom.PageSetup.PrintTitleRows = null;
                            createIn.PageSetup.PrintTitleColumns = null;
                            createIn.PageSetup.PrintTitleRows = null;

                            var titlesString = sijajas.Value.ToString().Replace("=", "");
                            string[] titles;
                            if(titlesString.Contains(((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).Listseperator))
                            {
                                titles = titlesString.Split(new [] { ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).Listseperator }, StringSplitOptions.None);
                            }
                            else
                            {
                                titles = new[] { titlesString };
                            }
                            foreach (var t in titles)
                            {
                                IExcelRange titleRange = BrSystemTemplate.Instance.ExcelApplication.GetRange(t);//Full sheet
                                if (titleRange.Rows.Count == createIn.Rows.Count)
                                {
                                    createIn.PageSetup.PrintTitleColumns = titleRange.Address;
                                }
                                if (titleRange.Columns.Count == createIn.Columns.Count)
                                {
                                    createIn.PageSetup.PrintTitleRows = titleRange.Address;
                                }


                            }
                            return true;
                        }
                }
            }
            catch (ExcelException)
            {
            }
            return false;
        }

        /// <summary>
        /// Writes printAreaString into the sheet's Print_Area name and returns the name actually
        /// used. Excel may have localized that name, so it is looked up by its "...Print_Area"
        /// ending.
        /// </summary>
        private static string SetPrintAreaString(IExcelWorksheet endUserSheet, string printAreaNameLocal, string printAreaString)
        {
            // We have to reset any earlier print areas to makke it work with OpenXML
            endUserSheet.PageSetup.PrintArea = "A1:I47";
            // For some reason Excel normalize scoped names to the local language when they are opened.
            foreach (IExcelName name in endUserSheet.Names)
            {
                // The added "^" makes this an ends-with test, so names such as "Print_AreaX" do
                // not match.
                if ((name.Name + "^").Contains(StringUtil.PrintAreaSheetNameSeparator + "Print_Area^"))
                {
                    printAreaNameLocal = name.NameLocal;
                    break;
                }
            }
            if (!printAreaString.StartsWith("="))
            {
                endUserSheet.Names.Item(printAreaNameLocal).RefersToLocal = ("=" + printAreaString);
            }
            else
            {
                endUserSheet.Names.Item(printAreaNameLocal).RefersToLocal = (printAreaString);
            }
            return printAreaNameLocal;
        }

        /// <summary>
        /// Creates a named range for each printarea and returns a list with their addresses
        /// </summary>
        private static string GetPrintAreaString(IExcelWorksheet worksheet, IReportSheet repSheet, IExcelRange excelRange)
        {
            var listSeperator = StringUtil.ReportExpandListSep;
            var namedRangesStrings = new List<string>();
            string namedRange = null;
            var areaList = new List<PrintArea>();
            foreach (IExcelRange range in excelRange.Areas)
            {
                areaList.Add(new PrintArea() { StartRow = range.Row, StartCol = range.Column, AddressNameRange = range.AddressNameRange });
            }
            areaList.Sort();
            foreach (var area in areaList)
            {
                if (namedRange == null)
                {
                    namedRange = area.AddressNameRange;
                }
                else
                {
                    namedRange += listSeperator + area.AddressNameRange;
                }
                // A chunk is closed once it goes past 240 characters, so one chunk can run a
                // little over 240 by the length of its last area.
                if (namedRange.Length > Constants.NameRangeAddressCharacterLimit)
                {
                    namedRangesStrings.Add(namedRange);
                    namedRange = null;
                }
            }
            if (namedRange != null)
            {
                namedRangesStrings.Add(namedRange);
            }
            var result = (string)null;
            var i = 0;
            foreach (var names in namedRangesStrings)
            {
                // Numbering starts at 0 and goes on in the second pass below, so the helper names
                // never collide.
                var namedRangeName = "ifsprint" + i++;
                var refersTo = "=" + names;
                // Delete if name exists in sheet
                IExcelName name = null;
                try
                {
                    name = worksheet.Application.ActiveWorkbook.Names.Item(namedRangeName);
                    // An existing workbook name with this name is removed only if it belongs to
                    // this sheet.
                    if (name != null && name.LocalSheetName == worksheet.Name)
                    {
                        name.Delete();
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
                worksheet.Names.Add(namedRangeName, refersTo, worksheet);
                if (repSheet.ExecutedModeRanges.ContainsKey(namedRangeName))
                {
                    repSheet.ExecutedModeRanges[namedRangeName] = refersTo;
                }
                else
                {
                    repSheet.ExecutedModeRanges.Add(namedRangeName, refersTo);
                }
                // must be in format 'sheet'!'area1'! not 'sheet'
                var address = "'" + worksheet.Name + "'";
                if (result == null)
                {
                    result = address + StringUtil.PrintAreaSheetNameSeparator + namedRangeName;
                }
                else
                {
                    result = result + listSeperator + address + StringUtil.PrintAreaSheetNameSeparator + namedRangeName;
                }
            }
            // The old workaround, splitting all names to short strings and create the name ranges, 
            // just doesnt seem to solve the open xml problem, it cant be the number of strings because
            // since as it is now, we never go beyond 1 this far, since the strings will be < 240, and Excel
            // only seems worried about the total string length in each range, not the amount of names, so they can
            // be hundreds long before we hit max in excel. So this must mean the problem is to do with the
            // amount of name ranges, and ONLY on open xml.

            // Solved it by splitting it into several name ranges at open xml break point. 
            
            //From debugging, it might SEEM like 1 resulting string is the number of printareas, when we get the errors, but this is 
            //not the case, it is not the number of printareas, it is the size of the string, the string needs to be less than some size I think, unknown but close to 280ish is good I think.
            //If the string is longer it is either shortened or just creates errors.          
            
            if (result.Length > Constants.NameRangeAddressCharacterLimit)
            {
                // char.Parse needs a separator that is exactly one character long. The split also
                // breaks on that character inside sheet names.
                var splitNames = result.Split(char.Parse(listSeperator));
                result = null;
                var strings = new List<string>();
                string name = null;
                for (var j = 0; j < splitNames.Length; j++)
                {
                    // loop to create several name-ranges with under 240 characters in the name arrays
                    if (name == null)
                    {
                        name = splitNames[j];
                    }
                    else
                    {
                        name = name + listSeperator + splitNames[j];
                    }
                    if (name.Length > Constants.NameRangeAddressCharacterLimit)
                    {
                        strings.Add(name);
                        name = null;
                    }
                }
                if (name != null)
                {
                    strings.Add(name);
                }
                foreach (var str in strings)
                {
                    var srange = "ifsprint" + i++;
                    worksheet.Names.Add(srange, "=" + str, worksheet);
                    repSheet.ExecutedModeRanges.Add(srange, "=" + str);
                    var s = "'" + worksheet.Name + "'";
                    if (result == null)
                    {
                        result = s + StringUtil.PrintAreaSheetNameSeparator + srange;
                    }
                    else
                    {
                        result = result + listSeperator + s + StringUtil.PrintAreaSheetNameSeparator + srange;
                    }
                }
            }
            return result;
        }
    }
}
