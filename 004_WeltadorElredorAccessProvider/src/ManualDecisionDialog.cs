/*
 * Shows a question from the server with the answer buttons its question type allows. Every button
 * closes the dialog with OK, and its click handler writes its own answer into the decision object
 * passed in. The caller reads decision.Answer after ShowDialog, and the dialog never sets the
 * answer in any other way.
 */
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider.Properties;

namespace Weltador.Elredor.AccessProvider
{
  /// <summary>
  /// Shows a question of the server with the buttons its question type allows and stores the
  /// chosen answer in the decision. Closing the dialog leaves the decision unanswered.
  /// </summary>
  internal class ManualDecisionDialog : Form
  {
    private ElredorManualDecision decision;
    private FlowLayoutPanel buttons = new FlowLayoutPanel();

    public ManualDecisionDialog(ElredorManualDecision decision)
    {
      this.decision = decision;
      Text = Resources.ManualDecision;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterScreen;
      MinimizeBox = MaximizeBox = false;
      ClientSize = new Size(420, 140);
      Label message = new Label();
      message.Text = decision.Message;
      message.SetBounds(10, 10, 400, 80);
      // A right-to-left flow puts the first added button at the right. For YesNoNoToAll the
      // buttons therefore read Yes, No, No to all from left to right.
      buttons.FlowDirection = FlowDirection.RightToLeft;
      buttons.SetBounds(10, 100, 400, 32);
      Controls.Add(message);
      Controls.Add(buttons);
      switch (decision.QuestionType)
      {
        case ElredorManualDecisionQuestionType.Continue:
          AddButton("Continue", ElredorManualDecisionAnswer.Continue);
          break;
        case ElredorManualDecisionQuestionType.YesNoNoToAll:
          AddButton("No to all", ElredorManualDecisionAnswer.NoToAll);
          AddButton("No", ElredorManualDecisionAnswer.No);
          AddButton("Yes", ElredorManualDecisionAnswer.Yes);
          break;
        case ElredorManualDecisionQuestionType.YesNoYesToAll:
          AddButton("No", ElredorManualDecisionAnswer.No);
          AddButton("Yes to all", ElredorManualDecisionAnswer.YesToAll);
          AddButton("Yes", ElredorManualDecisionAnswer.Yes);
          break;
        // Any other question type, including plain yes/no, gets Yes and No.
        default:
          AddButton("No", ElredorManualDecisionAnswer.No);
          AddButton("Yes", ElredorManualDecisionAnswer.Yes);
          break;
      }
    }

    private void AddButton(string text, ElredorManualDecisionAnswer answer)
    {
      Button button = new Button();
      button.Text = text;
      button.DialogResult = DialogResult.OK;
      // The anonymous handler captures this call's answer, so each button stores its own value.
      button.Click += delegate { decision.Answer = answer; };
      buttons.Controls.Add(button);
      // The button whose answer matches the decision's default becomes the Enter key's button. If
      // no answer in the set matches, no AcceptButton is set.
      if (answer == decision.DefaultAnswer)
        AcceptButton = button;
    }
  }
}
