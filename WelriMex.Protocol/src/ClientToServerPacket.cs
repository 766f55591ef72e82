using WelriMex.Logic;

/// <summary>
/// Base for packets sent from client to server; each subclass supplies its own serialization and a
/// field summary string.
/// </summary>
public abstract class ClientToServerPacket : IPacket
{
    /// <summary>
    /// 패킷을 부호화(serialization)하여 전송 가능한 배열의 형태로 반환한다.
    /// </summary>
    /// <returns>부호화된 패킷 바이트배열</returns>
    public abstract byte[] Encode();

    /// <summary>
    /// 패킷의 필드값이 포함된 문자열
    /// </summary>
    public abstract string DataFileds { get; }
}
