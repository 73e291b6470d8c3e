/*
 * A KeyValue holds one key field of a report design, and its Type chooses what the field means: a
 * typed-in literal, a criteria value, a parameter reference, a cell reference or a repeater index.
 * Value resolves the effective string in a fixed order: a named parameter first, then
 * CriteriaValue, then Parse of UserValue. Parse checks the "=" expression syntax against DataType;
 * on failure it returns null and puts a translated text in its message argument. GetDisplayValue
 * renders the same state as formula-like text, and CopyFrom moves every field except Id from
 * another instance.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Util;
using System;
using System.Globalization;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.Br.Core.DesignModel
{
    public class KeyValue
    {
        public string CriteriaValue;
        public string UserValue;
        public string Sheet;
        public string ParameterName;
        public string Id;
        public int RowIndex;
        public int ColIndex;
        public int DesignRowNo = -1;
        /// <summary>
        /// GetDisplayValue formats Repeater as it stands into the row and column repeater texts.
        /// </summary>
        public int Repeater = -1;
        public bool ModifiedByUser;
        public bool RowFixed;
        public bool ColFixed;
        public Datatype DataType = Datatype.TypeUnknown;
        /// <summary>
        /// With Type left at Empty, IsEmpty is true and IsReadOnly is false until a caller sets
        /// another type.
        /// </summary>
        public KeyValueType Type = KeyValueType.Empty;

        /// <summary>
        /// Only Id and DataType come from the metadata item; every other field keeps its
        /// initializer, so a new instance is Empty and editable.
        /// </summary>
        public KeyValue(MetaDataItem item)
        {
            Id = item.Id;
            DataType = item.Type;
        }

        public string Value
        {
            get
            {
                if (ParameterName != null)
                {
                    // In design mode the parameter's default value is shown. At run time the
                    // entered value is read, and a parameter that was not entered falls back to
                    // the default the way Parse does.
                    if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
                    {
                        ReportParameter rp = BrExecutionContext.ParameterUtil.GetParameterByName(ParameterName);
                        return rp.DefaultValue;
                    }
                    else
                    {
                        if (BrExecutionTemplate.Instance.ParamInputs.TryGetValue(ParameterName, out ReportParameterValue paramValue))
                        {
                            return paramValue.Value;
                        }
                        ReportParameter rp = BrExecutionContext.ParameterUtil.GetParameterByName(ParameterName);
                        return rp?.DefaultValue;
                    }
                }

                // CriteriaValue is returned as stored, without going through Parse or any type
                // check.
                if (CriteriaValue != null)
                {
                    return CriteriaValue;
                }

                // The parse message is discarded here, so an invalid or blank UserValue yields a
                // null Value with no indication why.
                string message = null;
                return Parse(ref message);
            }
        }

        /// <summary>
        /// IsEmpty return true if the keyvalue is not yet defined AND the user has not entered any value.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (Type == KeyValueType.Empty)
                {
                    return true;
                }

                // A User value counts as empty only when it is null or zero length; a
                // whitespace-only value like "  " is not empty here, although Parse trims it and
                // rejects it as missing.
                if (Type == KeyValueType.User)
                {
                    if (UserValue == null)
                    {
                        return true;
                    }

                    if ((UserValue != null) && (UserValue.ToString().Length == 0))
                    {
                        return true;
                    }

                    return false;
                }

                // Cell, Criteria, repeater and detail-item types always count as defined.
                return false;
            }
        }

        /// <summary>
        /// Only Empty and User are editable, and these are the two types whose display text
        /// GetDisplayValue builds from UserValue.
        /// </summary>
        public bool IsReadOnly()
        {
            return (Type != KeyValueType.Empty) && (Type != KeyValueType.User);
        }

        /// <summary>
        /// The type argument only matters for Criteria and User/Empty, where it decides whether the
        /// value is quoted; the other cases ignore it.
        /// </summary>
        public object GetDisplayValue(Datatype type)
        {
            switch (Type)
            {
                case KeyValueType.Cell:
                    // The sheet name is prefixed to a cell name from FormulaUtil, with the fixed
                    // flags passed through for absolute row or column references.
                    return ("=" + Sheet + "!" + FormulaUtil.ToCellName(ColIndex, RowIndex, ColFixed, RowFixed));

                case KeyValueType.ColRepeater:
                    return (string.Format(Translations.Instance.MGSKEYVALUECOLUMNREPEATER, Repeater));

                case KeyValueType.Criteria:
                    // A parameter reference takes precedence over CriteriaValue and is shown as "=
                    // &" followed by the name.
                    if (ParameterName != null)
                    {
                        return "= &" + ParameterName;
                    }
                    string strValue = StringUtil.ValueToString(CriteriaValue, type);
                    // Numbers are shown bare, e.g. "= 12", and all other types quoted, e.g. "=
                    // 'abc'".
                    if (type == Datatype.TypeNumber)
                    {
                        return "= " + strValue;
                    }
                    else
                    {
                        return "= '" + strValue + "'";
                    }

                case KeyValueType.RowRepeater:
                    return (string.Format(Translations.Instance.MGSKEYVALUEROWREPEATER, Repeater));

                case KeyValueType.DetailItem:
                    return string.Empty;

                case KeyValueType.User:
                case KeyValueType.Empty:
                    if (UserValue == null)
                    {
                        return "";
                    }
                    else
                    {
                        if (type == Datatype.TypeNumber)
                        {
                            // Text that already starts with "=" is treated as a finished
                            // expression and shown unchanged; otherwise it is wrapped, so "5" as a
                            // number becomes "= 5" and "abc" as any other type becomes "= 'abc'".
                            if (UserValue.StartsWith("="))
                            {
                                return UserValue;
                            }
                            else
                            {
                                return "= " + UserValue;
                            }
                        }
                        else
                        {
                            if (UserValue.StartsWith("="))
                            {
                                return UserValue;
                            }
                            else
                            {
                                return "= '" + UserValue + "'";
                            }
                        }
                    }

                case KeyValueType.SheetRepeater:
                    return ("= " + Translations.Instance.MSGSSHEETREPEATER);

                default:
                    // Any Type value not listed above is shown as "?".
                    return "?";
            }
        }

        /// <summary>
        /// Converts a KeyValue expression to its resulting value
        /// eg.  '='=''One'' => One            and.           ='=&XX
        /// </summary>
        public string Parse(ref string message)
        {
            // A null message on return means success; any null return from the checks below sets
            // it first.
            message = null;
            // Parsing works on a local copy, so trimming and stripping never change UserValue
            // itself.
            string keyValue = UserValue;

            //
            //  Remove any leading and traling whitespaces
            //
            StringUtil.RemoveLeading(ref keyValue);
            StringUtil.RemoveTailing(ref keyValue);

            // After trimming, a missing or blank value is reported as a required field, with Id
            // filled into the message.
            if (keyValue == null || keyValue.Length == 0)
            {
                message = string.Format(Translations.Instance.MSGKEYVALUEFIELDVALUERQD, Id);
                return null;
            }

            if (!keyValue.StartsWith("="))
            {
                message = Translations.Instance.MSGKEYVALUEILLEGALFORMAT;
                return null;
            }
            else
            {
                // The leading "=" and any spaces after it are removed, so "=  &Year" continues as
                // "&Year".
                keyValue = keyValue.Substring(1, keyValue.Length - 1);
                StringUtil.RemoveLeading(ref keyValue);

                if (keyValue.StartsWith("&"))
                {
                    // Everything after "&" is taken as the parameter name; trailing spaces were
                    // already trimmed.
                    string parName = keyValue.Substring(1);
                    ReportParameter rp = BrExecutionContext.ParameterUtil.GetParameterByName(parName);
                    if (rp == null)
                    {
                        message = string.Format(Translations.Instance.MSGCRITERIAPSRPARAMDOESNOTEXIST, parName);
                        return null;
                    }

                    // The parameter must accept this key's DataType, otherwise a type mismatch is
                    // reported.
                    if (!rp.ValidateType(DataType))
                    {
                        message = Translations.Instance.MSGCRITERIAPSRPARAMTYPEMISMATCH;
                        return null;
                    }

                    // Resolution matches the Value property: the default in design mode, and at
                    // run time the entered input if there is one, else the default.
                    if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
                    {
                        return (rp.DefaultValue);
                    }
                    else
                    {
                        if (BrExecutionTemplate.Instance.ParamInputs.TryGetValue(parName, out ReportParameterValue parvalue))
                        {
                            return parvalue.Value;
                        }
                        else
                        {
                            return (rp.DefaultValue);
                        }
                    }
                }
                else if (keyValue.StartsWith("!"))
                {
                    // A "!" expression is returned with the "!" kept and without further checks.
                    return keyValue;
                }
                else if (keyValue.StartsWith("'") || keyValue.StartsWith("\""))
                {
                    // A quoted literal needs at least two characters and must end in either quote;
                    // the opening and closing quote kinds need not match.
                    if (keyValue.Length < 2 || !(keyValue.EndsWith("'") || keyValue.EndsWith("\"")))
                    {
                        message = "Illegal format '=' expected.";
                        message = Translations.Instance.MSGKEYVALUEILLEGALFORMAT;
                        return null;
                    }
                    // The outer quotes are removed and both \' and '' are turned into a single
                    // quote, so 'it''s' gives it's.
                    keyValue = keyValue.Substring(1, keyValue.Length - 2);
                    keyValue = keyValue.Replace("\\'", "\'");
                    keyValue = keyValue.Replace("''", "'");

                    // Quoted literals are valid only for string and date keys; a quoted value on a
                    // number key is a syntax error.
                    switch (DataType)
                    {
                        case Datatype.TypeString:
                            return keyValue;

                        case Datatype.TypeDate:
                            try
                            {
                                // The date is read in the current culture and returned in the
                                // fixed invariant "yyyy-MM-dd HH:mm:ss" form; only FormatException
                                // is turned into a message.
                                DateTime date = DateTime.Parse(keyValue, CultureInfo.CurrentCulture);
                                return date.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch (FormatException)
                            {
                                message = Translations.Instance.MSGCRITERIAPSRDATETYPEMISMATCH;
                                return null;
                            }

                        default:
                            message = Translations.Instance.MSGKEYVALUENUMBERSYNTAXERROR;
                            return null;
                    }
                }
                else
                {
                    // Unquoted text is accepted only for number keys.
                    if (DataType != Datatype.TypeNumber)
                    {
                        message = Translations.Instance.MSGKEYVALUESTRINGSYNTAXERROR;
                        return null;
                    }
                    else
                    {
                        double val;
                        try
                        {
                            // The number is read in the current culture and written back in
                            // invariant form, so "1,5" under a comma-decimal culture comes back as
                            // "1.5".
                            val = double.Parse(keyValue, CultureInfo.CurrentCulture);
                        }
                        catch (FormatException)
                        {
                            message = Translations.Instance.MSGCRITERIAPSRNUMBERTYPEMISMATCH;
                            return null;
                        }
                        return val.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }
        /// <summary>
        /// Every field except Id is copied, so the target keeps its own identity while taking over
        /// the source's type, value and position.
        /// </summary>
        public void CopyFrom(KeyValue source)
        {
            ColIndex = source.ColIndex;
            CriteriaValue = source.CriteriaValue;
            DataType = source.DataType;
            DesignRowNo = source.DesignRowNo;
            ModifiedByUser = source.ModifiedByUser;
            ParameterName = source.ParameterName;
            Repeater = source.Repeater;
            RowIndex = source.RowIndex;
            Sheet = source.Sheet;
            Type = source.Type;
            UserValue = source.UserValue;
            ColFixed = source.ColFixed;
            RowFixed = source.RowFixed;
        }
    }
}
