namespace Weltador.Application.ExcelReporter.CommonControls
{
  using System;
  using System.Windows.Forms;

  /// <summary>
  /// Shows the SQL statement of a data set (read only, can be selected and copied). DataSetInfo
  /// creates one and reuses it, replacing only the text.
  /// </summary>
  public partial class SqlWindow : Form
  {
    public SqlWindow(string sql)
    {
      this.InitializeComponent();
      this.SetSql(sql);
    }

    /// <summary>
    /// Replaces the statement shown. Line breaks of any kind are shown as line breaks.
    /// </summary>
    public void SetSql(string sql)
    {
      this.textBoxSql.Text = (sql ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
      this.textBoxSql.Select(0, 0);
    }

    private void buttonCopy_Click(object sender, EventArgs e)
    {
      if (this.textBoxSql.Text.Length > 0)
      {
        Clipboard.SetText(this.textBoxSql.Text);
      }
    }
  }
}
