using WelriMex.Logic;
using PelbeLor.Library;

/// <summary>
/// A character the user owns: its instance id and the character data it is made from.
/// </summary>
public class ClientCharacter
{
    private ulong m_characterId;
    private uint m_dataId;

    public ClientCharacter(CharacterInfo info)
    {
        m_characterId = info.characterId;
        m_dataId = info.dataId;
    }

    public ulong CharacterId
    {
        get { return m_characterId; }
    }

    public uint DataId
    {
        get { return m_dataId; }
    }

    public CharacterData CharacterData
    {
        get { return TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict[(int)m_dataId]; }
    }

    /// <summary>
    /// The info its battle Character is built from.
    /// </summary>
    public CreatureInfo GetCreatureInfo()
    {
        CreatureInfo info = new CreatureInfo();
        info.type = CreatureType.kCharacter;
        info.instanceId = m_characterId;
        info.id = (int)m_dataId;
        info.level = 1;
        return info;
    }
}
