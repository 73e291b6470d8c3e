/*
 * Exception subclass that adds nothing beyond a message string.
 */
using System;
namespace Weltador.Application.Br.Core.ErrorHandling
{
    public class LoadException : Exception
    {
        public LoadException(string message) : base(message)
        {
        }
    }
}
