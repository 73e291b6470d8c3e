using System;
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.DesignModel.Interfaces;

using System.Linq;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    public class DesignSectionRoot : DesignSection, IReportSerializeable, IDesignSectionRoot
    {
        private List<IDesignRow> mDesignRows = new List<IDesignRow>();        
        private List<IDesignSectionRepeater> mRepeaters;
        private ArrayList mSections;
        private DesignType mType;
        private int mRepeaterCount;

        private ReportSheet mReportSheet;

        /// <summary>
        /// Create a DesignSectionRoot object using a reportSheet and the type of design section
        /// </summary>
        /// <param name="reportSheet">The reportSheet object belonging to this root</param>
        /// <param name="type">Type of design section</param>
        public DesignSectionRoot(ReportSheet reportSheet, DesignType type)
        {
            mReportSheet = reportSheet;
            mType = type;
            MId = MNextId.Value++;
        }

        public override int Level
        {
            get
            {
                return 0;
            }
            set
            {
                // The root is always at level 0, so assigning a level is rejected.
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Returns DesignRowNo, always -1 for the root
        /// </summary>
        public override int DesignRowNo
        {
            get
            {
                return -1;
            }
        }

        public override IReportSheet ReportSheet
        {
            get { return mReportSheet; }
        }

        /// <summary>
        /// Get number of design rows/columns in the layout
        /// </summary>
        public int DesignRowCount
        {
            get
            {
                return mDesignRows.Count;
            }
        }

        /// <summary>
        /// Returns a list of all the design rows in this design section.
        /// </summary>
        public List<IDesignRow> DesignRows
        {
            get
            {
                return mDesignRows;
            }
        }
    
        public DesignType DesignType
        {
            get
            {
                return mType;
            }
        }

        /// <summary>
        /// Returns and constructs an Arraylist of all design sections. A weak link to the DesignSectionRoot object(this).
        /// Design section root has no body, so an 'empty' DesignSection represents the root.
        /// Hence why a dummy design section is added with the values of this DesignSectionRoot.
        /// </summary>
        public ArrayList DesignSections
        {
            get
            {
                // This list is cached. Only Calc clears it, so rows or repeaters added after the
                // first read do not appear until Calc runs again.
                if (mSections != null)
                {
                    return mSections;
                }
                mSections = new ArrayList();
                mSections.Add(this);
                foreach (DesignRow row in mDesignRows)
                {
                    mSections.AddRange(row.Repeaters);
                }
                return mSections;
            }
        }

        /// <summary>
        /// Returns a list of all repeater markers. A weak list of all DesignRows and their repeaters and DesignSectionRoot(this).
        /// Repeater markers created in DesignRow
        /// </summary>
        public List<IDesignSectionRepeater> Repeaters
        {
            get
            {
                if (mRepeaters != null)
                {
                    return mRepeaters;
                }
                mRepeaters = new List<IDesignSectionRepeater>();
                foreach (DesignRow designRow in mDesignRows)
                {
                    mRepeaters.AddRange(designRow.Repeaters);
                }
                return mRepeaters;
            }
        }

        private int RepeaterCount
        {
            get
            {
                // Reading Repeaters fills the cache if it has been cleared. After Calc resets it,
                // this count reflects the current rows.
                mRepeaterCount = Repeaters.Count;
                return mRepeaterCount;
            }
        }

        /// <summary>
        /// Calculates the line segments of the root and calls calc on all design rows in root.
        /// </summary>
        public override void Calc()
        {
            // The cached section and repeater lists are cleared first, so the segments, like the
            // next Repeaters read, are built from the current row and repeater layout.
            mSections = null;
            mRepeaters = null;
            MLineSegments = BuildLineSegments();         
            mRepeaterCount = Repeaters.Count;

            foreach (DesignRow row in mDesignRows)
            {
                row.Calc();
            }
        }

        /// <summary>
        /// Finds and returns the design row where start and stop are inside of (FirstLine and LastLine)
        /// </summary>
        /// <param name="start">Row number(start) inside the design Row</param>
        /// <param name="stop">Row number(stop) inside the design Row</param>
        /// <returns>Design row object which has row number start and to stop inside of FirstLine and LastLine</returns>
        public IDesignRow FindDesignRowIn(int start, int stop)
        {
            DesignRow inside = null;
            DesignRow exact = null;
            foreach (DesignRow row in mDesignRows)
            {
                // An exact match on both bounds wins over a row that merely encloses the range.
                // Among several enclosing rows, the last one in the list is returned.
                if ((start == row.FirstLine) && (stop == row.LastLine))
                {
                    exact = row;
                }
                if ((start >= row.FirstLine) && (stop <= row.LastLine))
                {
                    inside = row;
                }
            }
            if (exact != null)
            {
                return exact;
            }
            return inside;
        }

        /// <summary>
        /// Finds the number of design sections where FirstLine is equal to start and LastLine is equal to stop
        /// </summary>
        /// <param name="start">Start position to be compared with FirstLine value to be equal</param>
        /// <param name="stop">End position to be compared with LastLine value to be equal</param>
        /// <returns>Number of design section equal to the start and stop position</returns>
        public int DesignRowsInside(int start, int stop)
        {
            int noOfDesignRows = 0;
            //Increases noOfDesignRows if FirstLine is equal to start and LastLine equal to stop position
            foreach (DesignRow row in mDesignRows)
            {
                if ((row.FirstLine == start) && (row.LastLine == stop))
                {
                    noOfDesignRows++;
                }
            }
            return noOfDesignRows;
        }

        /// <summary>
        /// Finds the number of designSections between range between start and stop
        /// </summary>
        /// <param name="start">Start position to check start-position of designsections between start and stop</param>
        /// <param name="stop">End position to check stop position of designsections between start and stop</param>
        /// <returns>Number of designrows inside the range of start and stop position</returns>
        public int DesignRowsInsideSelectedRange(int start, int stop)
        {
            int result = 0;

            foreach (DesignRow row in mDesignRows)
            {
                // This counts rows whose first or last line falls in the range. A row that fully
                // encloses the range without either end inside it is not counted.
                if ((row.FirstLine >= start && row.FirstLine <= stop) || (row.LastLine >= start && row.LastLine <= stop))
                { 
                    result++;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a DesignSection which is one level below this root. Next level is the mDesignRows collection.
        /// </summary>
        /// <param name="designRow">Index to the mDesignRows collection to return from</param>
        /// <param name="repeaterNo">Start the count at 1 and remove the index to the collection to be returned</param>
        public DesignSection GetDesignSection(int designRow, int repeaterNo)
        {
            // repeaterNo is 1-based here. GetRepeater below takes a 0-based index.
            return (DesignSection)mDesignRows[designRow].Repeaters[repeaterNo-1];
        }

        /// <summary>
        /// Returns null because Root never has Key value information.
        /// </summary>
        public override KeyValue GetKeyValue(MetaDataItem item, ref bool blockInheritance, KeyValueType type)
        {
            return null;
        }

        /// <summary>
        /// Gets a repeater by from indices. Weak cast to DesignSectionRepeater type variable.
        /// </summary>
        /// <param name="designSection">Index of the mDesignRows collection</param>
        /// <param name="repeater">The index of the that exist within indexed item "designSection"</param>
        /// <returns>Type IDesignSectionRepeater</returns>
        public DesignSectionRepeater GetRepeater(int designSection, int repeater)
        {
            return (DesignSectionRepeater)mDesignRows[designSection].Repeaters[repeater];
        }
        
        /// <summary>
        /// Adds a designrow to the IDesignRow collection
        /// </summary>
        /// <param name="designRow">The object to be added to the collection</param>
        public void Add(IDesignRow designRow)
        {
            // The Id is the row's index at insertion. It stays correct only until rows are removed
            // or sorted, which is what RenumberDesignRows handles.
            designRow.Id = mDesignRows.Count;
            mDesignRows.Add(designRow);
        }

        /// <summary>
        /// Sets the reportsheet
        /// </summary>
        /// <param name="reportSheet">Which reportsheet to set to mReportSheet</param>
        public void SetReportSheet(ReportSheet reportSheet)
        {
            mReportSheet = reportSheet;
        }
        
        /// <summary>
        /// Calculates the offset of the position using the integer[] built in the line segments calculations.
        /// </summary>
        /// <param name="position">Position to check where an element was found or stands</param>
        /// <returns>Integervalue </returns>
        public override int CalcOffset(int position)
        {
            List<int[]> segments = LineSegments;
            int result = 0;
            int size;
            foreach (int[] segment in segments)
            {
                // Segments are inclusive pairs [start, stop], so [4, 6] has size 3.
                size = segment[1]-segment[0]+1;
                // Positions inside a segment map to the running total plus their distance from its
                // start. With segments [0,2] and [6,8], position 7 gives 3 + 1 = 4.
                if (position - segment[0] < size)
                {
                    return result + position - segment[0];
                }
                result += size;
            }
            // A position past every segment is returned unchanged. A position before a segment's
            // start also matches that segment and yields a smaller result, because the difference
            // is negative.
            return position;
        }

        /// <summary>
        /// Checks if the position is inside one of the design rows
        /// </summary>
        /// <param name="position">Check this position if it is inside the range of design layout</param>
        /// <returns>Returns true if position exists within the design layout, else: false</returns>
        public override bool IsInsideRepeatingSection(int position)
        {
            foreach (DesignRow row in mDesignRows)
            {
                if ((position >= row.FirstLine) && (position <= row.LastLine))
                {
                    return true;
                }
                // This early exit relies on mDesignRows being sorted by FirstLine.
                if (position < row.FirstLine)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Calcs the position of an element marked with an 'offset'
        /// </summary>
        /// <param name="offset">How much the position differs from the original position in row</param>
        public override int CalcPosition(int offset)
        {
            int totOffset = offset;
            int result;
            int size;
            foreach (int[] segment in LineSegments)
            {
                size = segment[1] - segment[0] + 1;
                // This walks the segments the way CalcOffset does, in reverse. With [0,2] and
                // [6,8], offset 4 skips 3 lines of the first segment and lands on 6 + 1 = 7.
                if (offset < size)
                {
                    result = segment[0] + offset;
                    // This is a round-trip check: the position found must map back to the same
                    // offset, or a ReportException is thrown.
                    if (CalcOffset(result) != totOffset)
                    {
                        throw new ReportException();
                    }
                    return result;
                }
                offset -= size;
            }
            // An offset at or beyond the total length of all segments has no position.
            throw new ReportException();
        }

        /// <summary>
        /// Finds and returns the design section associated with the position taken as argument
        /// </summary>
        /// <param name="pos">Position to check which design section that exists in FirstLine and LastLine range</param>
        /// <returns>The design section that the position exists inside of line segments in the design section</returns>
        public override IDesignSection FindDesignSection(int pos)
        {    
            DesignSectionRepeater repeater;
            //Iterates through all design rows
            foreach (DesignRow designRow in mDesignRows)
            {
                //Cast to the repeater type since we want its FirstLine and LastLine property
                //and not the property of the DesignSection Weak up-cast to DesignSectionRepeater.
                repeater = (DesignSectionRepeater)designRow.Repeaters[0];
                if ((pos >= repeater.FirstLine) && (pos <= repeater.LastLine))
                {
                    return repeater.FindDesignSection(pos);
                }
            }
            // Positions outside every repeater belong to the root itself.
            return this;
        }

        /// <summary>
        /// Returns the list of repeaters for the design section at sectionNo
        /// </summary>
        public List<IDesignSectionRepeater> GetRepeaters(int sectionNo)
        {
            return mDesignRows[sectionNo].Repeaters;
        }

        /// <summary>
        /// Order the layout design rows according to blocksorting (enum) and compare function in DesignRow.cs
        /// </summary>
        /// <returns>Returntype is always true</returns>
        public bool OrderDesignRows()
        {
            // Rows without repeaters are dropped before sorting so that the renumbered Ids stay
            // contiguous from 0.
            DeleteUnusedDesignRows();
            // SortOrder is a static setting on DesignRow and must be set before Sort, which uses
            // DesignRow's comparison.
            DesignRow.SortOrder = SortOrder.None;
            mDesignRows.Sort();
            RenumberDesignRows();
            return true;
        }

        /// <summary>
        /// Validates the the section is correctly built
        /// </summary>
        /// <param name="loc">Error location to pass as argument while throwing exceptions</param>
        public void Validate(Location loc)
        {
            Hashtable map = new Hashtable();

            //Iterates through all design rows
            foreach (DesignRow row in mDesignRows)
            {
                //Checks if it is the column design type
                if (DesignType == DesignType.DesignColumns)
                {
                    loc.DesignCol = row.Id;
                }
                else
                {
                    loc.DesignRow = row.Id;
                }

                row.Validate(loc);

                //Adds the row or column name to a hashtable with key as name , and the value is true
                if (map.Contains(row.Name))
                {
                    loc.RowNo = 0;
                    if (DesignType == DesignType.DesignRows)
                    {
                        loc.Type = LocationType.DesignRow;
                        ErrorManager.ReportError(string.Format(Translations.Instance.MSGDESIGNROWNAMEDUPLICATE, row.Name), loc);
                    }
                    else
                    {
                        loc.Type = LocationType.DesignColumn;
                        ErrorManager.ReportError(string.Format(Translations.Instance.MSGDESIGNCOLUMNNAMEDUPLICATE, row.Name), loc);
                    }
                }
                else
                {
                    map.Add(row.Name, true);
                }

                //Sets the location type, i.e if it is a column or a row
                if (DesignType == DesignType.DesignColumns)
                {
                    loc.Type = LocationType.DesignColumn;
                }
                else
                {
                    loc.Type = LocationType.DesignRow;
                }

                //Checks if rows are overlapping in location.
                foreach (DesignRow otherRow in mDesignRows)
                {
                    // Each unordered pair is checked once, from the row with the higher or equal
                    // Id. The reference test excludes the row itself.
                    if ((Object)row != (Object)otherRow && row.Id >= otherRow.Id)
                    {
                        row.Overlapp(otherRow, loc); // does check twice otherwise.
                    }
                }// end overlapp checking
            }//end row iteration

        }

        /// <summary>
        /// Builds the line segments by iterating through all the design rows in mDesignRows collection
        /// </summary>
        /// <returns>Returns a list of line segments</returns>
        protected override List<int[]> BuildLineSegments()
        {
            int[] temp;
            int p;
            List<int[]> lst = new List<int[]>();

            // With no repeaters the root is one segment from MStart to MStop. It is empty when
            // MStop is below MStart.
            if (RepeaterCount == 0)
            {
                if (MStop >= MStart)
                {
                    temp = new int[2];
                    temp[0] = MStart;
                    temp[1] = MStop;
                    lst.Add(temp);
                }
                return lst;
            }

            DesignSectionRepeater marker = null;
            // p tracks the first line not yet covered. Each row's first repeater closes a gap, and
            // the scan resumes after that repeater's last line. This assumes the rows are ordered
            // by position.
            p = MStart;

            //Iterates through all the design rows in mDesignRows
            foreach (DesignRow loc in mDesignRows)
            {
                List<IDesignSectionRepeater> repList = loc.Repeaters;
                if (repList.Count == 0)
                {
                    continue;
                }
                //Get the first repeater
                marker = (DesignSectionRepeater)repList[0];
                //Construct a line segment
                if (p < marker.FirstLine)
                {
                    temp = new Int32[2];
                    temp[0] = p;
                    temp[1] = marker.FirstLine - 1;
                    lst.Add(temp);
                }
                p = marker.LastLine + 1;
            }
            //Construct a line segment
            if ((marker != null) && (p <= MStop))
            {
                temp = new Int32[2];
                temp[0] = p;
                temp[1] = MStop;
                lst.Add(temp);
            }

            return lst;
        }

        //Removes the unused design rows by iterating through the list of design rows.
        private void DeleteUnusedDesignRows()
        {
            // The loop runs backwards so that RemoveAt does not shift the indices still to be
            // visited.
            for (int i = mDesignRows.Count - 1; i >= 0; i--)
            {
                if (((DesignRow)mDesignRows[i]).Repeaters.Count == 0)
                {
                    mDesignRows.RemoveAt(i);
                }
            }            
        }

        //Renumbers the design rows by iterating through the list of design rows
        private void RenumberDesignRows()
        {
            int id = 0;  
            foreach (DesignRow row in mDesignRows)
            {
                row.Id = id++;
            }
        }

        /// <summary>
        /// Exchange information with the XML-file.
        /// </summary>
        /// <param name="serializer">XmlReader or an XmlWriter</param>
        public void Exchange(IReportSerializer serializer)
        {
            // The element name "desgin_section" is spelled this way in both Start and End, and
            // saved files depend on it, so it must stay as it is.
            serializer.Start("desgin_section");
            serializer.Exchange("id", Id);
            FirstLine = serializer.Exchange("first_line", FirstLine);
            LastLine = serializer.Exchange("last_line", LastLine);
           
            mDesignRows = serializer.Exchange<IDesignRow>("design_rows", typeof(DesignRow), mDesignRows);
            
            if(serializer.ReadMode)
            {
                // After loading, rows get a parent link and sequential Ids. Unnamed rows get the
                // translated prefix plus a 1-based number, for example prefix + "3" for Id 2.
                int id = 0;
                string colOrRowPrefix = (mType == DesignType.DesignColumns) ? Translations.Instance.MSGDESIGNCOLUMNPREFIX: Translations.Instance.MSGDESIGNROWPREFIX;
                foreach(DesignRow row in mDesignRows)
                {
                    row.SetParent(this);
                    row.Id = id++;
                    if(row.Name == null)
                    {
                        row.Name = colOrRowPrefix + (row.Id+1).ToString();
                    }
                }
                // Segments and caches are rebuilt only when reading. When writing, the in-memory
                // state is already current.
                Calc();
            }
            serializer.End("desgin_section");
        }
    }
}
