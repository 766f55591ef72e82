/// <summary>
/// Contract for any outgoing packet: Encode returns its complete serialized bytes.
/// </summary>
public interface IPacket {
	byte [] Encode();
}
