/*
 * Keeps a single story canvas, instantiated from the Prefabs/StoryCanvas resource for the first
 * valid story and reused afterwards, and starts stories on it.
 */
using UnityEngine;
using PelbeLor.Library;
using UnityEngine.SceneManagement;
using System;
using WelriMex.Logic;

public class StoryManager : TMonoSingleton<StoryManager>
{
	GameObject m_storyCanvas;
	public override void Initialize ()
	{
	}

	public override void Destroy ()
	{
		GameObject.Destroy(m_storyCanvas);
	}

	public StoryCanvas GetStoryCanvas()
	{
		return m_storyCanvas.GetComponent<StoryCanvas>();
	}

	public bool CheckStory(int storyId, Action dungeonPlay)
	{
		// Returns false for id 0 or an unknown id, without calling dungeonPlay; true means
		// StoryCanvas calls it when the scene ends.
		if (storyId == 0)
		{
			return false;
		}
		else if (TMonoSingleton<LogicDataManager>.Instance.StoryDataStorage.StoryDataDict.ContainsKey(storyId))
		{
			if(m_storyCanvas == null)
			{
				m_storyCanvas = InstantiationHelper.Instantiate(TMonoSingleton<ResourceManager>.Instance.Load<GameObject>("Prefabs/StoryCanvas"));
			}
			m_storyCanvas.GetComponent<StoryCanvas>().DoStory(storyId, dungeonPlay);
			return true;
		}
		return false;
	}
}
