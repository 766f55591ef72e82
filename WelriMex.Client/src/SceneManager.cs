using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;
using AssetBundles;

/// <summary>
/// Changes between the game's scenes as the Scene table describes them: the Unity scene to load,
/// the asset bundles it needs, the screens it has (read by UIManager) and the initialize methods
/// that its scene objects or screens carry, each taking a taskDone(done, progress) callback or a
/// taskDone() told at its end. A loading screen of the chosen kind covers the change and shows
/// the progress of those methods.
/// </summary>
public class SceneManager : TMonoSingleton<SceneManager>
{
	private static readonly Dictionary<SceneTransitionAnimationType, Type> ms_transitionTypes = new Dictionary<SceneTransitionAnimationType, Type>()
	{
		{ SceneTransitionAnimationType.kBasic, typeof(SceneTransitionGray) },
		{ SceneTransitionAnimationType.kFadeInOut, typeof(SceneTransitionFadeInOut) },
		{ SceneTransitionAnimationType.kCharacterLoading, typeof(SceneTransitionMonster) },
		{ SceneTransitionAnimationType.kTutorialTip, typeof(SceneTransitionTutorialTip) },
	};

	private SceneType m_currentScene;
	private bool m_isLoading;

	public SceneType CurrentScene
	{
		get { return m_currentScene; }
	}

	public bool IsLoading
	{
		get { return m_isLoading; }
	}

	/// <summary>
	/// The scene running at start is found by its Unity scene name in the Scene table.
	/// </summary>
	public override void Initialize()
	{
		m_currentScene = SceneType.kInvalid;
		m_isLoading = false;

		string activeSceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		foreach (KeyValuePair<SceneType, SceneData> pair in TMonoSingleton<LogicDataManager>.Instance.SceneDataStorage.SceneDataDict)
		{
			if (pair.Value.sceneName == activeSceneName)
			{
				m_currentScene = pair.Key;
			}
		}
	}

	public override void Destroy()
	{
	}

	/// <summary>
	/// sceneLoaded runs once the new scene is set up, while the loading screen still covers it;
	/// sceneChanged runs after the loading screen has gone. A change asked for during another one
	/// is ignored.
	/// </summary>
	public void ChangeScene(SceneType sceneType, Action sceneChanged = null, Action sceneLoaded = null, bool useLoadingAnimation = true, SceneTransitionAnimationType sceneTransitionAnimationType = SceneTransitionAnimationType.kFadeInOut)
	{
		if (m_isLoading)
		{
			return;
		}

		m_isLoading = true;
		StartCoroutine(changeSceneRoutine(sceneType, sceneChanged, sceneLoaded, useLoadingAnimation ? createTransition(sceneTransitionAnimationType) : null));
	}

	private IEnumerator changeSceneRoutine(SceneType sceneType, Action sceneChanged, Action sceneLoaded, SceneTransition transition)
	{
		Dictionary<SceneType, SceneData> sceneDataDict = TMonoSingleton<LogicDataManager>.Instance.SceneDataStorage.SceneDataDict;
		SceneData sceneData = sceneDataDict[sceneType];

		if (transition != null)
		{
			transition.SetCanvasCamera();
			transition.PlayAnimation();
			while (transition.isAnimating)
			{
				yield return null;
			}
		}

		SceneData previousSceneData;
		if (sceneDataDict.TryGetValue(m_currentScene, out previousSceneData))
		{
			foreach (string bundleName in previousSceneData.assetBundles)
			{
				AssetBundleManager.UnloadAssetBundle(bundleName);
			}
		}
		foreach (string bundleName in sceneData.assetBundles)
		{
			AssetBundleManager.LoadAssetBundle(bundleName);
		}

		UnityEngine.SceneManagement.SceneManager.LoadScene(sceneData.sceneName);
		// The scene is replaced at the end of the frame; its objects wake on the next one.
		yield return null;
		yield return null;

		m_currentScene = sceneType;
		TMonoSingleton<UIManager>.Instance.InitializeCurrentSceneData();

		if (transition != null)
		{
			transition.SetCanvasCamera();
		}

		for (int i = 0; i < sceneData.initializeMethods.Count; ++i)
		{
			bool isDone = false;
			int index = i;
			int receiverCount = sendInitializeMethod(sceneData.initializeMethods[i], sceneData, (bool done, float progress) =>
			{
				isDone |= done;
				if (transition != null)
				{
					transition.SetProgressValue((index + progress) / sceneData.initializeMethods.Count, sceneData.initializeMethods[index]);
				}
			});

			if (receiverCount == 0)
			{
				Debug.LogError(string.Format("SceneManager: nothing in {0} answers {1}", sceneData.sceneName, sceneData.initializeMethods[i]));
				continue;
			}

			while (isDone == false)
			{
				yield return null;
			}
		}

		if (sceneLoaded != null)
		{
			sceneLoaded();
		}

		if (transition != null)
		{
			transition.SetProgressValue(1.0f, string.Empty);

			bool isEnded = false;
			transition.EndAnimation(() => { isEnded = true; });
			while (isEnded == false)
			{
				yield return null;
			}
			Destroy(transition.gameObject);
		}

		m_isLoading = false;

		if (sceneChanged != null)
		{
			sceneChanged();
		}
	}

	/// <summary>
	/// The loading screen from its prefab "Prefabs/SceneTransition/{class name}", kept across the
	/// scene change, with a loading tip the user's level allows, chosen by the tips' weights.
	/// </summary>
	private SceneTransition createTransition(SceneTransitionAnimationType type)
	{
		Type transitionType = ms_transitionTypes[type];
		GameObject prefab = TMonoSingleton<ResourceManager>.Instance.Load<GameObject>(string.Format("Prefabs/SceneTransition/{0}", transitionType.Name));
		GameObject instance = InstantiationHelper.Instantiate(prefab);
		DontDestroyOnLoad(instance);

		List<KeyValuePair<LoadingTipData, int>> probList = new List<KeyValuePair<LoadingTipData, int>>();
		foreach (LoadingTipData data in TMonoSingleton<LogicDataManager>.Instance.LoadingTipDataStorage.LoadingTipDataDict.Values)
		{
			if (data.userlevel <= TMonoSingleton<UserManager>.Instance.Level)
			{
				probList.Add(new KeyValuePair<LoadingTipData, int>(data, data.prob));
			}
		}

		SceneTransition transition = instance.GetComponent(transitionType) as SceneTransition;
		transition.SetLoadingTipData(RandomUtility.GenerateProbResult(probList));
		return transition;
	}

	/// <summary>
	/// Calls the named method (public or not) on every behaviour that has it, as SendMessage does,
	/// and on each of the scene's screens whose class (its prefab's name) has it, made as UIManager
	/// makes them; returns how many did. A method taking Action taskDone tells only its end: the
	/// step is done once every such method has ended.
	/// </summary>
	private static int sendInitializeMethod(string methodName, SceneData sceneData, Action<bool, float> taskDone)
	{
		const BindingFlags kFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		List<MonoBehaviour> receivers = new List<MonoBehaviour>(FindObjectsOfType<MonoBehaviour>());
		foreach (KeyValuePair<UIType, string> ui in sceneData.uiList)
		{
			Type type = Type.GetType(ui.Value.Substring(ui.Value.LastIndexOf('/') + 1));
			if (type != null && type.GetMethod(methodName, kFlags) != null)
			{
				MonoBehaviour screen = TMonoSingleton<UIManager>.Instance.GetUI(ui.Key);
				if (receivers.Contains(screen) == false)
				{
					receivers.Add(screen);
				}
			}
		}

		int count = 0;
		int running = 1;
		bool endOnly = false;
		Action ended = () =>
		{
			if (--running == 0)
			{
				taskDone(true, 1f);
			}
		};
		foreach (MonoBehaviour behaviour in receivers)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, kFlags);
			if (method != null)
			{
				if (method.GetParameters()[0].ParameterType == typeof(Action))
				{
					++running;
					endOnly = true;
					method.Invoke(behaviour, new object[] { ended });
				}
				else
				{
					method.Invoke(behaviour, new object[] { taskDone });
				}
				++count;
			}
		}
		if (endOnly)
		{
			ended();
		}
		return count;
	}
}
