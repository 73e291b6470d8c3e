using System;
using System.Globalization;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    /// <summary>
    /// A token produced by the tokenizer.
    /// </summary>
    internal class Token
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="type">Type</param>
        /// <param name="position">Position</param>
        /// <param name="id">Id</param>
        /// <param name="value">Value</param>
        public Token(string text, TokenType type, int position, int id, object value)
        {
            Id = id;
            Position = position;
            Text = text;
            Type = type;
            Value = value;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the value
        /// </summary> 
        public object Value { get; }

        /// <summary>
        /// Gets the id
        /// </summary> 
        public int Id { get; }

        /// <summary>
        /// Gets the position
        /// </summary> 
        public int Position { get; }

        /// <summary>
        /// Gets the text
        /// </summary> 
        public string Text { get; }

        /// <summary>
        /// Gets the type
        /// </summary> 
        public TokenType Type { get;}

        /// <summary>
        /// Gets the date
        /// </summary> 
        public DateTime Date
        {
            get
            {
                try
                {
                    if (Type == TokenType.DATE)
                    {
                        // DATE tokens carry an OLE Automation date as a boxed double; any other
                        // boxed type throws InvalidCastException, which is not caught here.
                        return DateTime.FromOADate((double)Value);
                    }
                    // Other tokens are parsed as text using the current culture, so the same text
                    // can give different dates on machines with different regional settings.
                    return DateTime.Parse(Value.ToString(), CultureInfo.CurrentCulture);

                }
                catch (FormatException)
                {
                    // Only a text parse failure becomes the translated type-mismatch error.
                    throw new ReportException(Translations.Instance.MSGCRITERIAPSRDATETYPEMISMATCH);
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Determine if token is a simple operator
        /// </summary>
        /// <returns>Success or Failure</returns>
        public bool IsOperator()
        {
            // The null check is redundant, since the type test is false for null, but it does no
            // harm.
            return Value != null && Value is Operator;
        }
        #endregion
    }
}
