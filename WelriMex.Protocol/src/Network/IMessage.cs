/*
 * Contract for messages that report their MessageType and can serialize themselves to bytes.
 */
using System;

namespace WelriMex.Network
{
    public interface IMessage
    {
        MessageType Type { get; }
        byte [] Encode();
    }
}
