/*
 * Names the kinds of stream message, pairing each member through a Description attribute with an
 * upper-case text form, such as SUBSCRIBED_OBJECT for SubscribedObject.
 */
using System.ComponentModel;

namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Types of stream messages.
  /// </summary>
  public enum ElredorStreamType
  {
    [Description("GENERAL")]
    General = 0,
    [Description("TASK")]
    Task = 1,
    [Description("SUBSCRIBED_OBJECT")]
    SubscribedObject = 2,
    [Description("SUBSCRIPTION_EXPIRED")]
    SubscriptionExpired = 3,
    [Description("BACKGROUND_JOB")]
    BackgroundJob = 4,
    [Description("REPORT")]
    Report = 5
  }
}
