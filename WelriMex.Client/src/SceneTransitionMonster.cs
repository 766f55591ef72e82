/*
 * Scene transition that shows a random high-grade monster with its name, grade icon, a loading tip
 * and a progress bar. PlayAnimation filters the monster card table and spawns that card's prefab
 * from its asset bundle. It then hides the prefab's shadow and trail objects, plays its idle state
 * and raises its sorting order. In game and PvP scenes, SetCanvasCamera makes the layer camera
 * orthographic and EndAnimation sets it back to perspective before invoking the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;

public class SceneTransitionMonster : SceneTransition
{
	[SerializeField]
	private Text m_textLoadingTip = null;
	[SerializeField]
	private Text m_textLoadingProgress = null;
	[SerializeField]
	private Text m_textLoadingProgressShadow = null;
	[SerializeField]
	private Slider m_sliderProgress = null;
	[SerializeField]
	private Text m_textName = null;
	[SerializeField]
	private Image m_imageGrade = null;
	[SerializeField]
	private List<Sprite> m_spriteListGrade;
	[SerializeField]
	private Transform m_monsterObjectParent = null;

	private GameObject m_randomMonster;

	public override void SetProgressValue (float progress, string description)
	{
		m_sliderProgress.value = progress;

		string percentageString = string.Format ("{0:P0}", progress);
		m_textLoadingProgress.text = percentageString;
		m_textLoadingProgressShadow.text = percentageString;
	}

	public override void PlayAnimation ()
	{
		generateMonster ();
		// The tip comes from the base class's m_loadingTipData, looked up as a string key and
		// prefixed with "TIP: ".
		LoadingTipData loadingTipData = m_loadingTipData;
		setLoadingTip (string.Format ("TIP: {0}", LogicDataManager.Instance.StringBagStorage.GetString (loadingTipData.description)));
	}

	private void generateMonster()
	{
		System.Collections.Generic.Dictionary<int, MonsterCardData> monsterCardDataDict = LogicDataManager.Instance.MonsterCardDataStorage.MonsterCardDataDict;
		
		List<MonsterCardData> tempMonsterCardDataList = new System.Collections.Generic.List<WelriMex.Logic.MonsterCardData>(monsterCardDataDict.Values);
		tempMonsterCardDataList = tempMonsterCardDataList.FindAll(
			delegate(MonsterCardData monsterCard) 
			{
				// Only cards with base grade 4 or higher that are shown in the guide qualify. The
				// list must not be empty, because Next(0) returns 0 and indexing an empty list
				// throws.
				return monsterCard.base_grade >= 4 && monsterCard.show_in_guide == 1;
			}
		);
		System.Random random = new System.Random ();
		MonsterCardData data = tempMonsterCardDataList [random.Next (tempMonsterCardDataList.Count)];

		setMonsterData (data);

		// The card's assetname is the bundle name, and its texture field is the prefab's asset
		// name.
		GameObject monsterPrefab = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<GameObject> (data.assetname, data.texture);

		GameObject monsterObject = generateRandomMonster (monsterPrefab);
		disableMonsterShadowObject (monsterObject);
		disableMonsterTrailRenderer (monsterObject);
		Animator monsterAnimator = monsterObject.GetComponent<Animator>();
		if (monsterAnimator != null)
		{
			monsterAnimator.Play("kIdle", 0, 0);
		}
		// Order 51 is applied to every renderer in the hierarchy.
		setSortingOrderRecursively (monsterObject, 51);
	}

	private void setLoadingTip(string tip)
	{
		m_textLoadingTip.text = tip;
	}

	public override void SetCanvasCamera ()
	{
		if (m_canvas != null) 
		{
			if (SceneManager.Instance.CurrentScene == SceneType.kGame
				|| SceneManager.Instance.CurrentScene == SceneType.kPvP)
			{
				Camera camera = CommonDCUILogic.FindCameraForLayer(gameObject.layer);
				// Orthographic size 5 gives a view 10 world units tall.
				camera.orthographic = true;
				camera.orthographicSize = 5.0f;
				m_canvas.worldCamera = camera;
			} else {
				m_canvas.worldCamera = CommonDCUILogic.FindCameraForLayer(gameObject.layer);
			}
		}
	}

	private GameObject generateRandomMonster(GameObject prefab)
	{
		return InstantiationHelper.Instantiate (prefab, m_monsterObjectParent, true);
	}

	private void disableMonsterTrailRenderer(GameObject monsterObject)
	{
		// Passing true includes inactive children, and each trail's whole GameObject is
		// deactivated.
		TrailRenderer[] trailRendererComponents = monsterObject.GetComponentsInChildren<TrailRenderer> (true);
		if(trailRendererComponents != null)
		{
			for (int j = 0; j < trailRendererComponents.Length; ++j) {
				trailRendererComponents [j].gameObject.SetActive (false);
			}
		}
	}

	private void disableMonsterShadowObject(GameObject monsterObject)
	{
		Transform findShdowTransform = monsterObject.transform.FindChild ("cha_shadow");
		if (findShdowTransform != null) {
			findShdowTransform.gameObject.SetActive (false);
		} else {
			// Falls back to a shadow under a Global child. The prefab needs one of the two paths,
			// since the result here is used without a null check.
			findShdowTransform = monsterObject.transform.FindChild ("Global/cha_shadow");
			findShdowTransform.gameObject.SetActive (false);
		}
	}

	private void setMonsterData(MonsterCardData data)
	{
		// Sprites are indexed from zero, so grade 4 uses element 3 and the list needs at least
		// base_grade entries.
		m_imageGrade.EnableSprite (m_spriteListGrade [data.base_grade - 1], true, 1, 1);
		m_textName.text = LogicDataManager.Instance.StringBagStorage.GetString (data.name);
	}

	private void SortMonsterSprites(GameObject monsterObject)
	{
		SpriteSortingManager.Instance.SetMinimumSortingOrder (51);
		SpriteSortingManager.Instance.PushEnd (monsterObject, SpriteSortingManager.SortingType.kZ);
		SpriteSortingManager.Instance.Initialize ();
	}

	private void setSortingOrderRecursively(GameObject go, int order)
	{
		if (go == null) {
			return;
		}
		
		Renderer meshRenderer = go.GetComponent<Renderer>();
		if(meshRenderer!=null)
		{
			meshRenderer.sortingOrder = order;
		}
		
		// Visits every descendant depth first; a node without a Renderer is skipped, but its
		// children are still visited.
		foreach (Transform child in go.transform) {
			if(child==null){continue;}
			setSortingOrderRecursively(child.gameObject, order);
		}
	}

	public override void EndAnimation (System.Action AnimationDone)
	{
		if (SceneManager.Instance.CurrentScene == SceneType.kGame
			|| SceneManager.Instance.CurrentScene == SceneType.kPvP)
		{
			Camera camera = CommonDCUILogic.FindCameraForLayer(gameObject.layer);
			camera.orthographic = false;
		}
		AnimationDone.Invoke ();
	}
}
