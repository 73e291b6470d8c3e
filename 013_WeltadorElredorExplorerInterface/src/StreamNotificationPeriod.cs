/*
 * Notification periods, each tagged with an uppercase Description string.
 */
using System.ComponentModel;

namespace Weltador.Elredor.Explorer.Interfaces
{
   public enum StreamNotificationPeriod
   {
      [Description("TODAY")]Today,
      [Description("WEEK")]Week,
      [Description("TWO_WEEKS")]TwoWeeks,
      [Description("MONTH")]Month
   }
}
