/*
 * Maps each serialized sprite by its name once Initialize runs, so GetSprite can look one up by
 * name, returning null for unknown names; Initialize must run before GetSprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterCardPortraitSpritePack : MonoBehaviour
{
	[SerializeField]
	private List<Sprite> m_sprites;

	private Dictionary<string, Sprite> m_spriteDict;

	public void Initialize()
	{
		setSpriteDict ();
	}

	public bool IsInitialized()
	{
		return m_spriteDict != null;
	}

	private void setSpriteDict()
	{
		m_spriteDict = new Dictionary<string, Sprite> ();
		for (int count = 0; count < m_sprites.Count; ++count) {
			m_spriteDict.Add (m_sprites [count].name, m_sprites [count]);
		}
	}

	public Sprite GetSprite(string name)
	{
		return m_spriteDict.ContainsKey(name) ? m_spriteDict[name] : null;
	}
}
