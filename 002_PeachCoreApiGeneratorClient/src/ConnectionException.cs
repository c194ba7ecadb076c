/*
 * Exception the web client throws for failed calls, holding a readable message and optionally the
 * wrapped cause; a WebException alone gets a fixed generic message.
 */
using System;
using System.Net;

namespace Peach.Core.ApiGenerator.Client
{
    [Serializable]
    public class ConnectionException : Exception
    {
        public ConnectionException(Exception ex, string message) : base(message, ex)
        {

        }

        public ConnectionException(WebException ex) : base("There is a problem with the connection", ex)
        {
        }

        public ConnectionException(string message) : base(message)
        {

        }
        
    }
}
