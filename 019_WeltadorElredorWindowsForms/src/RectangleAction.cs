/*
 * Actions a rectangle can map to: stepping months or years, or selecting days, weeks or months.
 */
namespace Weltador.Elredor.Windows.Forms
{
  internal enum RectangleAction
  {
    Empty,
    MonthDown,
    MonthUp,
    None,
    SelectDay,
    SelectMonth,
    Today,
    YearDown,
    YearUp,
    WeekDay,
    SelectWeek,
    SelectDayOfWeek,
    CurrentMonth
  }
}
