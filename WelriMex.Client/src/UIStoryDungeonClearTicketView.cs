/*
 * Lets the player choose how many clear tickets to use, between 1 and the smaller of 10 and the
 * tickets owned. Pressing up or down starts a coroutine that steps once, then after 0.5 s steps
 * every 0.1 s until a bound; the click handlers stop it. The max button jumps straight to the cap.
 * Each change redraws the chosen count and the remaining count, so SetClearTicket must run before
 * ResetView for the remaining figure to be right.
 */
using PelbeLor.Library;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIStoryDungeonClearTicketView : MonoBehaviour
{
	/// <summary>
	/// Upper bound on one request; the methods below compare against the literal 10 as well.
	/// </summary>
	private const int numberOfSelectionMaximumCount = 10;

	[SerializeField]
	private Text m_textCount;

	[SerializeField]
	private Text m_textCountShadow;

	[SerializeField]
	private Image m_imageDownButton;

	[SerializeField]
	private Sprite m_spriteEnableDownButton;

	[SerializeField]
	private Sprite m_spriteDisableDownButton;

	[SerializeField]
	private Image m_imageUpButton;

	[SerializeField]
	private Sprite m_spriteEnableUpButton;

	[SerializeField]
	private Sprite m_spriteDisableUpButton;

	[SerializeField]
	private Text m_textRemainingCount;

	[SerializeField]
	private Text m_textRemainingCountShadow;

	private int m_count;

	/// <summary>
	/// Tickets owned, given by SetClearTicket; it caps the selection and is the base of the
	/// remaining count.
	/// </summary>
	private int m_clearTicket;

	public void Display(bool display)
	{
		base.gameObject.SetActive(display);
	}

	public void ResetView()
	{
		this.m_count = 1;
		this.updateCount();
	}

	public void SetClearTicket(int clearTicket)
	{
		this.m_clearTicket = clearTicket;
	}

	public int GetCurrentSelectionCount()
	{
		return this.m_count;
	}

	public void OnPointDownDownButton()
	{
		// At 1 the press does nothing, so the count never goes below 1 through the down button.
		if (this.m_count <= 1)
		{
			return;
		}
		// Stopping by name before starting keeps only one counting coroutine running when presses
		// overlap.
		base.StopCoroutine("autoCounting");
		base.StartCoroutine("autoCounting", false);
	}

	public void OnPointDownUpButton()
	{
		if (this.m_count >= 10 || this.m_count >= this.m_clearTicket)
		{
			return;
		}
		base.StopCoroutine("autoCounting");
		base.StartCoroutine("autoCounting", true);
	}

	private IEnumerator autoCounting(bool isUp)
	{
		// The first step happens right away, so a short tap still changes the count by one.
		this.m_count += ((!isUp) ? -1 : 1);
		this.updateCount();
		yield return new WaitForSeconds(0.5f);
		// Stepping stops once the count reaches 1, 10 or the owned count. Holding up from 1 with 4
		// owned steps to 2 at once, then to 3 and 4, then stops.
		while (this.m_count > 1 && this.m_count < 10 && this.m_count < this.m_clearTicket)
		{
			this.m_count += ((!isUp) ? -1 : 1);
			this.updateCount();
			yield return new WaitForSeconds(0.1f);
		}
		yield break;
	}

	public void OnClickDownButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		// Called on release; the step already happened on press, so this only ends auto counting.
		base.StopCoroutine("autoCounting");
	}

	public void OnClickUpButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		base.StopCoroutine("autoCounting");
	}

	public void OnClickMaxButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		// With 25 owned the count becomes 10; with 3 owned it becomes 3.
		if (this.m_clearTicket >= 10)
		{
			this.m_count = 10;
		}
		else
		{
			this.m_count = this.m_clearTicket;
		}
		this.updateCount();
	}

	private void updateCount()
	{
		this.setUseCount(this.m_count);
		// Remaining is owned minus chosen, so 7 owned and 3 chosen shows 4.
		this.setRemainigCount(this.m_clearTicket - this.m_count);
	}

	private void setUseCount(int count)
	{
		this.m_textCount.text = count.ToString();
		this.m_textCountShadow.text = count.ToString();
	}

	private void setRemainigCount(int reaminingCount)
	{
		this.m_textRemainingCount.text = reaminingCount.ToString();
		this.m_textRemainingCountShadow.text = reaminingCount.ToString();
	}

	private void setArrowButtons()
	{
		this.m_imageDownButton.EnableSprite((this.m_count <= 1) ? this.m_spriteDisableDownButton : this.m_spriteEnableDownButton, false, 1f, 1f);
		this.m_imageUpButton.EnableSprite((this.m_count >= 10 || this.m_count >= this.m_clearTicket) ? this.m_spriteDisableUpButton : this.m_spriteEnableUpButton, false, 1f, 1f);
	}
}
