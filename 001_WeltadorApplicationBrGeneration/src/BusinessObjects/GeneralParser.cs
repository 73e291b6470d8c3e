/*
 * Tokenizes a text string: each GetToken call skips whitespace and returns the next token from
 * Position, advancing past it. The symbol operators registered in Operators are tried first, in
 * list order, followed by quoted strings, numbers in the parser's culture, and identifiers. An
 * identifier becomes an operator token when its upper-cased text equals an alphabetic operator
 * symbol. Subclasses fill Operators, reset with Init and may override the letter rules. Operator
 * records a symbol, a token type, an id, and whether the symbol is purely alphabetic.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	public class GeneralParser : IReportDesignable
	{
		/// <summary>
		/// Either character opens a string that ends only at the same character; there is no
		/// escaping.
		/// </summary>
		private const string Quotes = "\"'";
		internal List<Operator> Operators { get; } = new List<Operator>();
		/// <summary>
		/// Numbers follow the current culture unless the second constructor supplies another, which
		/// replaces the culture and the decimal separator.
		/// </summary>
		protected string DecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
		private readonly string negativeSign = CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
		private readonly CultureInfo cultureInfo = CultureInfo.CurrentCulture;
		protected int Position;
		protected string Text;

		public GeneralParser(string text) => Text = text;

		public GeneralParser(string text, CultureInfo cultureInfo)
		{
			Text = text;
			this.cultureInfo = cultureInfo;
			DecimalSeparator = this.cultureInfo.NumberFormat.NumberDecimalSeparator;
		}

		/// <summary>
		/// Eof carries the current position. Symbol operators match by prefix and the first match
		/// in list order wins, so '&lt;=' must be registered before '&lt;' to be recognised.
		/// </summary>
		internal virtual Token GetToken()
		{
			RemoveWhite();
			int position = Position;
			if (Text.Length <= Position)
			{
				return new Token(null, TokenType.Eof, position, 0, null);
			}
			foreach (Operator @operator in Operators)
			{
				if (!@operator.IsAlphaNumeric() && IsNext(@operator.Symbol))
				{
					Position += @operator.Symbol.Length;
					return new Token(@operator.Symbol, @operator.Type, position, @operator.Id, @operator);
				}
			}
			StringBuilder stringBuilder = new StringBuilder();
			// A string with no closing quote runs to the end of the text and throws.
			if (Quotes.IndexOf(Text[Position]) != -1)
			{
				char ch = Text[Position];
				++Position;
				while (Text.Length > Position)
				{
					if (Text[Position] == ch)
					{
						++Position;
						return new Token(stringBuilder.ToString(), TokenType.Quote, position, 0, stringBuilder.ToString());
					}
					_ = stringBuilder.Append(Text[Position]);
					++Position;
				}
				throw new ReportException(Translations.Instance.MSGGENPSRINVALIDFORMULAEND);
			}
			// A minus sign reaches this branch only when no registered operator matched it first.
			// Text such as "1.2.3" with '.' as separator is collected whole, fails TryParse and
			// throws.
			if (char.IsDigit(Text[Position]) || IsNext(DecimalSeparator) || IsNext(negativeSign))
			{
				while (Position < Text.Length)
				{
					if (char.IsDigit(Text[Position]))
					{
						_ = stringBuilder.Append(Text[Position]);
						++Position;
					}
					else if (IsNext(DecimalSeparator))
					{
						_ = stringBuilder.Append(DecimalSeparator);
						Position += DecimalSeparator.Length;
					}
					else if (IsNext(negativeSign) && stringBuilder.Length <= 0)
					{
						_ = stringBuilder.Append(negativeSign);
						Position += negativeSign.Length;
					}
					else
					{
						break;
					}
				}
				// The token keeps the raw text and carries the parsed double as its value.
				return double.TryParse(stringBuilder.ToString(), NumberStyles.Float, cultureInfo, out double result) ? new Token(stringBuilder.ToString(), TokenType.Number, position, 0, result) : throw new ReportException(Translations.Instance.MSGPARAMINVALIDNUMBERFMT);
			}
			// SecondLetter allows dots, so "a.b" is one identifier. Alphabetic operators only
			// match when registered in upper case, since the comparison uses the upper-cased
			// identifier.
			if (StartLetter(Text[Position]))
			{
				stringBuilder = new StringBuilder();
				while (Position < Text.Length)
				{
					char ch = Text[Position];
					if (!SecondLetter(ch))
						break;
					_ = stringBuilder.Append(ch);
					++Position;
				}
				string text = stringBuilder.ToString();
				foreach (Operator @operator in Operators)
				{
					if (@operator.IsAlphaNumeric() && @operator.Symbol.Equals(text.ToUpper()))
					{
						return new Token(@operator.Symbol, @operator.Type, position, @operator.Id, @operator);
					}
				}
				return new Token(stringBuilder.ToString(), TokenType.Alphanumeric, position, 0, stringBuilder.ToString());
			}
			// Any other character ends tokenizing with an error naming that character.
			throw new ReportException(Translations.Instance.MSGCRITERIAPSRUNKNOWNOPERATOR + " " + Text[Position]);
		}

		/// <summary>
		/// Resets the cursor so the same parser can scan a new text.
		/// </summary>
		protected void Init(string text)
		{
			Position = 0;
			Text = text;
		}

		/// <summary>
		/// Empty text is false; unlike SecondLetter, dots are rejected.
		/// </summary>
		public static bool IsAlphaNumeric(string text)
		{
			if (text.Length == 0)
			{
				return false;
			}
			if (!char.IsLetter(text[0]) && text[0] != '_')
			{
				return false;
			}
			foreach (char ch in text)
			{
				if (!char.IsLetterOrDigit(ch) && ch != '_')
				{
					return false;
				}
			}
			return true;
		}

		internal bool IsEndToken(Token token, TokenType[] ends)
		{
			foreach (TokenType end in ends)
			{
				if (token.Type == end)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Ordinal search from Position, true only when the match starts exactly at Position.
		/// </summary>
		private bool IsNext(string symbol) => Text.IndexOf(symbol, Position, StringComparison.Ordinal) == Position;

		/// <summary>
		/// Only tab, line feed, carriage return and space count as whitespace.
		/// </summary>
		private static bool IsWhite(char ch)
		{
			if (ch <= '\r')
			{
				if (ch != '\t' && ch != '\n' && ch != '\r')
					return false;
			}
			else if (ch != ' ' /*0x20*/)
				return false;
			return true;
		}

		protected void RemoveWhite()
		{
			while (Text.Length > Position && IsWhite(Text[Position]))
				++Position;
		}

		public virtual bool SecondLetter(char ch) => char.IsLetterOrDigit(ch) || ch == '_' || ch == '.';

		public virtual bool StartLetter(char ch) => char.IsLetter(Text[Position]) || ch == '_';
	}

	/// <summary>
	/// mAlpha is true only when every character of the symbol is a letter, so "AND" is alphabetic
	/// while "&lt;=" and "X1" are not; GetToken matches alphabetic operators as whole identifiers
	/// and the rest by prefix.
	/// </summary>
	internal class Operator
	{
		private bool mAlpha;
		private int mId;
		private TokenType mType;
		private string mSymbol;

		public Operator(string symbol, TokenType type, int id)
		{
			mAlpha = true;
			mSymbol = symbol;
			mType = type;
			mId = id;
			foreach (char c in symbol)
			{
				if (!char.IsLetter(c))
				{
					mAlpha = false;
					break;
				}
			}
		}

		/// <summary>
		/// Without an id the operator's Id is -1.
		/// </summary>
		public Operator(string symbol, TokenType type)
		{
			mAlpha = true;
			mSymbol = symbol;
			mType = type;
			mId = -1;
			foreach (char c in symbol)
			{
				if (!char.IsLetter(c))
				{
					mAlpha = false;
					break;
				}
			}
		}

		public bool IsAlphaNumeric() => mAlpha;

		public int Id => mId;

		public string Symbol => mSymbol;

		public TokenType Type => mType;
	}
}
