using System;
using System.Windows.Forms;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter.CommonControls
{
  /// <summary>
  /// One argument row of a function parameter: the argument name (marked with '*' when
  /// mandatory), its data type and a text box for the value. The value may be a literal,
  /// "&amp;PARAM" (another report parameter), "#VAR#" (context substitution variable) or "@GLOBAL"
  /// (global parameter); FunctionParameters checks it before saving.
  /// </summary>
  public partial class FunctionalParamArgument : UserControl
  {
    public delegate void FocusHandler(object sender);

    public delegate void ArgChangeHandler(object sender);

    /// <summary>
    /// Raised when the value box gets the focus, so the owner can show this argument's help.
    /// </summary>
    public event FocusHandler FocusEvent;

    /// <summary>
    /// Raised when the value is changed.
    /// </summary>
    public event ArgChangeHandler ArgChangeEvent;

    private Datatype dataType = Datatype.TypeUnknown;
    private string helpText;
    private bool mandatory;

    /// <summary>
    /// An empty row; FunctionParameters builds one to read the row height.
    /// </summary>
    public FunctionalParamArgument()
    {
      InitializeComponent();
    }

    /// <summary>
    /// A row for one argument. With no stored value (null) the box shows the argument's default.
    /// </summary>
    public FunctionalParamArgument(Datatype dataType, string argName, string value, string helpText, bool mandatory, string defaultValue)
      : this()
    {
      this.dataType = dataType;
      this.helpText = helpText;
      this.mandatory = mandatory;
      this.labelArgName.Text = mandatory ? argName + " *" : argName;
      this.labelDataType.Text = ReportController.GetTranslatedDataType(dataType);
      this.textBoxValue.Text = value ?? defaultValue ?? string.Empty;
      this.toolTip.SetToolTip(this.textBoxValue, helpText);
    }

    /// <summary>
    /// The value as entered, trimmed.
    /// </summary>
    public string ArgValue
    {
      get { return this.textBoxValue.Text.Trim(); }
      set { this.textBoxValue.Text = value; }
    }

    public bool Mandatory
    {
      get { return this.mandatory; }
    }

    public string HelpText
    {
      get { return this.helpText; }
    }

    public Datatype DataType
    {
      get { return this.dataType; }
    }

    private void textBoxValue_Enter(object sender, EventArgs e)
    {
      if (FocusEvent != null)
      {
        FocusEvent(this);
      }
    }

    private void textBoxValue_TextChanged(object sender, EventArgs e)
    {
      if (ArgChangeEvent != null)
      {
        ArgChangeEvent(this);
      }
    }
  }
}
