using System;
using System.ComponentModel;

namespace Weltador.Elredor.AccessProvider
{
  /// <summary>
  /// Answers to a question of the server (see ElredorManualDecisionCollection.ParseAnswer).
  /// </summary>
  public enum ElredorManualDecisionAnswer
  {
    NoAnswer,
    Cancel,
    Continue,
    No,
    NoToAll,
    Yes,
    YesToAll,
    Reauthenticate
  }

  /// <summary>
  /// Kinds of questions the server asks (see ElredorManualDecisionCollection.ParseQuestionType).
  /// </summary>
  public enum ElredorManualDecisionQuestionType
  {
    Continue,
    YesNo,
    YesNoNoToAll,
    YesNoYesToAll,
    Reauthenticate
  }

  public delegate void ElredorManualDecisionEventHandler(object sender, ElredorManualDecisionEventArgs e);

  /// <summary>
  /// Lets code answer a decision before the user is asked; Cancel leaves it unanswered.
  /// </summary>
  public class ElredorManualDecisionEventArgs : CancelEventArgs
  {
    private ElredorManualDecision decision;

    public ElredorManualDecisionEventArgs(ElredorManualDecision decision)
    {
      this.decision = decision;
    }

    public ElredorManualDecision Decision
    {
      get { return decision; }
    }
  }

  /// <summary>
  /// The identity and password a Reauthenticate decision answers with; starts as the connection's user.
  /// </summary>
  public class ElredorAuthenticationInfo
  {
    public ElredorAuthenticationInfo(ElredorConnection connection)
    {
      if (connection != null)
        LoginIdentification = connection.Credential.UserName;
    }

    public string LoginIdentification { get; set; }
    public string LoginPassword { get; set; }
  }
}
