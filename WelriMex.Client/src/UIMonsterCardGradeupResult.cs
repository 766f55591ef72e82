/*
 * Presents the result of a grade-up or a synthesis. It fills an information view and a card
 * display, can spawn the monster's model under a parent transform, and plays the star-grade
 * animation once its animator becomes active. The information view's isStartEnd flag is shared
 * state: Display(true) and the okay button clear it, StarGradeAnimationEnd sets it directly for
 * synthesis, and GetAnimationEnd reports it. EndAnimationComplete hides this object, closes the
 * parent window that matches the mode and resets the deck inventory list.
 */
using UnityEngine;
using PelbeLor.Library;

public class UIMonsterCardGradeupResult : MonoBehaviour
{
	[SerializeField] private Animator m_starGradeAnimator;
	[SerializeField] private UIMonsterCardGradeupResultInformationView m_informationView;
	[SerializeField] private Transform m_monsterParent;

	private ClientMonsterCard m_resultMonsterCard;
	private GameObject m_objectMonster;
	private Animator m_advanceAnimator;
	/// <summary>
	/// Set by SetResultView. It decides which information setup, end step and parent window are
	/// used.
	/// </summary>
	private bool m_isSynthesis;
	[SerializeField] private UIShopMonsterCardGachaCard m_card;
	public void Display(bool display)
	{
		gameObject.SetActive(display);

		if (display)
		{
			m_informationView.isStartEnd = false;
		}
		else
		{
			// Hiding resets the star animator to its empty state so the next display starts clean.
			m_starGradeAnimator.Play("Empty State");
		}
	}

	public void SetResultView(ClientMonsterCard monsterCard, bool isSynthesis = false)
	{
		m_resultMonsterCard = monsterCard;
		m_isSynthesis = isSynthesis;
		if (isSynthesis)
		{
			m_informationView.SetInformationViewForSynthesis(m_resultMonsterCard);
		}
		else
		{
			m_informationView.SetInformationView(m_resultMonsterCard);
		}
		// The card display receives only the data id and the grade, converted to uint.
		WelriMex.Logic.MonsterCardInfo info = new WelriMex.Logic.MonsterCardInfo();
		info.dataId = monsterCard.DataId;
		info.grade = (uint)monsterCard.Grade;
		m_card.SetMonsterCard(info, null);
	}
	void onSelectCard(UIShopMonsterCardGachaCard card)
	{
	}
	public void OnClickResultViewMonster()
	{
	}

	/// <summary>
	/// Removes the spawned model, unloads assets that are no longer referenced, and restarts the
	/// end animation from time 0 on this object's Animator.
	/// </summary>
	public void OnClickResultViewOkayButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		Object.DestroyImmediate(m_objectMonster);
		Resources.UnloadUnusedAssets();
		m_advanceAnimator = gameObject.GetComponent<Animator>();
		m_advanceAnimator.Play("UI_CardAdvance_End", 0, 0f);

		m_informationView.isStartEnd = false;
	}

	public void ResultMonster()
	{
		generateMonster(m_resultMonsterCard.Data.assetname, m_resultMonsterCard.Data.texture);
	}

	/// <summary>
	/// Loads the prefab through the asset bundle loader, instantiates it under m_monsterParent and
	/// starts its idle clip if it has an Animator. It then hides the "cha_shadow" child if present
	/// and registers the model's sprites with the sorting manager.
	/// </summary>
	private void generateMonster(string assetName, string prefabName)
	{
		GameObject monsterPrefab = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<GameObject>(assetName, prefabName);
		m_objectMonster = InstantiationHelper.Instantiate(monsterPrefab, m_monsterParent, true);

		Animator animator = m_objectMonster.GetComponent<Animator>();

		if (null != animator)
		{
			animator.Play("kIdle", 0, 0f);
		}
		
		disableMonsterShadowObject(m_objectMonster);
		SortMonsterSprites(m_objectMonster);
	}

	private void disableMonsterShadowObject(GameObject monsterObject)
	{
		Transform shadowTrans = monsterObject.transform.FindChild("cha_shadow");
		if (null != shadowTrans)
		{
			shadowTrans.gameObject.SetActive(false);
		}
	}

	private void SortMonsterSprites(GameObject monsterObject)
	{
		// The minimum sorting order is set before the object is pushed and the manager is
		// initialized.
		TMonoSingleton<SpriteSortingManager>.Instance.SetMinimumSortingOrder(71);
		TMonoSingleton<SpriteSortingManager>.Instance.PushEnd(monsterObject, SpriteSortingManager.SortingType.kZ);
		TMonoSingleton<SpriteSortingManager>.Instance.Initialize();
	}

	public void StarGradeAnimationStart()
	{
		// Stopping first ensures at most one waiting coroutine runs.
		StopCoroutine("waitForEnableGradeAnimator");
		StartCoroutine("waitForEnableGradeAnimator");
	}

	// 미리 존재하고 있는 Inactive에 직접 애니메이션을 걸면 호출하지 않으니 코루틴 사용
	private System.Collections.IEnumerator waitForEnableGradeAnimator()
	{
		// Checks once per frame until the star animator's object is active, then plays the clip
		// for the grade; for example, grade 4 plays UI_StarGrade_4. It stops waiting if this
		// object is no longer active.
		while (true)
		{
			if (m_starGradeAnimator.gameObject.activeSelf)
			{
				m_starGradeAnimator.Play(string.Format("UI_StarGrade_{0}", m_resultMonsterCard.Grade), 0, 0f);
				break;
			}
			else
			{
				yield return null;
			}

			if (!this.gameObject.activeSelf)
				yield break;
		}
	}

	public void StarGradeAnimationEnd()
	{
		// For synthesis the flag is set at once; otherwise the information view's effect runs
		// instead.
		if (m_isSynthesis)
			m_informationView.isStartEnd = true;
		else
			m_informationView.StartEffect();
	}

	public bool GetAnimationEnd()
	{
		return m_informationView.isStartEnd;
	}

	public void EndAnimationComplete()
	{
		gameObject.SetActive(false);

		if (m_isSynthesis)
		{
			TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardSynthesis).Close();
		}
		else
		{
			TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardGradeUp).Close();
		}

		(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardDeck) as UIMonsterCardDeck).ResetInventoryList();
	}
}
