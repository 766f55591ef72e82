/*
 * Shows one letter icon with the owned count, grayed out when the player holds fewer than needed.
 * A tap shows the letter's description key in a popup.
 */
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIEventLetterObject : MonoBehaviour
{
	public UIEventLetterObject()
	{
	}

	public void SetLetterId(int letterId, int requireCount, int currentCount, Dictionary<int, string> letterList)
	{
		// A letter missing from the map leaves m_description null, so a tap plays the sound but
		// opens no popup.
		letterList.TryGetValue(letterId, out this.m_description);
		// The item table indexer throws for a letter id that is not in the table.
		string resource = TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[letterId].resource;
		// A null material keeps the default look when enough letters are owned. Otherwise the gray
		// material marks the shortfall, for example when 2 are needed and 1 is owned.
		this.setImageLetter(CommonDCUILogic.GetItemResourcePath(resource), (requireCount <= currentCount) ? null : this.m_materialGray);
		this.setCurrentItemCount(currentCount);
	}

	private void setImageLetter(Sprite sprite, Material material)
	{
		this.m_imageLetter.EnableSprite(sprite, false, 1f, 1f);
		this.m_imageLetter.material = material;
	}

	private void setCurrentItemCount(int count)
	{
		// At zero the badge is hidden and the count text keeps its previous value.
		if (count > 0)
		{
			this.m_textCount.text = count.ToString();
			this.m_textCountShadow.text = count.ToString();
			this.m_imageBadge.gameObject.SetActive(true);
		}
		else
		{
			this.m_imageBadge.gameObject.SetActive(false);
		}
	}

	public void OnClickObject()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		if (!string.IsNullOrEmpty(this.m_description))
		{
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(this.m_description), false, null, null, false);
		}
	}

	[SerializeField]
	private Image m_imageLetter;

	[SerializeField]
	private Image m_imageBadge;

	[SerializeField]
	private Text m_textCount;

	[SerializeField]
	private Text m_textCountShadow;

	[SerializeField]
	private Material m_materialGray;

	private string m_description;
}
