/*
 * Holds one piece of a parsed formula: a literal prefix text plus either a data field or a cell or
 * range reference located in the design grid. Callers set the start corner with SetFromPosition,
 * and then either set the end corner with SetToPosition or mirror the start with CopyFrom.
 * Validate then checks that both corners share one row section and one column section. The
 * position setters store offsets relative to design sections and clear the repeating-section flag.
 * BuildReference later maps those offsets onto report sections to produce an absolute sheet
 * reference, while ToString renders a design-time expression; Type follows from which of these was
 * set.
 */
using System;
using System.Collections;
using System.Text;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	public class FormulaFragment : IFormulaFragment
	{
		/// <summary>
		/// Metadata for the field given to SetField; ToString reads its Type to decide whether a
		/// non-empty prefix renders as 0 or as a quoted string.
		/// </summary>
		private MetaDataItem mDataItem;
		/// <summary>
		/// Used as a set of dataset ids: only the keys matter and every value is true.
		/// </summary>
		private readonly Hashtable MDataSets = new Hashtable();
		/// <summary>
		/// Literal text in front of the field or cell; a ']' anywhere in it marks the fragment as
		/// an external link.
		/// </summary>
		private string mText;
		private string mFieldName;
		private int mDesignCellCol;
		private int mDesignCellRow;
		private int mFromCol;
		private int mToCol;
		private int mFromRow;
		private int mToRow;
		private int mDesignCellColOffset;
		private int mDesignCellRowOffset;
		private int mDesignCellRepeaterRowFirstLine;
		private int mDesignCellRepeaterColFirstLine;
		/// <summary>
		/// Both start at -1 and are only stored and handed back through their properties.
		/// </summary>
		private int mDesignCellRepeaterRowFirstLineDesignRowNo = -1;
		private int mDesignCellRepeaterColFirstLineDesignRowNo = -1;
		/// <summary>
		/// Starts true and is only ever cleared: by the constructor for external links, or when a
		/// corner has neither its row nor its column inside a repeating section.
		/// </summary>
		private bool mIsInsideRepeatingSection = true;
		private bool mIsDesignRowInsideRepeatingSection = true;
		private bool mIsDesignColInsideRepeatingSection = true;
		private bool mIsExternalLink;
		private bool mFromColFixed;
		private bool mFromRowFixed;
		private bool mToColFixed;
		private bool mToRowFixed;
		/// <summary>
		/// Corner positions relative to their design sections, from DesignSection.CalcOffset; they
		/// stay zero for external links, and BuildReference passes them to
		/// ReportSection.GetPosition.
		/// </summary>
		private int mFromColOffset;
		private int mFromRowOffset;
		private int mToColOffset;
		private int mToRowOffset;
		/// <summary>
		/// Design sections the corners lie in; Validate requires the From and To sections to match
		/// unless the fragment is an external link.
		/// </summary>
		private DesignSection mFromColReference;
		private DesignSection mFromRowReference;
		private DesignSection mToColReference;
		private DesignSection mToRowReference;
		private bool displayAbsolute;
		private bool swapNumericSign;

		public bool FromColFixed => mFromColFixed;

		public bool FromRowFixed => mFromRowFixed;

		public bool ToColFixed => mToColFixed;

		public bool ToRowFixed => mToRowFixed;

		public int FromColOffset => mFromColOffset;

		public int FromRowOffset => mFromRowOffset;

		public int ToColOffset => mToColOffset;

		public int ToRowOffset => mToRowOffset;

		public int FromCol => mFromCol;

		public int FromRow => mFromRow;

		public int ToCol => mToCol;

		public int ToRow => mToRow;

		public DesignSection FromColRepeater => mFromColReference;

		public DesignSection FromRowRepeater => mFromRowReference;

		public DesignSection ToColRepeater => mToColReference;

		public DesignSection ToRowRepeater => mToRowReference;

		public MetaDataItem Item
		{
			get => mDataItem;
			set => mDataItem = value;
		}

		public string FieldName => mFieldName;

		public string Prefix => mText;

		public bool IsExternalLink => mIsExternalLink;

		public int DesignCellRow => mDesignCellRow;

		public int DesignCellCol => mDesignCellCol;

		public int DesignCellRowOffset
		{
			get => mDesignCellRowOffset;
			set => mDesignCellRowOffset = value;
		}

		public int DesignCellColOffset
		{
			get => mDesignCellColOffset;
			set => mDesignCellColOffset = value;
		}

		public int DesignCellRepeaterRowFirstLine
		{
			get => mDesignCellRepeaterRowFirstLine;
			set => mDesignCellRepeaterRowFirstLine = value;
		}

		public int DesignCellRepeaterRowFirstLineDesignRowNo
		{
			get => mDesignCellRepeaterRowFirstLineDesignRowNo;
			set => mDesignCellRepeaterRowFirstLineDesignRowNo = value;
		}

		public int DesignCellRepeaterColFirstLine
		{
			get => mDesignCellRepeaterColFirstLine;
			set => mDesignCellRepeaterColFirstLine = value;
		}

		public int DesignCellRepeaterColFirstLineDesignRowNo
		{
			get => mDesignCellRepeaterColFirstLineDesignRowNo;
			set => mDesignCellRepeaterColFirstLineDesignRowNo = value;
		}

		public bool IsDesignRowInsideRepeatingSection
		{
			get => mIsDesignRowInsideRepeatingSection;
			set => mIsDesignRowInsideRepeatingSection = value;
		}

		public bool IsDesignColInsideRepeatingSection
		{
			get => mIsDesignColInsideRepeatingSection;
			set => mIsDesignColInsideRepeatingSection = value;
		}

		public bool IsInsideRepeatingSection => mIsInsideRepeatingSection;

		public bool DisplayAbsolute
		{
			get => displayAbsolute;
			set => displayAbsolute = value;
		}

		public bool SwapNumbericSign
		{
			get => swapNumericSign;
			set => swapNumericSign = value;
		}

		public Hashtable UsedDataSet => MDataSets;

		/// <summary>
		/// A field name wins: a fragment with a field is Field even when positions were set, and an
		/// external link counts as Cell even without a row section.
		/// </summary>
		public SegmentType Type => mFieldName != null ? SegmentType.Field : mFromRowReference != null || IsExternalLink ? SegmentType.Cell : SegmentType.None;

		/// <summary>
		/// A ']' in the text makes the fragment an external link, which the position setters then
		/// leave without offsets and outside any repeating section.
		/// </summary>
		public FormulaFragment(string text, int desigCellRow, int desigCellColumn)
		{
			mText = text;
			if (mText != null && mText.Contains("]"))
			{
				mIsExternalLink = true;
				mIsInsideRepeatingSection = false;
			}
			mDesignCellCol = desigCellColumn;
			mDesignCellRow = desigCellRow;
		}

		/// <summary>
		/// Adding an id that is already present is ignored.
		/// </summary>
		public void AddDataSet(int setId)
		{
			if (!MDataSets.ContainsKey(setId))
			{
				MDataSets.Add(setId, true);
			}
		}

		/// <summary>
		/// Resolves the fragment to an absolute reference in the generated report. The target sheet
		/// comes from the row section, unless a series repeater whose design row is not
		/// DesignColumns picks the column section. If the target is the source sheet, or a
		/// non-original copy of a repeating sheet whose parent is the source, offsets map to report
		/// positions and any -1 position yields null. Otherwise the method calls itself with the
		/// referenced sheet's own sections.
		/// </summary>
		public string BuildReference(ReportSection reportSectionRow, ReportSection reportSectionColumn, DesignSectionRepeater seriesRepeatBy)
		{
			ReportSheet fromSheet = FromRowRepeater.ReportSheet as ReportSheet;
			ReportSheet targetSheet;
			if (seriesRepeatBy != null)
			{
				if (seriesRepeatBy.DesignRow.DesignType == DesignType.DesignColumns)
				{
					targetSheet = reportSectionRow.Definition.ReportSheet as ReportSheet;
				}
				else
				{
					targetSheet = reportSectionColumn.Definition.ReportSheet as ReportSheet;
				}
			}
			else
			{
				targetSheet = reportSectionRow.Definition.ReportSheet as ReportSheet;
			}
			if (fromSheet == targetSheet || targetSheet.IsRepeatingSheet && !targetSheet.IsOriginalSheet && targetSheet.ParentSheet == fromSheet)
			{
				int rowStart = reportSectionRow.GetPosition(FromRowRepeater, FromRowOffset, true);
				int colStart = reportSectionColumn.GetPosition(FromColRepeater, FromColOffset, true);
				if (rowStart == -1 || colStart == -1)
				{
					return null;
				}
				int colStop;
				int rowStop;
				// Only the To column section is checked; without it the result is a single cell,
				// and -1 tells the private overload to leave out the range end.
				if (ToColRepeater == null)
				{
					colStop = -1;
					rowStop = -1;
				}
				else
				{
					rowStop = reportSectionRow.GetPosition(ToRowRepeater, ToRowOffset, false);
					colStop = reportSectionColumn.GetPosition(ToColRepeater, ToColOffset, false);
					if (rowStop == -1 || colStop == -1)
					{
						return null;
					}
				}
				string name = fromSheet.SheetName;
				// A copy of a repeating sheet is named itself, so the reference points at the copy
				// rather than at its parent sheet.
				if (targetSheet.IsRepeatingSheet && !targetSheet.IsOriginalSheet && targetSheet.ParentSheet == fromSheet)
				{
					name = targetSheet.SheetName;
				}
				return BuildReference(name, rowStart, colStart, rowStop, colStop);
			}
			// Retrying with the referenced sheet's sections makes the next call find the target
			// equal to the source sheet; with a series repeater only the side that chose the
			// target is replaced.
			ReportSheet referencedSheet = FromRowRepeater.ReportSheet as ReportSheet;
			if (seriesRepeatBy != null)
			{
				if (seriesRepeatBy.DesignRow.DesignType == DesignType.DesignColumns)
				{
					return BuildReference(referencedSheet.ReportSectionRows, reportSectionColumn, seriesRepeatBy);
				}
				return BuildReference(reportSectionRow, referencedSheet.ReportSectionColumns, seriesRepeatBy);
			}
			return BuildReference(referencedSheet.ReportSectionRows, referencedSheet.ReportSectionColumns, seriesRepeatBy);
		}

		/// <summary>
		/// Writes an absolute reference with the sheet name in single quotes, for example
		/// 'Sheet1'!$X$3 for rowStart 3, where X is FormulaUtil.ToColumnName(colStart).
		/// </summary>
		private string BuildReference(
		  string name,
		  int rowStart,
		  int colStart,
		  int rowStop,
		  int colStop)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("'");
			_ = stringBuilder.Append(name);
			_ = stringBuilder.Append("'");
			_ = stringBuilder.Append("!$");
			_ = stringBuilder.Append(FormulaUtil.ToColumnName(colStart));
			_ = stringBuilder.Append("$");
			_ = stringBuilder.Append(rowStart);
			// Only rowStop decides whether a range end is written; colStop is not checked here.
			if (rowStop != -1)
			{
				_ = stringBuilder.Append(":$");
				_ = stringBuilder.Append(FormulaUtil.ToColumnName(colStop));
				_ = stringBuilder.Append("$");
				_ = stringBuilder.Append(rowStop);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Copies the From offsets, sections and column into the To corner so a single cell acts as
		/// a one-cell range; once a To column section exists the call does nothing.
		/// </summary>
		public void CopyFrom()
		{
			if (ToColRepeater == null)
			{
				mToColOffset = FromColOffset;
				mToRowOffset = FromRowOffset;
				mToColReference = FromColRepeater;
				mToRowReference = FromRowRepeater;
				mToCol = FromCol;
			}
		}

		/// <summary>
		/// The name is stored upper-cased but looked up as given; an unknown field throws a
		/// ReportException whose location carries the upper-cased id.
		/// </summary>
		public void SetField(string field)
		{
			mFieldName = field.ToUpper();
			mDataItem = BrSystemTemplate.Instance.GetMetaDataItem(field);
			if (mDataItem == null)
			{
				throw new ReportException(string.Format(Translations.Instance.MSGDATASETFIELDNOTEXIST, field), new Location()
				{
					DataItemId = mFieldName
				});
			}
		}

		/// <summary>
		/// Stores the raw corner first, so external links keep their row and column but get no
		/// offsets. When neither the row nor the column lies inside a repeating section, the whole
		/// fragment is flagged as outside.
		/// </summary>
		public void SetFromPosition(DesignSection rowReference, DesignSection colReference, int row, int col, bool rowFixed, bool colFixed)
		{
			mFromColFixed = colFixed;
			mFromRowFixed = rowFixed;
			mFromColReference = colReference;
			mFromRowReference = rowReference;
			mFromCol = col;
			mFromRow = row;
			if (IsExternalLink)
				return;
			mFromColOffset = colReference.CalcOffset(col);
			mFromRowOffset = rowReference.CalcOffset(row);
			if (CheckIfInsideRepeatingSection(rowReference, colReference, row, col))
				return;
			mIsInsideRepeatingSection = false;
		}

		/// <summary>
		/// Mirrors SetFromPosition for the range end; either corner on its own can clear the
		/// repeating-section flag.
		/// </summary>
		public void SetToPosition(DesignSection rowReference, DesignSection colReference, int row, int col, bool rowFixed, bool colFixed)
		{
			mToColFixed = colFixed;
			mToRowFixed = rowFixed;
			mToColReference = colReference;
			mToRowReference = rowReference;
			mToCol = col;
			mToRow = row;
			if (IsExternalLink)
				return;
			mToColOffset = colReference.CalcOffset(col);
			mToRowOffset = rowReference.CalcOffset(row);
			if (CheckIfInsideRepeatingSection(rowReference, colReference, row, col))
				return;
			mIsInsideRepeatingSection = false;
		}

		public bool UsingDataSet(int setId) => MDataSets.ContainsKey(setId);

		/// <summary>
		/// Single cells (no To row section) and external links always pass; a range crossing
		/// sections throws.
		/// </summary>
		public void Validate()
		{
			if (mToRowReference == null)
				return;
			if (mFromRowReference != mToRowReference && !IsExternalLink)
				throw new ReportException(Translations.Instance.MSGRANGESPANSREPEATER);
			if (mFromColReference != mToColReference && !IsExternalLink)
				throw new ReportException(Translations.Instance.MSGRANGESPANSREPEATER);
		}

		/// <summary>
		/// A non-empty prefix renders as 0 when Item is numeric and as a quoted string otherwise,
		/// so Item's Type is read whenever the prefix is non-empty. A following cell or field is
		/// joined with " + ", and cells use only the From corner.
		/// </summary>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (mText.Length > 0)
			{
				if (Item.Type == Datatype.TypeNumber)
				{
					_ = stringBuilder.Append("0");
				}
				else
				{
					_ = stringBuilder.Append("\"");
					_ = stringBuilder.Append(mText);
					_ = stringBuilder.Append("\"");
				}
			}
			switch (Type)
			{
				case SegmentType.Cell:
					if (mText.Length > 0)
					{
						_ = stringBuilder.Append(" + ");
					}
					// An offset of zero or less counts back from just past the last line, and a
					// positive one counts from the first line. The row part below reads the row
					// section.
					_ = mFromColOffset <= 0 ? stringBuilder.Append(FormulaUtil.ToColumnName(mFromColOffset + mFromColReference.LastLine + 1)) : stringBuilder.Append(FormulaUtil.ToColumnName(mFromColOffset + mFromColReference.FirstLine));
					// For example, row offset -1 with LastLine 10 gives row 10, and offset 2 with
					// FirstLine 5 gives row 7.
					_ = mFromRowOffset <= 0 ? stringBuilder.Append(mFromRowOffset + mFromRowReference.LastLine + 1) : stringBuilder.Append(mFromRowOffset + mFromRowReference.FirstLine);
					break;
				case SegmentType.Field:
					if (mText.Length > 0)
					{
						_ = stringBuilder.Append(" + ");
					}
					_ = stringBuilder.Append(mFieldName);
					break;
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// True when either axis lies inside; the non-short-circuit | always runs both section
		/// checks.
		/// </summary>
		private bool CheckIfInsideRepeatingSection(
		  DesignSection rowReference,
		  DesignSection colReference,
		  int rowPosition,
		  int colPosition)
		{
			bool rowInside = rowReference.IsInsideRepeatingSection(rowPosition);
			bool colInside = colReference.IsInsideRepeatingSection(colPosition);
			return rowInside | colInside;
		}
	}
}
