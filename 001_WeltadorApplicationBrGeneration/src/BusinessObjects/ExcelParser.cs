/*
 * Splits an Excel-style formula into FormulaFragment objects, each holding the literal formula
 * text before a cell reference or an IFSREPITEM call, together with that reference mapped onto the
 * design sections of a report sheet. GetToken tries to read A1-style references, with an optional
 * sheet prefix, $ markers and ranges, before it falls back to the base tokenizer. Parse and
 * ParseSeries drive a recursive walk through ParseExpression, ParseList and ParseParameters, which
 * pass each reference to DefineCellReference or ParseWeltador. Those two cut the consumed text out
 * of the formula through EmptyBuffer, which shares mStartPosition with the base Position, and
 * append the fragment with Add. Both entry points start reading at the current Position, which the
 * constructor sets to 0.
 */
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Util;
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
   public class ExcelParser : GeneralParser, IExcelParser
   {
      #region private variables
      /// <summary>
      /// Index in the formula where the literal text not yet put into a fragment begins;
      /// EmptyBuffer reads from here and then moves it to the current Position.
      /// </summary>
      private int mStartPosition;
      /// <summary>
      /// Fragments collected so far; the list is created only on the first Add, so it stays null
      /// when the formula holds no recognised reference, and Parse then returns null.
      /// </summary>
      private ArrayList mSegments;
      private string mFormula;
      private ReportSheet mReportSheet;
      /// <summary>
      /// Row and column of the cell that holds the formula; they are the origin for reference
      /// offsets and the fallback first line of a repeating section, and stay 0 with the
      /// two-argument constructor.
      /// </summary>
      private int mRow;
      private int mColumn;
      #endregion
     
      #region constructors
      /// <summary>
      /// The base parser gets the formula with the invariant culture, and the fields are reset so
      /// that parsing begins at the first character of the formula.
      /// </summary>
      public ExcelParser(string formula, ReportSheet reportSheet) : base(formula, CultureInfo.InvariantCulture)
      {
         mStartPosition = 0;
         mFormula = formula;
         Position = 0;
         mSegments = null;
         mReportSheet = reportSheet;

         // The period is the decimal separator, which matches the invariant culture passed to the
         // base.
         DecimalSeparator = ".";
         Operators.Add(new Operator("=", TokenType.Equal));
         Operators.Add(new Operator("<>", TokenType.Binary));
         Operators.Add(new Operator(">=", TokenType.Binary));
         Operators.Add(new Operator("<=", TokenType.Binary));

         Operators.Add(new Operator("<", TokenType.Binary));
         Operators.Add(new Operator(">", TokenType.Binary));
         // '+', '-', '$' and '!' are Combo tokens: ParseExpression accepts them between operands
         // and also as a prefix in front of an operand.
         Operators.Add(new Operator("+", TokenType.Combo));
         Operators.Add(new Operator("*", TokenType.Binary));

         Operators.Add(new Operator("-", TokenType.Combo));
         Operators.Add(new Operator("/", TokenType.Binary));
         Operators.Add(new Operator("^", TokenType.Binary));
         // The comma ends an argument in ParseList and ParseExpression, and ParseSeries expects
         // one after each series argument.
         Operators.Add(new Operator(",", TokenType.ListSeparator));

         Operators.Add(new Operator("(", TokenType.ParenthesisBegin));
         Operators.Add(new Operator(")", TokenType.ParenthesisEnd));
         Operators.Add(new Operator("[", TokenType.SqrBracketBegin));
         Operators.Add(new Operator("]", TokenType.SqrBracketEnd));

         Operators.Add(new Operator("{", TokenType.BracketBegin));
         Operators.Add(new Operator("}", TokenType.BracketEnd));
         Operators.Add(new Operator("&", TokenType.Binary));
         // A colon that follows a letter-started run is taken into the run by GetToken, so a range
         // such as A1:B2 stays one token; this entry covers colons reached any other way.
         Operators.Add(new Operator(":", TokenType.Binary));

         // '%' is postfix; after an operand ParseExpression skips it and goes on with the next
         // token.
         Operators.Add(new Operator("%", TokenType.Postfix));
         Operators.Add(new Operator("$", TokenType.Combo));
         Operators.Add(new Operator("!", TokenType.Combo));

      }
        
      /// <summary>
      /// The nummeric updating overload of the constructor.
      /// </summary>
      /// <param name="reportSheet">
      /// A report sheet that contains all the DesignElements
      /// </param>
      /// <param name="row">
      /// The row in the design space where the formula is located
      /// </param>
      /// <param name="column">
      /// The column in the design space where the formula is located
      /// </param>
      public ExcelParser(string formula, ReportSheet reportSheet,
                         int row, int column) : this(formula, reportSheet)
      {
         mRow = row;
         mColumn = column;
      }

      /// <summary>
      /// Forwards the argument bundle; a ReportSheet value of another type reaches the constructor
      /// chain as null because of the as cast.
      /// </summary>
      public ExcelParser(ExcelParserConstructorArgs args)
         : this(args.Formula, args.ReportSheet as ReportSheet, args.Row, args.Column)
      {
      }
      #endregion

      #region private methods
      /// <summary>
      /// Creates the list on first use, so a formula without references leaves mSegments null.
      /// </summary>
      private void Add(FormulaFragment segment)
      {
         if (mSegments == null)
         {
            mSegments = new ArrayList();
         }
         mSegments.Add(segment);
      }
           
      // find the cell in the Design Space it will either be one cell or a Block.
      private bool DefineCellReference(CellKey[] cells, int position)
      {
         int i;
         // Builds one fragment for a single cell or a from/to range and appends it; the fragment's
         // literal text is the formula between mStartPosition and position. Every path returns
         // true, and nothing is added when the formula's sheet is fixed or the referenced sheet is
         // not found; mStartPosition then stays put, so the reference text remains in the literal
         // text of the next fragment.
         if (mReportSheet.IsFixedSheet)
         {
            return true;
         }

         ReportSheet sheet;
         // A reference without a sheet prefix points at the formula's own sheet; otherwise the
         // sheet is looked up by name in the report book. Both keys of a range carry the same
         // sheet name, as ParseCell builds them, so cells[0] decides for both.
         if (cells[0].SheetName == null)
         {
            sheet = mReportSheet;
         }
         else
         {
            sheet = BrDesignTemplate.Instance.ReportBook.GetReportSheet(cells[0].SheetName) 
                                as ReportSheet;
         }
         // if the proper sheet was not found return true
         if (sheet == null)
         {
            return true;
         }
         // EmptyBuffer takes the text up to position and moves mStartPosition past the reference
         // token. Example: in =A1+B2 the first reference gets "=" and the second gets "+".
         FormulaFragment newSegment = new FormulaFragment(EmptyBuffer(position), mRow, mColumn);
         for (i = 0; i < cells.Length; i++)
         {
            // replace the cell key with a reference on the design space.
            DesignSection r;
            DesignSection c;
            // For an external link no design sections are looked up, so the from and to positions
            // are set with null sections.
            if (!newSegment.IsExternalLink)
            {
               r = sheet.DesignSectionRows.FindDesignSection(cells[i].RowIndex) as DesignSection;
               c = sheet.DesignSectionColumns.FindDesignSection(cells[i].ColIndex) as DesignSection;
            }
            else
            {
               r = null;
               c = null;
            }
            // Index 0 is the single cell or the start of a range; index 1 is the end of the range.
            if (i == 0)
            {
               newSegment.SetFromPosition(r,
                                          c, 
                                          cells[i].RowIndex, 
                                          cells[i].ColIndex, 
                                          cells[i].RowFixed, 
                                          cells[i].ColFixed);
            }
            else
            {
               newSegment.SetToPosition(r,
                                        c,
                                        cells[i].RowIndex,
                                        cells[i].ColIndex,
                                        cells[i].RowFixed,
                                        cells[i].ColFixed);
            }
            // From here r and c describe the formula's own cell in mReportSheet, not the
            // referenced sheet, so the offsets and repeater data below are relative to that cell.
            r = mReportSheet.DesignSectionRows.FindDesignSection(mRow) as DesignSection;
            c = mReportSheet.DesignSectionColumns.FindDesignSection(mColumn) as DesignSection;
            // A coordinate of zero gets no offset.
            if (newSegment.DesignCellCol != 0)
            {
               newSegment.DesignCellColOffset = c.CalcOffset(newSegment.DesignCellCol);
            }
            if (newSegment.DesignCellRow != 0)
            {
               newSegment.DesignCellRowOffset = r.CalcOffset(newSegment.DesignCellRow);
            }
            // set flags to indicate repeating positions.
            if (r.IsInsideRepeatingSection(newSegment.DesignCellRow))
            {
               // For a root section with design rows, the loop looks for the design row whose line
               // span contains the repeater first line and stores its index and first line. If the
               // index stays negative, the formula's own row mRow becomes the first line.
               if (r is DesignSectionRoot && ((DesignSectionRoot)r).DesignRowCount > 0)
               {
                  int j;
                  for (j = 0; j < ((DesignSectionRoot)r).DesignRows.Count; j++)
                  {
                     DesignRow drr = (DesignRow)((DesignSectionRoot)r).DesignRows[j];
                     if (drr.FirstLine <= newSegment.DesignCellRepeaterRowFirstLine &&
                                       drr.LastLine >= newSegment.DesignCellRepeaterRowFirstLine)
                     {
                        newSegment.DesignCellRepeaterRowFirstLineDesignRowNo = j;
                        break;
                     }
                  }
                  if (newSegment.DesignCellRepeaterRowFirstLineDesignRowNo < 0)
                  {
                     newSegment.DesignCellRepeaterRowFirstLine = mRow;
                  }
                  else
                  {
                     newSegment.DesignCellRepeaterRowFirstLine = ((DesignRow)((DesignSectionRoot)r).DesignRows[newSegment.DesignCellRepeaterRowFirstLineDesignRowNo]).FirstLine;
                  }

               }
               else if (r is DesignSectionRepeater)
               {
                  // Inside a repeater section the section's own design row number is used; a
                  // negative number falls back to mRow, otherwise the first line of the repeater's
                  // design row is taken.
                  newSegment.DesignCellRepeaterRowFirstLineDesignRowNo = r.DesignRowNo;
                  if (newSegment.DesignCellRepeaterRowFirstLineDesignRowNo < 0)
                  {
                     newSegment.DesignCellRepeaterRowFirstLine = mRow;
                  }
                  else
                  {
                     newSegment.DesignCellRepeaterRowFirstLine = ((DesignSectionRepeater)r).DesignRow.FirstLine;
                  }
               }
            }
            else
            {
               // Outside any repeating section the row flag is cleared.
               newSegment.IsDesignRowInsideRepeatingSection = false;
            }

            // The column side repeats the row logic, using c, DesignCellCol and mColumn as the
            // fallback.
            if (c.IsInsideRepeatingSection(newSegment.DesignCellCol))
            {
               if (c is DesignSectionRoot && ((DesignSectionRoot)c).DesignRowCount > 0)
               {
                  int j;
                  for (j = 0; j < ((DesignSectionRoot)c).DesignRows.Count; j++)
                  {
                     DesignRow drc = (DesignRow)((DesignSectionRoot)c).DesignRows[j];
                     if (drc.FirstLine <= newSegment.DesignCellRepeaterColFirstLine &&
                                          drc.LastLine >= newSegment.DesignCellRepeaterColFirstLine)
                     {
                        newSegment.DesignCellRepeaterColFirstLineDesignRowNo = j;
                        break;
                     }
                  }
                  if (newSegment.DesignCellRepeaterColFirstLineDesignRowNo < 0)
                  {
                     newSegment.DesignCellRepeaterColFirstLine = mColumn;
                  }
                  else
                  {
                     newSegment.DesignCellRepeaterColFirstLine = ((DesignRow)((DesignSectionRoot)c).DesignRows[newSegment.DesignCellRepeaterColFirstLineDesignRowNo]).FirstLine;
                  }
               }
               else if (c is DesignSectionRepeater)
               {
                  newSegment.DesignCellRepeaterColFirstLineDesignRowNo = c.DesignRowNo;
                  if (newSegment.DesignCellRepeaterColFirstLineDesignRowNo < 0)
                  {
                     newSegment.DesignCellRepeaterColFirstLine = mColumn;
                  }
                  else
                  {
                     newSegment.DesignCellRepeaterColFirstLine = ((DesignSectionRepeater)c).DesignRow.FirstLine;
                  }
               }
            }
            else
            {
               newSegment.IsDesignColInsideRepeatingSection = false;
            }
            
         }
         // Validate is called once, after both ends of a range have been set.
         newSegment.Validate();
         Add(newSegment);
         return true;
      }

      /// <summary>
      /// Returns the formula text from mStartPosition up to but not including position, or an empty
      /// string when position is not past it. It then moves mStartPosition to the current Position
      /// rather than to position, so the text in between, which is the reference or call just
      /// parsed, leaves the literal stream. Example: with mStartPosition 0, position 1 and Position
      /// 3 in =A1+B2, it returns "=" and sets mStartPosition to 3.
      /// </summary>
      private string EmptyBuffer(int position)
      {
         string s;
         if (position > mStartPosition)
         {
            s = mFormula.Substring(mStartPosition, position - mStartPosition);
         }
         else
         {
            s = "";
         }
         mStartPosition = Position;
         return s;
      }

      /// <summary>
      /// Reads a run that starts with a letter, '$' or a quote and tries it as a cell reference.
      /// When ParseCell accepts the run, a Cell token is returned and Position moves past it;
      /// otherwise the base tokenizer reads from Position. Example: Sheet1!$A$1 becomes one Cell
      /// token, while SUM is rejected by ParseCell and comes back from the base tokenizer.
      /// </summary>
      internal override Token GetToken()
      {
         char c;
         int start;
         string token;
         Token result;
         StringBuilder textBuf;
         bool quotedString = false;
         int tokenStartPosition;

         RemoveWhite();
         // The start is kept so that the Cell token records where the reference began, including
         // after any skipped whitespace.
         tokenStartPosition = Position;
         // At or past the end of the formula, the base tokenizer handles the read.
         if (mFormula.Length <= Position)
         {
            return base.GetToken();
         }
         start = Position;
         c = mFormula[start];
         if (char.IsLetter(c) || c == '$' || c == '\'')
         {
            textBuf = new StringBuilder();
            while (start < mFormula.Length)
            {
               c = mFormula[start];
               // Inside a quoted name a '[' ends the run: Position jumps to just past the next
               // quote after the bracket, and the text collected so far is tried as a cell. If
               // ParseCell rejects it, the base tokenizer carries on from that later Position.
               if (quotedString && c == '[')
               {
                  Position = start + Text.Substring(start, Text.Length - start).IndexOf("'") + 1;
                  break;
               }
               // Letters, digits, '!', '$', '_', ':' and '.' extend the run, so sheet prefixes and
               // ranges such as A1:B2 stay in one token; while quoted, every character is taken.
               if ((char.IsLetterOrDigit(c) || c == '!' || c == '$' || c == '_' || c == '$' || c == ':' || quotedString)
                  || c == '.' || (c == '\'' && !quotedString))
               {
                  textBuf.Append(c);
                  start++;
                  // Each quote toggles quoted mode; the opening quote is accepted only when not
                  // quoted, and the closing one gets in because quoted mode takes any character.
                  if (c == '\'')
                  {
                     quotedString = !quotedString;
                  }
               }
               else
               {
                  break;
               }
            }
            token = textBuf.ToString();
            result = ParseCell(token, tokenStartPosition);
            if (result != null)
            {
               Position = start;
               return result;
            }
         }

         return base.GetToken();
      }

      #endregion

      #region public methods

      /// <summary>
      /// Expects the formula to start with '=' and returns null otherwise. After the expression has
      /// been walked to the end of input, any literal text after the last reference becomes a final
      /// fragment made from just that text, for example "+5" in =A1+5.
      /// </summary>
      public ArrayList Parse()
      {
         Token endToken;
         TokenType[] ends = new TokenType[] { TokenType.Eof };
         endToken = GetToken();
         if (endToken.Type != TokenType.Equal)
         {
            return null;
         }
         ParseExpression(ends, ref endToken);
         // The tail is added only when at least one fragment exists, so a formula without
         // references gives null rather than a single text fragment.
         if (mSegments != null && mStartPosition < Position)
         {
            Add(new FormulaFragment(EmptyBuffer(Position), mRow, mColumn));
         }

         return mSegments;
      }

      /// <summary>
      /// In this implementation of the function we accept vertical
      /// references even if the sizes is varying.
      /// </summary>
      private bool ParseExpression(TokenType[] ends, ref Token token)
      {
         // Parses one operand and then any chain of operators and operands until a token in ends
         // is met, and hands that token back through token. A Combo token in operand position is
         // treated as a prefix by recursing, and each right-hand operand is parsed by a recursive
         // call that also reaches the end token. An operator where an operand is expected, two
         // operands in a row, or an unexpected end raises an exception with a translated message.
         int pos;
         Token prevToken = null;
         // p is the position before the operand, ahead of any whitespace GetToken skips, so that
         // whitespace becomes part of the literal text before the reference.
         int p = Position;
         token = GetToken();
         switch (token.Type)
         {
            case TokenType.Alphanumeric:

               // The token after a name is read ahead; if it is '(' the name is a function and its
               // arguments are parsed, otherwise the token is kept for the loop below.
               prevToken = GetToken();
               if (prevToken.Type == TokenType.ParenthesisBegin)
               {
                  prevToken = null;
                  ParseParameters(token.Text.ToUpper(), token.Position);
               }
               break;

            case TokenType.Equal:
            case TokenType.Binary:
            case TokenType.ListSeparator:
            case TokenType.Postfix:
            case TokenType.ParenthesisEnd:
            case TokenType.SqrBracketEnd:
            case TokenType.BracketEnd:
               // An operator in operand position is allowed only when it ends the expression, such
               // as the ')' in SUM(A1,).
               if (IsEndToken(token, ends))
               {
                  return true;
               }
               throw new Exception(string.Format(Translations.Instance.MSGCRITERIAPSRUNEXPECTEDOPERATOR, token.Text));

            case TokenType.BracketBegin:
               ParseList(TokenType.BracketEnd);
               break;

            case TokenType.Number:
               break;

            case TokenType.Cell:
               // When the reference text is alphanumeric the next token is read ahead; on the
               // rewind path Position is restored so the loop reads that token again.
               if (IsAlphaNumeric(token.Text))
               {
                  pos = Position;
                  prevToken = GetToken();
                  if (token.Type == TokenType.ParenthesisBegin)
                  {
                     prevToken = null;
                     ParseParameters(token.Text.ToUpper(), token.Position);
                  }
                  else
                  {
                     Position = pos;
                     prevToken = null;
                  }
               }
               // The reference becomes a fragment whose literal text runs up to p.
               DefineCellReference((CellKey[])token.Value, p);
               break;

            case TokenType.Combo:
               // A Combo token here is a sign or prefix, such as the '-' in =-A1; the recursive
               // call parses the operand after it and the rest of the expression.
               return (ParseExpression(ends, ref token));

            case TokenType.Eof:
               throw new Exception(Translations.Instance.MSGXCELPSRUNEXPECTEDENDOFFILE);

            case TokenType.SqrBracketBegin:
               ParseList(TokenType.SqrBracketEnd);
               break;

            case TokenType.ParenthesisBegin:
               ParseList(TokenType.ParenthesisEnd);
               break;

            case TokenType.Quote:
               break;

            default:
               break;
         }

         // prevToken is already set when the name look-ahead did not find '('; otherwise the next
         // token is read now.
         if (prevToken == null)
         {
            prevToken = GetToken();
         }

         for (; ; )
         {
            if (IsEndToken(prevToken, ends))
            {
               token = prevToken;
               return true;
            }
            switch (prevToken.Type)
            {
               case TokenType.Cell:
               case TokenType.Number:
               case TokenType.Alphanumeric:
               case TokenType.Quote:
                  // Two operands in a row, such as =A1 B1, are rejected.
                  throw new Exception(Translations.Instance.MSGXCELPSRBINARYOPERATOREXP);

               case TokenType.Eof:
                  throw new Exception(Translations.Instance.MSGXCELPSRUNEXPENDOFFORMULA);

               case TokenType.Equal:
               case TokenType.Binary:
               case TokenType.Combo:
                  // The operand after an operator is parsed recursively; on return prevToken holds
                  // the end token where that call stopped, so continue leads to the return above.
                  ParseExpression(ends, ref prevToken);
                  continue;

               case TokenType.ListSeparator:
               case TokenType.SqrBracketBegin:
               case TokenType.SqrBracketEnd:
               case TokenType.BracketBegin:
               case TokenType.BracketEnd:
               case TokenType.ParenthesisBegin:
               case TokenType.ParenthesisEnd:
                  throw new Exception(string.Format(Translations.Instance.MSGCRITERIAPSRUNEXPECTEDOPERATOR, prevToken.Text));

               case TokenType.Postfix:
                  // A postfix '%' is skipped and the next token is examined.
                  prevToken = GetToken();
                  continue;
            }
            // Token types without a case here are skipped.
            prevToken = GetToken();
         }
      }

      /// <summary>
      /// Splits off a sheet prefix at the last '!', removes quotes from it and resolves it through
      /// the report book, then parses one cell or, when a ':' is present, both ends of a range. The
      /// token value is a CellKey array of length 1 or 2; null is returned when any part fails,
      /// which makes GetToken fall back to the base tokenizer. Example: 'Data'!A1:B3 gives the
      /// sheet name Data and two keys.
      /// </summary>
      private static Token ParseCell(string source, int position)
      {
         bool rowFixed;
         bool colFixed;
         string cellName = source;
         string sheetName;

         int j = cellName.LastIndexOf('!');
         if (j != -1)
         {
            sheetName = cellName.Substring(0, j);
            sheetName = sheetName.Replace("'", "");
            cellName = cellName.Substring(j + 1, cellName.Length - j - 1);
            sheetName = BrDesignTemplate.Instance.ReportBook.GetRealSheetName(sheetName);
         }
         else
         {
            sheetName = null;
         }

         // Only the first ':' splits a range; the end part is everything after it.
         j = cellName.IndexOf(':');

         int cr = 0;
         int cc = 0;
         int rr = 0;
         int rc = 0;
         rowFixed = false;
         bool endRowFixed = false;
         colFixed = false;
         bool endColFixed = false;

         if (j != -1)
         {
            // cc is passed to the row parameter and cr to the col parameter, so cc receives the
            // digit part and cr the letter part before both go to CellKey in that order.
            if (ParseCell((cellName.Substring(0, j)), ref cc, ref cr, ref rowFixed, ref colFixed, sheetName) &&
                 ParseCell((cellName.Substring(j + 1)), ref rc, ref rr, ref endRowFixed, ref endColFixed, sheetName))
            {
               CellKey[] cells = new CellKey[2];
               cells[0] = new CellKey(cc, cr, rowFixed, colFixed, sheetName);
               cells[1] = new CellKey(rc, rr, endRowFixed, endColFixed, sheetName);
               return new Token(source, TokenType.Cell, position, -1, cells);
            }
         }
         else if (ParseCell(cellName, ref cc, ref cr, ref rowFixed, ref colFixed, sheetName))
         {
            CellKey[] cells = new CellKey[1];
            cells[0] = new CellKey(cc, cr, rowFixed, colFixed, sheetName);
            return new Token(source, TokenType.Cell, position, -1, cells);
         }
         return null;
      }

      /// <summary>
      /// This is the place where references of the pattern
      /// A1:B3 get converted into absolute references.
      /// </summary>
      private static bool ParseCell(string cell, ref int row, ref int col, ref bool rowFixed, ref bool colFixed, string sheet)
      {
         // Parses one A1-style cell: a leading '$' marks the column fixed, one or two letters give
         // the column counting A as 1, an optional '$' marks the row fixed, and the digits give
         // the row. Example: AB$12 gives column 1*26+2 = 28, row 12 and a fixed row. Three
         // letters, or any other character, make it return false.
         int i;
         if (cell == "")
         {
            return false;
         }
         if (cell[0] == '$')
         {
            cell = cell.Substring(1);
            colFixed = true;
         }
         else
         {
            colFixed = false;
         }
         // A one-character part is accepted only with a sheet name: a letter gives a column, such
         // as C as 3, and a digit is added onto the caller's row value, which callers start at 0.
         if (cell.Length < 2)
         {
            if (sheet != null)
            {
               if (cell.Length != 1)
               {
                  return false;
               }
               if (char.IsLetter(cell[0]))
               {
                  col = ((cell[0] - 65) + 1);
               }
               else if (char.IsDigit(cell[0]))
               {
                  row = row * 10 + (cell[0] - 48);
               }
               else
               {
                  return false;
               }
               return true;
            }
            return false;
         }
         cell = cell.ToUpper();
         if (cell[0] >= 'A' && cell[0] <= 'Z')
         {
            col = (cell[0] - 65) + 1;
            if (cell[1] >= 'A' && cell[1] <= 'Z')
            {
               col = col * 26 + (cell[1] - 65) + 1;
               i = 2;
            }
            else
            {
               i = 1;
            }
            // A part made only of two letters, such as AB, is accepted only when a sheet name was
            // given; the row then keeps the caller's value.
            if (i == cell.Length)
            {
               if (cell.Length == 2 && sheet != null)
               {
                  return true;
               }
               else
               {
                  return false;
               }
            }
            // A '$' between the column and the row marks the row fixed and must be followed by at
            // least one digit.
            if (cell[i] == '$')
            {
               rowFixed = true;
               i++;
               if (i == cell.Length)
               {
                  return false;
               }

            }
            else
            {
               rowFixed = false;
            }
            row = 0;
            // Every remaining character must be a digit; the row builds up in base ten, so "12"
            // gives 1*10+2.
            for (; i < cell.Length; i++)
            {
               if (!char.IsDigit(cell[i]))
               {
                  return false;
               }
               row = row * 10 + (cell[i] - 48);
            }
            return true;
         }
         return false;
      }

      /// <summary>
      /// This method is used to parse the IFSREPITEM-functions. It detectes
      /// a value following and creates a corresponding Segment with the
      /// IFSREPITEM-function.
      /// </summary>
      private bool ParseWeltador(int position, bool lookup, bool swapSign)
      {
         // Weltador functions.
         int pos = Position;
         // Handles an IFSREPITEM call whose only argument is one quoted value followed by ')'. For
         // any other shape Position is restored and false is returned, so the caller parses the
         // arguments as a normal list. On success a fragment is added whose literal text runs up
         // to position, the start of the function name, and whose field is the upper-cased quoted
         // text; lookup sets DisplayAbsolute and swapSign sets SwapNumbericSign. EmptyBuffer drops
         // the call text itself from the literal stream.
         Token token = GetToken();

         if (token.Type != TokenType.Quote)
         {
            Position = pos;
            return false;
         }
         string name = token.Text.ToUpper();
         token = GetToken();

         if (token.Type != TokenType.ParenthesisEnd)
         {
            Position = pos;
            return false;
         }
         FormulaFragment newSegment = new FormulaFragment(EmptyBuffer(position), mRow, mColumn);
         newSegment.DisplayAbsolute = lookup;
         newSegment.SwapNumbericSign = swapSign;
         newSegment.SetField(name);

         Add(newSegment);

         return true;
      }

      /// <summary>
      /// Parses a bracketed list up to endSymbol: comma-separated expressions go through
      /// ParseExpression until the closing token is reached, and an empty list such as () consumes
      /// only the closing token. For square brackets Position first skips past the next ']', and a
      /// cell reference after it is recorded with literal text running up to just after the next
      /// '!', or up to the position after ']' when there is no '!'.
      /// </summary>
      private void ParseList(TokenType endSymbol)
      {
         int position;
         Token token;
         TokenType[] ends = new TokenType[] {TokenType.ListSeparator, endSymbol};
         int startPos;
         if (endSymbol == TokenType.SqrBracketEnd)
         {
            Position += Text.Substring(Position, Text.Length - Position).IndexOf("]") + 1;
            startPos = Position + Text.Substring(Position, Text.Length - Position).IndexOf("!") + 1;
            Token newToken = GetToken();

            if (newToken.Type == TokenType.Cell)
            {
               if (IsAlphaNumeric(newToken.Text))
               {
                  int pos = Position;
                  GetToken();
                  if (newToken.Type == TokenType.ParenthesisBegin)
                  {
                     ParseParameters(newToken.Text.ToUpper(), newToken.Position);
                  }
                  else
                  {
                     Position = pos;
                  }
               }
               DefineCellReference((CellKey[])newToken.Value, startPos);
               return;
            }
         }
         position = Position;
         token = GetToken();
         // When the next token is not the closing one, Position is rewound so ParseExpression
         // reads it again; each call stops at a comma or at the end symbol.
         if (token.Type != endSymbol)
         {
            Position = position;
            do
            {
               ParseExpression(ends, ref token);
            } while (token.Type != endSymbol);  
                                               
         }
      }

      /// <summary>
      /// The three IFSREPITEM names go to ParseWeltador, where the ABS form sets the lookup flag
      /// and the SWITCHSIGN form sets the sign flag. Other functions, and IFSREPITEM calls whose
      /// argument is not a single quoted value, have their arguments parsed as a normal list. start
      /// is the position of the function name and is the cut point for the literal text.
      /// </summary>
      private void ParseParameters(string function, int start)
      {

         if (function.ToUpper().Equals("IFSREPITEM") ||
             function.ToUpper().Equals("IFSREPITEMABS") ||
             function.ToUpper().Equals("IFSREPITEMSWITCHSIGN"))
         {
            bool lookUp = function.ToUpper().Equals("IFSREPITEMABS");
            bool swapSign = function.ToUpper().Equals("IFSREPITEMSWITCHSIGN");
            if (!ParseWeltador(start, lookUp, swapSign))
            {
               ParseList(TokenType.ParenthesisEnd);
            }
         }
         else
         {
            ParseList(TokenType.ParenthesisEnd);
         }
      }     

      /// <summary>
      /// Matches a chart formula of the form =SERIES(name,label,values,order) and fills one
      /// fragment per reference argument; SERIES must match exactly, case included, and false is
      /// returned as soon as a token does not fit. A quoted name goes to fixedname instead of a
      /// fragment, and an empty argument, such as the label in
      /// =SERIES("Sales",,Sheet1!$B$2:$B$5,1), gives a null fragment.
      /// </summary>
      public bool ParseSeries(ref FormulaFragment name,
                              ref FormulaFragment label,
                              ref FormulaFragment values,
                              ref string fixedname)
      {
         Token token = GetToken();
         if (token.Type != TokenType.Equal)
         {
            return false;
         }
         token = GetToken();
         if (token.Type != TokenType.Alphanumeric || !token.Text.Equals("SERIES"))
         {
            return false;
         }
         token = GetToken();
         if (token.Type != TokenType.ParenthesisBegin)
         {
            return false;
         }
         if (!ParseSeriesParameter(ref name, ref token))
         {
            return false;
         }
         // token is replaced only when the name argument was quoted; otherwise it still holds the
         // '(' token.
         if (token.Type == TokenType.Quote)
         {
            fixedname = token.Text;
         }
         if (!ParseSeriesParameter(ref label, ref token))
         {
            return false;
         }
         if (!ParseSeriesParameter(ref values, ref token))
         {
            return false;
         }
         // The comma after the values argument is consumed inside ParseSeriesParameter, so the
         // order number follows directly.
         token = GetToken();
         if (token.Type != TokenType.Number)
         {
            return false;
         }
         token = GetToken();
         if (token.Type != TokenType.ParenthesisEnd)
         {
            return false;
         }
         return true;
      }

      /// <summary>
      /// Reads one SERIES argument together with its trailing comma. A reference is recorded
      /// through DefineCellReference with position 0, so its literal text is always empty; when
      /// that call produced the only fragment in the list, the fragment is handed back and the list
      /// is cleared for the next argument. If no fragment was added, for example because the sheet
      /// was not found, the caller's fragment keeps its value, and a quoted argument is passed back
      /// in tokenx with a null fragment.
      /// </summary>
      private bool ParseSeriesParameter(ref FormulaFragment fragment, ref Token tokenx)
      {
         Token token = GetToken();
         if (token.Type == TokenType.ListSeparator)
         {
            fragment = null;
            return true;
         }
         if (token.Type != TokenType.Cell)
         {
            fragment = null;
            if (token.Type == TokenType.Quote)
            {
               tokenx = token;
               return GetToken().Type == TokenType.ListSeparator;
            }
            return false;
         }
         DefineCellReference((CellKey[])token.Value, 0);
         if (mSegments != null && mSegments.Count == 1)
         {
            fragment = (FormulaFragment)mSegments[0];
            mSegments.Clear();
         }
         return (GetToken().Type == TokenType.ListSeparator);
      }
      
      #endregion
   }
}
