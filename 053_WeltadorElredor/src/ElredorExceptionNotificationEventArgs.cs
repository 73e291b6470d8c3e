/*
 * Carries an exception in an event notification. Message reads the wrapped exception's message on
 * each call, so it throws if the exception was null.
 */
using System;

namespace Weltador.Elredor
{
  public class ElredorExceptionNotificationEventArgs : EventArgs
  {
    private Exception exception;

    public ElredorExceptionNotificationEventArgs(Exception exception)
    {
      this.exception = exception;
    }

    public string Message
    {
      get
      {
        return exception.Message;
      }
    }

    public Exception Exception
    {
      get
      {
        return exception;
      }
    }
  }
}
