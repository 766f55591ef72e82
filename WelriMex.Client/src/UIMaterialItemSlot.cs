/*
 * Shows one material requirement: an item icon plus a "have/need" count that is colored and
 * check-marked once the requirement is met. SetItemId stores the id and loads the icon.
 * SetItemCount updates the count text, its shadow copy and the check mark together.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIMaterialItemSlot : AbstractItemSlot {
	#region SerializeFields
	[SerializeField] private Image m_imageItemIcon;
	[SerializeField] private Image m_imageCheckMark;

	[SerializeField] private Text m_textItemCount;
	[SerializeField] private Text m_textItemCountShadow;

	#endregion

	private int m_currentItemId;
	[SerializeField] private float m_iconSize = 1f;

	public override int GetCurrentItemId() {
		return m_currentItemId;
	}

	public void SetItemId(int itemId) {
		m_currentItemId = itemId;

		// The id is stored before this lookup. The dictionary indexer throws if itemId is absent,
		// which leaves the old icon in place.
		ItemData itemData = LogicDataManager.Instance.ItemDataStorage.ItemDataDict[itemId];
		setItemIcon(CommonDCUILogic.GetItemResourcePath(itemData.resource));
	}

	private void setItemIcon(Sprite sprite) {
		m_imageItemIcon.EnableSprite(sprite, true, m_iconSize, 1f);
	}

	public void SetItemCount(int currentCount, int requireCount) {
		bool isSuccess = currentCount >= requireCount;
		// With 3 and 5, isSuccess is false and the text is "<color=#FF1C10FF>3</color>/5" with the
		// check mark hidden. With 5 and 5 the blue tag is used instead and the mark is shown.
		string formedText = string.Format("{0}{1}</color>/{2}", isSuccess ? "<color=#0FAEFCFF>" : "<color=#FF1C10FF>", currentCount, requireCount);

		m_textItemCount.text = formedText;
		m_textItemCountShadow.text = formedText;

		m_imageCheckMark.enabled = isSuccess;
	}
}
