/*
 * Turns the manual-decision questions in a buffer into ElredorManualDecision objects, gets an
 * answer for each unanswered one, and writes them back as a buffer. ParseBufferItem fills the
 * collection. AskForDecisions then answers each open decision through an event handler, a dialog
 * or its default answer. CreateBuffer writes the result out. Answers and question types travel as
 * fixed upper-case words, converted by the Parse and Format pairs, which must stay inverses. Each
 * item name is split on '^': the first two parts form DecisionId, the third DecisionKey, and
 * CreateBuffer joins them again as DecisionId^DecisionKey.
 */
using System;
using System.Collections;
using Weltador.Elredor.Buffer;
using Weltador.Elredor.AccessProvider.Properties;

namespace Weltador.Elredor.AccessProvider
{
  /// <summary>
  /// Class for making decissions.
  /// </summary>
  public class ElredorManualDecision
  {
    internal ElredorManualDecision(ElredorManualDecisionAnswer answer, ElredorManualDecisionAnswer defaultAnswer, ElredorManualDecisionAnswer cancelAnswer, ElredorManualDecisionQuestionType questionType, string message, string key, string decisionId, string decisionKey, ElredorConnection connection, string userName, string userComment, string gateId)
    {
      this.answer = answer;
      this.cancelAnswer = cancelAnswer;
      this.defaultAnswer = defaultAnswer;
      this.questionType = questionType;
      this.message = message;
      this.key = key;
      this.decisionKey = decisionKey;
      this.decisionId = decisionId;
      // Only Reauthenticate questions get an ElredorAuthenticationInfo built from the connection;
      // for every other type AuthenticationInfo stays null, and CreateBuffer writes a PARAM
      // sub-buffer only when it is set.
      if (questionType == ElredorManualDecisionQuestionType.Reauthenticate)
      {
        authenticationInfo = new ElredorAuthenticationInfo(connection);
      }
      this.userName = userName;
      this.userComment = userComment;
      this.gateId = gateId;
    }

    ElredorManualDecisionAnswer answer;
    public ElredorManualDecisionAnswer Answer
    {
      get { return answer; }
      set { answer = value; }
    }

    ElredorManualDecisionAnswer defaultAnswer;
    public ElredorManualDecisionAnswer DefaultAnswer
    {
      get { return defaultAnswer; }
      set { defaultAnswer = value; }
    }

    ElredorManualDecisionAnswer cancelAnswer;
    public ElredorManualDecisionAnswer CancelAnswer
    {
      get { return cancelAnswer; }
      set { cancelAnswer = value; }
    }

    ElredorManualDecisionQuestionType questionType;
    public ElredorManualDecisionQuestionType QuestionType
    {
      get { return questionType; }
      set { questionType = value; }
    }

    string message;
    public string Message
    {
      get { return message; }
      set { message = value; }
    }

    string key;
    public string Key
    {
      get { return key; }
    }

    string decisionKey;
    public string DecisionKey
    {
      get { return decisionKey; }
    }

    /// <summary>
    /// AskForDecisions sets the key to "*" when a to-all answer is given, which changes the name
    /// CreateBuffer writes.
    /// </summary>
    internal void SetDecisionKey(string value)
    {
      decisionKey = value;
    }

    string decisionId;
    public string DecisionId
    {
      get { return decisionId; }
    }

    ElredorAuthenticationInfo authenticationInfo;
    public ElredorAuthenticationInfo AuthenticationInfo
    {
      get { return authenticationInfo; }
    }

    string userName;
    public string UserName
    {
      get { return userName; }
      set { userName = value; }
    }

    string userComment;
    public string UserComment
    {
      get { return userComment; }
      set { userComment = value; }
    }

    string gateId;
    public string GateId
    {
      get { return gateId; }
    }

  }

  /// <summary>
  /// A collection of decissions.
  /// </summary>
  public class ElredorManualDecisionCollection : System.Collections.CollectionBase
  {
    /// <summary>
    /// Kept from construction and passed to each decision ParseBufferItem creates, so
    /// reauthentication info can be built from it.
    /// </summary>
    ElredorConnection connection;

    internal ElredorManualDecisionCollection(ElredorConnection connection)
    {
      this.connection = connection;
    }

    /// <summary>
    /// Walks the decisions in order and returns false as soon as one ends with No or Cancel,
    /// leaving later ones as they are; true means no open decision ended that way. Decisions
    /// already answered on entry are skipped entirely, even if their answer is No.
    /// </summary>
    internal bool AskForDecisions(ElredorManualDecisionEventHandler handler, ElredorConnection conn)
    {
      for (int i = 0; i < Count; i++)
      {
        ElredorManualDecision mandecision = this[i];
        if (mandecision.Answer == ElredorManualDecisionAnswer.NoAnswer)
        {
          if (handler != null)
          {
            ElredorManualDecisionEventArgs args = new ElredorManualDecisionEventArgs(mandecision);
            handler(conn, args);
            // A cancelled event skips every later step for this decision, so it keeps whatever
            // answer it has, even NoAnswer, and the loop goes on to the next one.
            if (args.Cancel)
            {
              continue;
            }
          }

          // The dialog opens only in interactive mode and only if the handler left the decision
          // unanswered.
          if (conn.InteractiveMode && mandecision.Answer == ElredorManualDecisionAnswer.NoAnswer)
          {
            ShowManualDecisionUI(i);
          }

          if (mandecision.Answer == ElredorManualDecisionAnswer.NoAnswer)
          {
            // With neither a handler answer nor a dialog answer, the decision falls back to its
            // DefaultAnswer.
            mandecision.Answer = mandecision.DefaultAnswer;
          }

          if (mandecision.Answer == ElredorManualDecisionAnswer.No || mandecision.Answer == ElredorManualDecisionAnswer.Cancel)
          {
            return false;
          }

          // A to-all answer sets the key to "*" and removes every later decision with the same
          // DecisionId, so they are not asked again. The loop runs backwards so RemoveAt does not
          // shift indexes still to be checked. For ids A, B, A, A with YesToAll at 0, it removes
          // index 3, then 2, leaving A, B.
          if (mandecision.Answer == ElredorManualDecisionAnswer.NoToAll || mandecision.Answer == ElredorManualDecisionAnswer.YesToAll)
          {
            mandecision.SetDecisionKey("*");
            for (int j = Count - 1; j > i; j--)
            {
              if (this[j].DecisionId == this[i].DecisionId)
              {
                RemoveAt(j);
              }
            }
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Reauthenticate questions get the reauthentication dialog, whose fields are copied into the
    /// decision; every other type goes to ManualDecisionDialog, which is given the decision object.
    /// </summary>
    private void ShowManualDecisionUI(int index)
    {
      if (this[index].QuestionType == ElredorManualDecisionQuestionType.Reauthenticate)
      {
        ElredorManualDecision decision = this[index];
        InternalReauthenticateDialog dialog = new InternalReauthenticateDialog();
        dialog.Text = Resources.AuthenticationRequest;
        dialog.textBoxIdentification.Text = decision.UserName;
        dialog.textBoxIdentification.Enabled = true;
        // When a user name is already filled in, the tab order puts the password box first and the
        // identification box last.
        if (!ElredorString.IsEmpty(dialog.textBoxIdentification.Text))
        {
          dialog.textBoxPassword.TabIndex = 1;
          dialog.textBoxUserComment.TabIndex = 2;
          dialog.buttonOK.TabIndex = 3;
          dialog.buttonCancel.TabIndex = 4;
          dialog.textBoxIdentification.TabIndex = 5;
        }

        // OK answers Reauthenticate and stores the typed login, password and comment.
        // AuthenticationInfo exists here because the constructor creates it for this question
        // type. Any other dialog result answers Cancel, which makes AskForDecisions return false.
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          decision.Answer = ElredorManualDecisionAnswer.Reauthenticate;
          decision.AuthenticationInfo.LoginIdentification = dialog.textBoxIdentification.Text;
          decision.AuthenticationInfo.LoginPassword = dialog.textBoxPassword.Text;
          decision.UserComment = dialog.textBoxUserComment.Text;
        }
        else
        {
          decision.Answer = ElredorManualDecisionAnswer.Cancel;
        }
      }
      else
      {
        ManualDecisionDialog dialog = new ManualDecisionDialog(this[index]);
        dialog.ShowDialog();
      }
    }

    public ElredorManualDecision this[int i]
    {
      get
      {
        return (ElredorManualDecision)this.InnerList[i];
      }
    }

    /// <summary>
    /// Replaces the whole collection: it is cleared first, a non-compound item leaves it empty, and
    /// non-compound children are skipped. A missing ANSWER means NoAnswer. DEFAULT_ANSWER,
    /// CANCEL_ANSWER, QUESTION and MESSAGE are read through the indexer and must hold known words,
    /// or the Parse methods throw.
    /// </summary>
    internal void ParseBufferItem(ElredorItem item)
    {
      InnerList.Clear();

      if (!item.IsCompound)
      {
        return;
      }

      for (int i = 0; i < item.BufferValue.Count; i++)
      {
        if (item.BufferValue[i].IsCompound)
        {
          ElredorBuffer subBuffer = item.BufferValue[i].BufferValue;
          string answer;
          ElredorManualDecisionAnswer ans;
          if (subBuffer.TryGetItemValue("ANSWER", out answer))
          {
            ans = ParseAnswer(answer);
          }
          else
          {
            ans = ElredorManualDecisionAnswer.NoAnswer;
          }

          string key = item.BufferValue[i].Name;
          string userName = String.Empty;
          // No user comment is read from the buffer; every parsed decision starts with an empty
          // comment.
          string userComment = String.Empty;
          ElredorBuffer param = null;
          string gateId = String.Empty;
          // USERNAME and GATE_ID are looked up only when the optional PARAM sub-buffer is present.
          if (subBuffer.TryGetBufferValue("PARAM", out param))
          {  
            param.TryGetItemValue("USERNAME", out userName);
            param.TryGetItemValue("GATE_ID", out gateId);
          }

          // The name needs at least three '^'-separated parts. For "Q1^K2^D3", DecisionId is
          // "Q1^K2" and DecisionKey is "D3"; any parts after the third are dropped.
          string[] keyItem = key.Split('^');                    
          InnerList.Add(new ElredorManualDecision(ans, ParseAnswer(subBuffer["DEFAULT_ANSWER"].Value), ParseAnswer(subBuffer["CANCEL_ANSWER"].Value), ParseQuestionType(subBuffer["QUESTION"].Value), subBuffer["MESSAGE"].Value, key, keyItem[0] + "^" + keyItem[1], keyItem[2], connection, userName, userComment, gateId));
        }
      }
    }

    /// <summary>
    /// Needs an exact, case-sensitive match. Any other text throws ElredorSystemException. This must
    /// stay the inverse of FormatQuestionType.
    /// </summary>
    private static ElredorManualDecisionQuestionType ParseQuestionType(string questionType)
    {
      switch (questionType)
      {
        case "CONTINUE": return ElredorManualDecisionQuestionType.Continue;
        case "YES_NO": return ElredorManualDecisionQuestionType.YesNo;
        case "YES_NO_NOTOALL": return ElredorManualDecisionQuestionType.YesNoNoToAll;
        case "YES_NO_YESTOALL": return ElredorManualDecisionQuestionType.YesNoYesToAll;
        case "REAUTHENTICATE": return ElredorManualDecisionQuestionType.Reauthenticate;  
      }
      throw new ElredorSystemException("Question Type " + questionType + " cannot be parsed into Manual Decision");
    }

    /// <summary>
    /// Needs an exact, case-sensitive match. Any other text throws ElredorSystemException. This must
    /// stay the inverse of FormatAnswer.
    /// </summary>
    private static ElredorManualDecisionAnswer ParseAnswer(string answer)
    {
      switch (answer)
      {
        case "CANCEL": return ElredorManualDecisionAnswer.Cancel;
        case "CONTINUE": return ElredorManualDecisionAnswer.Continue;
        case "NO": return ElredorManualDecisionAnswer.No;
        case "NOANSWER": return ElredorManualDecisionAnswer.NoAnswer;
        case "NOTOALL": return ElredorManualDecisionAnswer.NoToAll;
        case "YES": return ElredorManualDecisionAnswer.Yes;
        case "YESTOALL": return ElredorManualDecisionAnswer.YesToAll;
        case "REAUTHENTICATE": return ElredorManualDecisionAnswer.Reauthenticate;       
      }
      throw new ElredorSystemException("Answer " + answer + " cannot be parsed into Manual Decision");
    }

    /// <summary>
    /// Returns null for an empty collection rather than an empty buffer. Each decision becomes one
    /// item named DecisionId^DecisionKey holding the fixed child fields. A decision parsed from
    /// "Q1^K2^D3" and answered YesToAll is written as "Q1^K2^*".
    /// </summary>
    internal ElredorBuffer CreateBuffer()
    {
      ElredorBuffer manualDecisionBuffer = null;

      if (Count > 0)
      {
        manualDecisionBuffer = new ElredorBuffer();
        for (int i = 0; i < Count; i++)
        {
          ElredorManualDecision manualDecision = this[i];
          ElredorBuffer subBuffer = new ElredorBuffer();
          
          ElredorItem mdBufferItem = new ElredorItem(manualDecision.DecisionId + "^" + manualDecision.DecisionKey);
          mdBufferItem.BufferValue = subBuffer;

          CreateBufferChildItem(subBuffer, "MESSAGE", manualDecision.Message);
          CreateBufferChildItem(subBuffer, "QUESTION", FormatQuestionType(manualDecision.QuestionType));
          CreateBufferChildItem(subBuffer, "ANSWER", FormatAnswer(manualDecision.Answer));
          CreateBufferChildItem(subBuffer, "DEFAULT_ANSWER", FormatAnswer(manualDecision.DefaultAnswer));
          CreateBufferChildItem(subBuffer, "CANCEL_ANSWER", FormatAnswer(manualDecision.CancelAnswer));

          // PARAM, with login, password, comment and gate id, is written only when
          // AuthenticationInfo is set, which the constructor does only for Reauthenticate
          // questions.
          if (manualDecision.AuthenticationInfo != null)
          {
            ElredorBuffer paramBuffer = new ElredorBuffer();
            paramBuffer.Add(new ElredorItem("USERNAME", "T", "Q", manualDecision.AuthenticationInfo.LoginIdentification));
            paramBuffer.Add(new ElredorItem("PASSWORD", "T", "Q", manualDecision.AuthenticationInfo.LoginPassword));
            paramBuffer.Add(new ElredorItem("USER_COMMENT", "T", "Q", manualDecision.UserComment));
            paramBuffer.Add(new ElredorItem("GATE_ID", "T", "Q", manualDecision.GateId));
            ElredorItem paramItem = new ElredorItem("PARAM", "PARAM", String.Empty, paramBuffer);
            subBuffer.Add(paramItem);
          }
          manualDecisionBuffer.Add(mdBufferItem);
        }
      }
      return manualDecisionBuffer;
    }

    private static void CreateBufferChildItem(ElredorBuffer buffer, string name, string value)
    {
      ElredorItem item = new ElredorItem(name);
      item.Value = value;
      buffer.Add(item);
    }


    /// <summary>
    /// Inverse of ParseAnswer; any enum value outside the listed cases throws.
    /// </summary>
    private static string FormatAnswer(ElredorManualDecisionAnswer answer)
    {
      switch (answer)
      {
        case ElredorManualDecisionAnswer.Cancel:
          return "CANCEL";
        case ElredorManualDecisionAnswer.Continue:
          return "CONTINUE";
        case ElredorManualDecisionAnswer.No:
          return "NO";
        case ElredorManualDecisionAnswer.NoAnswer:
          return "NOANSWER";
        case ElredorManualDecisionAnswer.NoToAll:
          return "NOTOALL";
        case ElredorManualDecisionAnswer.Yes:
          return "YES";
        case ElredorManualDecisionAnswer.YesToAll:
          return "YESTOALL";
        case ElredorManualDecisionAnswer.Reauthenticate:
          return "REAUTHENTICATE";
      }
      throw new ElredorSystemException("Unknown Manual Decision Answer " + answer.ToString());
    }

    /// <summary>
    /// Inverse of ParseQuestionType; any enum value outside the listed cases throws.
    /// </summary>
    private static string FormatQuestionType(ElredorManualDecisionQuestionType questionType)
    {
      switch (questionType)
      {
        case ElredorManualDecisionQuestionType.Continue:
          return "CONTINUE";
        case ElredorManualDecisionQuestionType.YesNo:
          return "YES_NO";
        case ElredorManualDecisionQuestionType.YesNoNoToAll:
          return "YES_NO_NOTOALL";
        case ElredorManualDecisionQuestionType.YesNoYesToAll:
          return "YES_NO_YESTOALL";
        case ElredorManualDecisionQuestionType.Reauthenticate:
          return "REAUTHENTICATE";
      }
      throw new ElredorSystemException("Unknown Manual Decision Question Type " + questionType.ToString());
    }
  }
}
