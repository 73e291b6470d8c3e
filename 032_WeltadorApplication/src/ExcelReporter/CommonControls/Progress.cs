/*
 * Borderless form, hidden from the taskbar, with a label and a progress bar that callers advance
 * through Increment.
 */
namespace Weltador.Application.ExcelReporter.CommonControls
{
  using System;
  using System.Windows.Forms;

  public partial class Progress : Form
  {
    public Progress()
    {
      this.InitializeComponent();
    }

    public int Increment
    {
      set { this.progressBarConversion.Value = this.progressBarConversion.Value + value; }
    }
  }
}
