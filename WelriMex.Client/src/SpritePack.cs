/*
 * Indexes inspector-assigned sprites by name so callers can look them up with GetSprite.
 * Initialize must run before GetSprite, because GetSprite reads the dictionary that Initialize
 * builds.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpritePack : MonoBehaviour {

	[SerializeField]
	private List<Sprite> m_sprites;

	private Dictionary<string, Sprite> m_spriteDict;

	public void Initialize()
	{
		setSpriteDict();
	}

	public bool IsInitialized()
	{
		return (null == m_spriteDict) ? false : true;
	}

	private void setSpriteDict()
	{
		m_spriteDict = new Dictionary<string, Sprite>();
		// Null entries are skipped. Two sprites with the same name make Dictionary.Add throw.
		for(int count = 0 ; count < m_sprites.Count ; ++count)
		{
			if(null != m_sprites[count])
			{
			m_spriteDict.Add(m_sprites[count].name, m_sprites[count]);
		}
	}
	}

	public Sprite GetSprite( string name )
	{
		// An unknown name returns null instead of throwing.
		return m_spriteDict.ContainsKey(name) ? m_spriteDict[name] : null;
	}

	public List<Sprite> GetAllSprites()
	{
		return m_sprites;
	}
}
