/*
 * Single-bit states; combined members OR them, so ActiveSelect is 0x03 and All is 0x07.
 */
namespace Weltador.Elredor.Windows.Forms
{
  internal enum RectangleState
  {
    Normal = 0x00,
    Active = 0x01,
    Selected = 0x02,
    Focused = 0x04,
    ActiveSelect = Active | Selected,
    FocusSelect = Focused|Selected,
    All = Active|Focused|Selected
  }
}
