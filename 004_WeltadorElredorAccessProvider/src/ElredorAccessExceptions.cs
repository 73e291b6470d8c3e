using System;

namespace Weltador.Elredor.AccessProvider
{
  /// <summary>
  /// An object is used before what it needs has been set.
  /// </summary>
  [Serializable]
  public class ElredorInvalidStateException : ElredorSystemException
  {
    public ElredorInvalidStateException(string message) : base(message)
    {
    }
  }

  /// <summary>
  /// A server call was cancelled (by the user, or after its error was shown to the user).
  /// </summary>
  [Serializable]
  public class ElredorRequestAbortException : ElredorSystemException
  {
    public ElredorRequestAbortException(string message) : base(message)
    {
    }

    public ElredorRequestAbortException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }

  /// <summary>
  /// The server could not be reached.
  /// </summary>
  [Serializable]
  public class ElredorConnectionFailedException : ElredorSystemException
  {
    public ElredorConnectionFailedException(string message) : base(message)
    {
    }

    public ElredorConnectionFailedException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }
}
