using System;
using System.Collections;
using System.Text;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
			 
	/// <summary>
	/// Writeback label location.
	/// </summary>
    public class DisplayItem
    {
	   private int          mColOffset;
	   private int          mRowOffset;
	   private DesignSection mColParent;
	   private DesignSection mRowParent;
	   private ArrayList     mSegments;
            
       private bool mWritebackCompareOnly; 

      private bool visible = true;

      public bool Visible {
         get {
            return visible;
         }
      }
            
	  /// <summary>
	  /// Get the column offset.
	  /// </summary>
	  public int ColOffset
	  {
		 get
		 {
			return mColOffset;
		 }
	  }

	  /// <summary>
	  /// Get the row offset.
	  /// </summary>
	  public int RowOffset
	  {
		 get
		 {
			return mRowOffset;
		 }
	  }

	  /// <summary>
	  /// Get hte segments.
	  /// </summary>
	  public ArrayList Segments
	  {
		 get
		 {
			return mSegments;
		 }
	  }	 
            
	  /// <summary>
	  /// Get the row index using the row offset.
	  /// </summary>
	  public int RowIndex
      {
		 get
		 {
            // This throws if SetPosition has not been called, because mRowParent is still null.
            return mRowParent.CalcPosition(mRowOffset);
		 }
	  }

	  /// <summary>
	  /// Get the column index using the column offset.
	  /// </summary>
	  public int ColIndex
	  {
		 get
		 {
            return mColParent.CalcPosition(mColOffset);
		 }
	  }	 

	  /// <summary>
	  /// Create an object using a list of segments. All segments are concatenated
	  /// to one value.
	  /// </summary>
	  /// <param name="segments">Segemnts</param>
	  public DisplayItem(ArrayList segments, bool visible)
	  {			
		 mColParent = null;
		 mRowParent = null;
		 mColOffset = 0;
		 mRowOffset = 0;
		 mSegments  = segments;
         this.visible = visible;
	  }   

	  /// <summary>
	  /// Set the row and column position as offsets
	  /// within the given parent sections.
	  /// </summary>
	  /// <param name="row">Absolute row.</param>
	  /// <param name="col">Absolute column.</param>
	  /// <param name="rowParent">Parent row.</param>
	  /// <param name="colParent">Parent column.</param>
	  public void SetPosition(int row, int col, DesignSection rowParent, 
		 DesignSection colParent)
	  {
		 mColParent = colParent;
		 mRowParent = rowParent;
		 // Offsets are stored relative to the parents, so RowIndex and ColIndex can be recomputed
		 // through CalcPosition after the layout changes.
		 mColOffset = colParent.CalcOffset(col);
		 mRowOffset = rowParent.CalcOffset(row);  
	  }
            
	  /// <summary>
	  /// Convert to a string.
	  /// </summary>
      /// <returns>String</returns>
      public override string ToString() 
	  {
         bool first = true;
         StringBuilder str = new StringBuilder();
         str.Append("(");
         // Non-negative offsets print as "+n". An offset of exactly -1 prints as "-0", because -1
         // + 1 = 0. Lower offsets print as offset + 1, so -3 prints as "-2".
         if (mRowOffset >= 0) {
            str.Append("+"); 
            str.Append(mRowOffset);
         } else if (mRowOffset == -1) {
            str.Append("-"); 

            str.Append(mRowOffset+1);
         } else {
            str.Append(mRowOffset + 1);
         }
         str.Append(","); 

         if (mColOffset >= 0) {
            str.Append("+"); 
            str.Append(mColOffset);
         } else if (mColOffset == -1) {
            str.Append("-"); 
            str.Append(mColOffset+1);
         } else {
            str.Append(mColOffset + 1);
         }

         str.Append(") ");
         // The segments are joined with " + ". Every element must be a FormulaFragment, or the
         // foreach cast fails.
         foreach (FormulaFragment segment in mSegments)
         {
            if (first)            
               first = false;            
            else             
               str.Append(" + ");            
            str.Append(segment.ToString());
         }

         return str.ToString();
	  }


     

   }
}
