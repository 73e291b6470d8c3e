/*
 * Turns criteria text into criteria expression trees and checks each condition's operator and
 * values against the field's data type. The tokens' ids are compared with ReportOperator values
 * that AddCriteriaOperators and AddAdvancedOperators register in the operator table.
 * ParseAdvancedCriteria runs ParseExpressions, which reads operands (NOT, a field row, or a
 * parenthesised group) into a chain of fragments joined by AND/OR. BuildExpression then turns that
 * chain into a tree, splitting on OR before AND so that AND binds tighter. Each field row runs
 * through ParseOperator, ParseValues and ParseValue, and every error is thrown as a
 * ReportException carrying the shared location. CriteriaRowFactory builds CriteriaRowImpl objects
 * for serialization.
 */
using System;
using System.Collections;
using System.Globalization;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;
using static System.String;


namespace Weltador.Application.Br.Generation.BusinessObjects
{
   class CriteriaParser : GeneralParser
   {
      /// <summary>
      /// Shared error location: its Position, and for unknown fields its DataItemId, is overwritten
      /// just before each throw, so it carries the point of the failing token.
      /// </summary>
      readonly Location location;
      /// <summary>
      /// True while an IN list has consumed its opening "(" and not yet its ")". ParseValues resets
      /// it, and if it is still true after the list, that is a syntax error.
      /// </summary>
      private bool openFound;
      /// <summary>
      /// The token that ended the last expression ParseExpressions read. A NOT operand ends at
      /// AND/OR, ")" or EOF, and that token is then the end token of the NOT itself.
      /// </summary>
      private Token lastEndToken;

      
      /// <summary>
      /// Calls Init with the text itself, but no operators are registered here; call
      /// AddCriteriaOperators or AddAdvancedOperators before parsing.
      /// </summary>
      public CriteriaParser(string text, Location loc):base(null)
      {
         location = loc;
         Init(text);
      }

      /// <summary>
      /// Does not call Init; ParseCondition calls Init itself, so this form suits single conditions
      /// parsed one by one.
      /// </summary>
      public CriteriaParser(CultureInfo cultureInfo, Location loc) : base(null, cultureInfo)
      {
         location = loc;
      }

      public void AddCriteriaOperators()
      {
         // The separator comes from CurrentCulture, not from the culture passed to the
         // constructor. For example, "," registers first, then only ";" is added below, so both
         // work as separators without a duplicate entry.
         var listSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
         Operators.Add(new Operator("=", TokenType.Equal, (int)ReportOperator.Equal));
         Operators.Add(new Operator("<>", TokenType.Binary, (int)ReportOperator.NotEqual));
         Operators.Add(new Operator(">=", TokenType.Binary, (int)ReportOperator.GreaterOrEqual));
         Operators.Add(new Operator("<=", TokenType.Binary, (int)ReportOperator.LessOrEqual));
         Operators.Add(new Operator("<", TokenType.Binary, (int)ReportOperator.Less));
         Operators.Add(new Operator(">", TokenType.Binary, (int)ReportOperator.Greater));
         Operators.Add(new Operator("IN", TokenType.Alphanumeric, (int)ReportOperator.InSet));
         Operators.Add(new Operator("BETWEEN", TokenType.Alphanumeric, (int)ReportOperator.Between));
         Operators.Add(new Operator("LIKE", TokenType.Binary, (int)ReportOperator.Like));
         // NOT is Unary, so ParseExpressions treats it as negating the next operand, and
         // ParseOperator treats it as a prefix of IN, BETWEEN or LIKE.
         Operators.Add(new Operator("NOT", TokenType.Unary, (int)ReportOperator.Not));
         Operators.Add(new Operator("IS", TokenType.Alphanumeric, (int)ReportOperator.OpIs));
         Operators.Add(new Operator("NULL", TokenType.Alphanumeric, (int)ReportOperator.OpNull));
         Operators.Add(new Operator("AND", TokenType.Logical, (int)ReportOperator.And));
         Operators.Add(new Operator(listSeparator, TokenType.ListSeparator, (int)ReportOperator.Separator));
         Operators.Add(new Operator("&", TokenType.Parameter, (int)ReportOperator.Parameter));
         Operators.Add(new Operator("#", TokenType.ContextSubVariableAffix, (int)ReportOperator.ContextSubVariable));
         Operators.Add(new Operator("@", TokenType.GlobalParameterPrefix, (int)ReportOperator.GlobalParameterPrefix));
         if (!listSeparator.Equals(","))
            Operators.Add(new Operator(",", TokenType.ListSeparator, (int)ReportOperator.Separator));
         if (!listSeparator.Equals(";"))
            Operators.Add(new Operator(";", TokenType.ListSeparator, (int)ReportOperator.Separator));
      }

      /// <summary>
      /// OR and the parentheses are only registered here, so a parser set up with
      /// AddCriteriaOperators alone has no OR or grouping operators.
      /// </summary>
      public void AddAdvancedOperators()
      {
         AddCriteriaOperators();
         Operators.Add(new Operator("OR", TokenType.Logical, (int)ReportOperator.Or));
         Operators.Add(new Operator("(", TokenType.ParenthesisBegin, (int)ReportOperator.BeginParenthesis));
         Operators.Add(new Operator(")", TokenType.ParenthesisEnd, (int)ReportOperator.EndParenthesis));
      }

      /// <summary>
      /// Each fragment's Op is the logical operator that follows it, and the last fragment of a
      /// level has EndParenthesis. For "A AND B OR C", the chain A(And)→B(Or)→C(End) splits at B,
      /// giving Or(And(A, B), C). With no OR left, ANDs nest to the right: And(A, And(B, C)).
      /// </summary>
      ICriteriaExpression BuildExpression(CriteriaFragment fragments)
      {
         var position = -1;
         CriteriaFragment left = null;
         CriteriaFragment right = null;

         if (FindOr(fragments, ref left, ref right, ref position))
            return new ICriteriaExpressionImpl(ExpressionType.Or, position, BuildExpression(left), BuildExpression(right));

         if (fragments.Op == ReportOperator.EndParenthesis)
            return fragments.Expression;

         // The And node takes its position from the left operand's expression.
         if (fragments.Op == ReportOperator.And)
            return new ICriteriaExpressionImpl(ExpressionType.And, ((ICriteriaExpressionImpl)fragments.Expression).Position, fragments.Expression, BuildExpression(fragments.Next));
        
         // Reached only when a fragment's Op is neither AND, OR nor EndParenthesis.
         throw new ReportException();
      }

      /// <summary>
      /// Splits at the first OR and changes the chain in place: the OR fragment is cut off from its
      /// successor and relabelled EndParenthesis. The left part then ends there, and the chain
      /// cannot be walked again as it was.
      /// </summary>
      bool FindOr(CriteriaFragment head, ref CriteriaFragment left, ref CriteriaFragment right, ref int position)
      {
         for (var f = head; f != null; f = f.Next)
         {
            if (f.Op == ReportOperator.Or)
            {
               position = ((ICriteriaExpressionImpl)f.Expression).Position;
               left = head;
               right = f.Next;
               f.Next = null;
               f.Op = ReportOperator.EndParenthesis;
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Parses one condition whose data type the caller already knows. The operator and the values
      /// come back through the out parameters, and the return value is always null. A condition
      /// ending in AND or OR is rejected; ")" or EOF after the values is accepted.
      /// </summary>
      public string ParseCondition(string text, out ArrayList values, Datatype type, out ReportOperator op)
      {
         Init(text);
         op = ParseOperator();
         Token etoken;
         values = ParseValues(op, type, out etoken);

         if (etoken.Type == TokenType.Logical)
         {
            location.Position = etoken.Position;
            throw new ReportException(Translations.Instance.MSGCRITERIAPSROPERATORNOTALLOWED, location);
         }
         return null;
      }

      /// <summary>
      /// The field token's text must name a metadata item; otherwise the error records that name as
      /// DataItemId. endToken receives the token after the values, which ParseExpressions uses to
      /// decide whether to continue or stop.
      /// </summary>
      ICriteriaExpression ParseCriteriaRow(Token fieldToken, ref Token endToken)
      {
         var criteriaRow = new CriteriaRowImpl();
         criteriaRow.Item = BrSystemTemplate.Instance.GetMetaDataItem(fieldToken.Text);

         if(criteriaRow.Item == null)
         {
            location.DataItemId = fieldToken.Text;
            location.Position = fieldToken.Position;
            throw new ReportException(Format(Translations.Instance.MSGCRITERIAPSRNOTADIMORFACT, fieldToken.Text), location);
         }

         criteriaRow.Operator = ParseOperator();
         criteriaRow.Values = ParseValues(criteriaRow.Operator, criteriaRow.Item.Type, out endToken);
         criteriaRow.ReverseParse(CultureInfo.CurrentCulture);
         // The expression is positioned at the field token.
         return new ICriteriaExpressionImpl(criteriaRow, fieldToken.Position);
      }

      public ICriteriaExpression ParseAdvancedCriteria()
      {
         // EOF is the only end here, and allowEof lets empty input return null instead of failing.
         TokenType[] end = {TokenType.Eof};
         return ParseExpressions(end, true);
      }

      /// <summary>
      /// endOfExpression lists the tokens that close this level. allowEof holds only for the first
      /// token, so "A AND" followed by EOF reaches the default case as a syntax error.
      /// </summary>
      ICriteriaExpression ParseExpressions(TokenType[] endOfExpression, bool allowEof)
      {
         CriteriaFragment head = null;
         CriteriaFragment frag = null;
         // A parenthesised group ends only at ")"; EOF inside the group is neither an end token
         // nor logical and fails at the check further down.
         TokenType[] terminatingTokenCheck = {TokenType.ParenthesisEnd};
         // A NOT operand ends at the first AND/OR, so "NOT A AND B" reads as (NOT A) AND B.
         TokenType[] tokenCheck = {TokenType.Logical, TokenType.Eof, TokenType.ParenthesisEnd};

         Token eTok;//token that should be any of the end tokens
         Token token;

         for (;;)
         {
            token = GetToken();
            eTok = null;

            if (allowEof && token.Type == TokenType.Eof)
               return null;

            allowEof = false;
            ICriteriaExpression exp;

            switch (token.Type)
            {
               case TokenType.Unary:
                  // NOT applies to the next operand, up to AND/OR, ")" or EOF. The token that
                  // ended it is this operand's end token.
                  exp = new ICriteriaExpressionImpl(ExpressionType.Not, token.Position, ParseExpressions(tokenCheck, false), null);
                  // Must be read straight after the inner call returns, because each level that
                  // finishes overwrites lastEndToken.
                  eTok = lastEndToken;
                  break;
               case TokenType.Alphanumeric:
                  {
                     exp = ParseCriteriaRow(token, ref eTok);
                     break;
                  }
               case TokenType.ParenthesisBegin:
                  // The inner call has already consumed the closing ")" as its last operand's end
                  // token, so the next GetToken reads the token after the group.
                  exp = ParseExpressions(terminatingTokenCheck, false);
                  eTok = GetToken();
                  break;
               default:
                  location.Position = token.Position;
                  throw new ReportException(Translations.Instance.MSGCRITERIAPSRSYNTAXERRROR, location);
            }

            var f = new CriteriaFragment(exp);

            if (head == null)
               head = f;
            else
               frag.Next = f;

            frag = f;

            // Ends this level: marking the last fragment EndParenthesis tells BuildExpression
            // where the chain stops.
            if (IsEndToken(eTok, endOfExpression))
            {
               f.Op = ReportOperator.EndParenthesis;
               lastEndToken = eTok;
               break;
            }

            // Between operands only AND/OR may appear; anything else is a syntax error at that
            // token.
            if (eTok == null || eTok.Type != TokenType.Logical)
            {
               if (eTok != null) location.Position = eTok.Position;
               throw new ReportException(Translations.Instance.MSGCRITERIAPSRSYNTAXERRROR, location);
            }

            // The token id, AND or OR, becomes the join between this fragment and the next.
            f.Op = (ReportOperator)eTok.Id;
         }

         return BuildExpression(head);
      }

      /// <summary>
      /// Only tokens whose Value is an Operator are accepted. Simple comparisons fall through to
      /// return their own id. IS must be followed by NULL or NOT NULL, and NOT must be followed by
      /// IN, BETWEEN or LIKE. For example, "IS NOT NULL" reads three tokens and yields IsNotNull,
      /// while "AND" fails as an illegal operator quoting its text.
      /// </summary>
      ReportOperator ParseOperator()
      {
         var tok = GetToken();

         if (tok.Value == null || !(tok.Value is Operator))
         {
            location.Position = tok.Position;
            throw new ReportException(Translations.Instance.MSGCRITERIAPSROPERATOREXPECTED, location);
         }

         switch ((ReportOperator)tok.Id)
         {
            case ReportOperator.NotEqual:
               break;
            case ReportOperator.Equal:
               break;
            case ReportOperator.Greater:
               break;
            case ReportOperator.GreaterOrEqual:
               break;
            case ReportOperator.Less:
               break;
            case ReportOperator.LessOrEqual:
               break;
            case ReportOperator.InSet:
               break;
            case ReportOperator.Between:
               break;
            case ReportOperator.Like:
               break;
            case ReportOperator.OpIs:
               tok = GetToken();
               switch ((ReportOperator)tok.Id)
               {
                  case ReportOperator.OpNull:
                     return ReportOperator.IsNull;
                  case ReportOperator.Not:
                     tok = GetToken();
                     if (tok.Id != (int)ReportOperator.OpNull)
                     {
                        location.Position = tok.Position;
                        throw new ReportException(Format(Translations.Instance.MSGCRITERIAPSRILLEGALOPERATOR, "'IS NOT'"), location);
                     }
                     return ReportOperator.IsNotNull;
                  default:
                     location.Position = tok.Position;
                     throw new ReportException(Format(Translations.Instance.MSGCRITERIAPSRILLEGALOPERATOR, "'IS " + tok.Text + "'"), location);
               }
            case ReportOperator.Not:
               tok = GetToken();
               switch ((ReportOperator)tok.Id)
               {
                  case ReportOperator.InSet:
                     return ReportOperator.NotIn;
                  case ReportOperator.Between:
                     return ReportOperator.NotBetween;
                  case ReportOperator.Like:
                     return ReportOperator.NotLike;
                  default:
                     location.Position = tok.Position;
                     throw new ReportException(Format(Translations.Instance.MSGCRITERIAPSRILLEGALOPERATOR, "'NOT " + tok.Text + "'"), location);
               }
            default:
               location.Position = tok.Position;
               throw new ReportException(Format(Translations.Instance.MSGCRITERIAPSRILLEGALOPERATOR, "'" + tok.Text + "'"), location);
         }

         return (ReportOperator) tok.Id;
      }

      /// <summary>
      /// The number of values depends on the operator: one for comparisons and LIKE, one or more
      /// for IN, exactly two for BETWEEN, none for IS NULL. The out token is the token that ended
      /// the values.
      /// </summary>
      ArrayList ParseValues(ReportOperator op, Datatype type, out Token token)
      {
         var arrayList = new ArrayList();

         object val;

         TokenType[] valueEndTokens = {TokenType.Eof, TokenType.ParenthesisEnd, TokenType.Logical };
         // listValueEndTokens adds ListSeparator so the IN loop can continue after each comma.
         TokenType[] listValueEndTokens = {TokenType.Eof, TokenType.ParenthesisEnd, TokenType.Logical, TokenType.ListSeparator };
         // A BETWEEN lower bound may only end at a logical token, and the check below narrows that
         // to AND. "BETWEEN 1 AND 5" gives [1, 5], while "BETWEEN 1 OR 5" fails with an
         // unexpected-operator error naming OR.
         TokenType[] lowerBoundEndTokens = {TokenType.Logical };
         token = null;
         openFound = false;
         switch (op)
         {
            case ReportOperator.Equal:
            case ReportOperator.NotEqual:
            case ReportOperator.Greater:
            case ReportOperator.GreaterOrEqual:
            case ReportOperator.Less:
            case ReportOperator.LessOrEqual:
            case ReportOperator.Like:
            case ReportOperator.NotLike:
               arrayList.Add(ParseValue(valueEndTokens, out token, type, op));
               break;

            case ReportOperator.InSet:
            case ReportOperator.NotIn:
               // Repeats while each value ends at a list separator. For "IN (1, 2, 3)", the first
               // call consumes "(" and the last consumes ")". openFound is then cleared, and the
               // token after ")" ends the loop.
               do
               {
                  val = ParseValue(listValueEndTokens, out token, type, op);
                  arrayList.Add(val);
               } while (token.Type != TokenType.Eof && token.Type != TokenType.Logical && token.Type != TokenType.ParenthesisEnd);

               // An opening "(" with no matching ")" leaves openFound set, which fails here at the
               // end token.
               if(openFound == true)
               {
                  location.Position = token.Position;
                  throw new ReportException(Translations.Instance.MSGCRITERIAPSRSYNTAXERRROR, location);
               }
               break;

            case ReportOperator.Between:
            case ReportOperator.NotBetween:
               val = ParseValue(lowerBoundEndTokens, out token, type, op);
               if (!token.IsOperator() || token.Id != (int)ReportOperator.And)
               {
                  location.Position = token.Position;
                  throw new ReportException(Format(Translations.Instance.MSGCRITERIAPSRUNEXPECTEDOPERATOR, token.Text), location);
               }

               arrayList.Add(val);

               val = ParseValue(valueEndTokens, out token, type, op);
               arrayList.Add(val);
               break;

            case ReportOperator.IsNull:
            case ReportOperator.IsNotNull:
               // IS NULL and IS NOT NULL take no values, so the very next token must end the
               // condition.
               token = GetToken();
               if (token.Type != TokenType.Eof && token.Type != TokenType.Logical && token.Type != TokenType.ParenthesisEnd)
               {
                  location.Position = token.Position;
                  throw new ReportException(Translations.Instance.MSGCRITERIAPSRNOPARAMETERS, location);
               }
               break;

            default:
               if(token != null) location.Position = token.Position;
               throw new ReportException(Translations.Instance.MSGCRITERIAPSRUNKNOWNOPERATOR , location);
         }

         return arrayList;
      }

      object ParseValue(TokenType[] endTokens, out Token token, Datatype type, ReportOperator op)
      {
         RemoveWhite();
         token = GetToken();

         // Only the first "(" of an IN list is swallowed; openFound blocks a second one.
         if(op == ReportOperator.InSet || op == ReportOperator.NotIn)
         {
            if(token.Type == TokenType.ParenthesisBegin && openFound == false)
            {
               token = GetToken();
               openFound = true;
            }
         }

         var value = token.Value;

         // A token without a Value cannot be a value, so the error quotes its text.
         if (value == null)
         {
            location.Position = token.Position;
            throw new ReportException(Format(Translations.Instance.MSGCRITERIAPSRVALUEEXPECTED, token.Text), location);
         }

         if (token.Type == TokenType.Parameter)
         {
            token = GetToken();
            if (token.Type != TokenType.Alphanumeric)
            {
               location.Position = token.Position;
               throw new ReportException(Format(Translations.Instance.MSGCRITERIAPSRPARAMETERNAMEEXPECTED, token.Text), location);
            }

            var param = BrExecutionContext.ParameterUtil.GetParameterByName((string)token.Value);
            if (param == null)
            {
               location.Position = token.Position;
               throw new ReportException(Format(Translations.Instance.MSGCRITERIAPSRPARAMDOESNOTEXIST, token.Value), location);
            }

            if (!param.ValidateType(type))
            {
               location.Position = token.Position;
               throw new ReportException(Format(Translations.Instance.MSGCRITERIAPSRPARAMTYPEMISMATCH, token.Value), location);
            }

            // A multi-value parameter fits only IN or NOT IN; with any other operator it is
            // rejected.
            if(param.MultiValue)
            {
               if(op == ReportOperator.Unknown || (op !=ReportOperator.InSet && op != ReportOperator.NotIn))
               {
                  location.Position = token.Position;
                  throw new ReportException(Format(Translations.Instance.MSGINCOMPETIBLEPARAM, token.Value), location);
               }
            }
            value = param;  
         }
         else if (token.Type == TokenType.ContextSubVariableAffix)
         {
            token = GetToken();
            if (token.Type != TokenType.Alphanumeric)
            {
               location.Position = token.Position;
               throw new ReportException(Format(Translations.Instance.MSGCRITERIACSVNAMEEXPECTED, token.Text), location);
            }

            var v = BrExecutionContext.ParameterUtil.GetCsVariable((string)token.Value);
            if (v == null)
            {
               location.Position = token.Position;
               throw new ReportException(Format(Translations.Instance.MSGCRITERIACSVNOTFOUND,token.Text), location);
            }

            // The variable name must be closed by a second "#"; the type check comes after that.
            token = GetToken();
            if (token.Type != TokenType.ContextSubVariableAffix)
            {
               location.Position = token.Position;
               throw new ReportException(Format(Translations.Instance.MSGCRITERIACSVINVALID, token.Text), location);
            }

            if (type != v.DataType)
            {
               location.Position = token.Position;
               throw new ReportException(Translations.Instance.MSGCRITERIADATATYPEDIFFERS, location);
            }
            value = v;
         }
         else if (token.Type == TokenType.GlobalParameterPrefix)
         {
            token = GetToken();
            var gp = BrExecutionContext.ParameterUtil.GetGlobalParameter((string)token.Value);
            if (gp == null)
            {
               location.Position = token.Position;
               throw new ReportException(Format(Translations.Instance.MSGPARAMGLOBALINVALID, token.Text), location);
            }
            value = gp;
         }
         else
         {
            // A token whose text matches a metadata item is taken as a field reference, even where
            // a literal might be meant, and it must share the row's data type.
            var mdi = BrSystemTemplate.Instance.GetMetaDataItem(token.Text);
            if (mdi != null)
            {
               // Field or Derived Attribute
               if (mdi.Type != type)
               {
                  location.Position = token.Position;
                  throw new ReportException(Translations.Instance.MSGCRITERIADATATYPEDIFFERS, location);
               } 
                  
               value = mdi;
            }
            else
            {
               switch (type)
               {
                  case Datatype.TypeDate:
                     if (token.Type != TokenType.DATE && token.Type != TokenType.Quote)
                     {
                        location.Position = token.Position;
                        throw new ReportException(Translations.Instance.MSGCRITERIAPSRDATETYPEMISMATCH, location);
                     }
                     // For dates, the stored value is the token's Date rather than its raw Value.
                     value = token.Date;
                     break;
                  case Datatype.TypeNumber:
                     if (value is string)
                     {
                        if (value.ToString().Length > 0 && value.ToString()[0].Equals('&'))//If the first letter id &. then it's a continued report
                        {
                           break;
                        }
                     }
                     // Apart from the "&" string case above, a number literal must arrive as a
                     // double.
                     if (!(value is double))
                     {
                        location.Position = token.Position;
                        throw new ReportException(Translations.Instance.MSGCRITERIAPSRNUMBERTYPEMISMATCH, location);
                     }
                     break;
                  case Datatype.TypeString:
                     // String values must be quoted tokens; a bare word that is not a field fails
                     // here.
                     if (token.Type != TokenType.Quote)
                     {
                        location.Position = token.Position;
                        throw new ReportException(Translations.Instance.MSGCRITERIAPSRSTRINGTYPEMISMATCH, location);
                     }
                     break;
                  default:
                     location.Position = token.Position;
                     throw new ReportException(Translations.Instance.MSGCRITERIAPSRUNEXPECTEDERROR, location);
               }
            }
         }

         // Reads the token after the value. For IN lists, a ")" that closes an open list is
         // consumed, and the token after it is used instead.
         token = GetToken();

         if(op == ReportOperator.InSet || op == ReportOperator.NotIn)
         {
            if (token.Type == TokenType.ParenthesisEnd && (openFound == true))
            {
               token = GetToken();
               openFound = false;
            }
         }

         // The value is returned only when followed by an allowed end token; otherwise this is a
         // syntax error at that token.
         if (IsEndToken(token, endTokens))
            return value;

         location.Position = token.Position;
         throw new ReportException(Translations.Instance.MSGCRITERIAPSRSYNTAXERRROR, location);
      }

      
      /// <summary>
      /// Returns true for letters, digits, '_' and '.', and false for every other character, such
      /// as spaces or '&lt;'.
      /// </summary>
      public override bool SecondLetter(char ch)
      {
         return char.IsLetterOrDigit(ch) || ch == '_' || ch == '.';
      }
   }

   /// <summary>
   /// Only serializable creation is supported; CreateObject always throws NotSupportedException.
   /// </summary>
   public class CriteriaRowFactory : IDesignObjectFactory
   {
      public IReportDesignable CreateObject(Type t, IConstructorArgs args)
      {
         throw new NotSupportedException();
      }

      public IReportSerializeable CreateSerializableObject(Type t, IConstructorArgs args)
      {
         // Without constructor args a default CriteriaRowImpl is returned; otherwise the args are
         // passed to its constructor.
         if (args == null)
            return new CriteriaRowImpl();

         return new CriteriaRowImpl(args);
      }
   }
}
