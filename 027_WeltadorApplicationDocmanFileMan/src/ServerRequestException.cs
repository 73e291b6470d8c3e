/*
 * Carries a server status description or a transport error message out of Request.GetResponse.
 */
namespace Weltador.Application.Docman.FileManagement
{
    using System;

    public class ServerRequestException : ApplicationException
    {
        public ServerRequestException(string message) : base(message)
        {
        }
    }
}
