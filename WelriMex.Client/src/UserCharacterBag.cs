using System.Collections.Generic;
using WelriMex.Logic;

/// <summary>
/// The characters the player owns, one entry per character id.
/// </summary>
public class UserCharacterBag
{
    private List<ClientCharacter> m_characters;

    public UserCharacterBag()
    {
        m_characters = new List<ClientCharacter>();
    }

    public void AddCharacter(CharacterInfo characterInfo)
    {
        UpdateCharacter(characterInfo);
    }

    /// <summary>
    /// Replaces the entry with the same character id, or adds one.
    /// </summary>
    public void UpdateCharacter(CharacterInfo characterInfo)
    {
        int index = m_characters.FindIndex(character => character.CharacterId == characterInfo.characterId);
        if (index < 0)
        {
            m_characters.Add(new ClientCharacter(characterInfo));
        }
        else
        {
            m_characters[index] = new ClientCharacter(characterInfo);
        }
    }

    public void RemoveAllCharacters()
    {
        m_characters.Clear();
    }

    /// <summary>
    /// Returns null when the player does not own the character.
    /// </summary>
    public ClientCharacter FindCharacter(ulong characterId)
    {
        return m_characters.Find(character => character.CharacterId == characterId);
    }

    public ClientCharacter FindCharacter(int dataId)
    {
        return m_characters.Find(character => character.DataId == dataId);
    }
}
