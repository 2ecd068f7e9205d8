// Stand-in for the MorphoAccess terminal SDK (the real SDK and the terminals are not available
// here). This file holds the connection-level types in namespace Morpho.MorphoAccess: the
// connection parameters (TCP only), the application protocol choice and the exception thrown
// when the terminal cannot be reached.
using System;

namespace Morpho.MorphoAccess
{
    /// <summary>Where a terminal is reached. Only TCP exists in this stand-in.</summary>
    public abstract class ConnectionParameters
    {
    }

    /// <summary>Address and port of a terminal on the network.</summary>
    public class TcpConnectionParameters : ConnectionParameters
    {
        public TcpConnectionParameters(string address, ushort port)
        {
            Address = address;
            Port = port;
        }

        internal string Address { get; private set; }

        internal ushort Port { get; private set; }
    }

    /// <summary>Protocol spoken with the terminal. The stand-in sends nothing, so the choice has no effect.</summary>
    public enum ApplicationProtocol
    {
        LEGACY_MA5G,
        AP_3a
    }

    /// <summary>Thrown when the terminal does not answer.</summary>
    public class CommunicationException : Exception
    {
        public CommunicationException(string message) : base(message)
        {
        }

        public CommunicationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
