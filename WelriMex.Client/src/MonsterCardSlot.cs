/*
 * Drives one monster card's on-screen slot during a dungeon battle. It tracks the skill cooldown
 * in turns, animates the remaining-turn counter and the running slot machine point total, and
 * reparents the slot between an enable and a disable parent. Initalize must run first: it caches
 * the Animator, works out from the dungeon type and the card's PvP flags whether the skill may be
 * used, and loads the cooldown. The click handlers check IsUsable and the owning player's state,
 * then either apply the active skill through a helper or queue this slot on the player's
 * ExpectCardList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class MonsterCardSlot : MonoBehaviour
{
	#region Inspector
	[SerializeField]
	private Animator m_animatorSlotMachinePoint;

	[SerializeField]
	private Text m_textSlotMachinePoint;

	[SerializeField]
	private Text m_textSlotMachinePointShadow;

	[SerializeField]
	private Image m_imageSlotMachinePoint;

	[SerializeField]
	private Image m_imageRemainingTurn;

	[SerializeField]
	private Text m_textReaminTurn;

	public Transform cardEffectParent;

	[SerializeField]
	private UIMonsterCardSlot m_slot;

	[SerializeField]
	private GameObject m_cardPassiveObejct;
	#endregion

	/// <summary>
	/// Resting Y of the remaining-turn text; remainTurnTextAnimation snaps back to it before and
	/// after each bounce.
	/// </summary>
	private float m_textRemainTurnInitPosY;

	private Animator m_animator;

	private ClientMonsterCard m_monsterCard;

	/// <summary>
	/// Set when this slot is queued on the player's ExpectCardList; while set, IsUsable is false,
	/// so the card cannot be queued or fired a second time.
	/// </summary>
	private bool m_isExpect;

	/// <summary>
	/// Turns left before the skill can be used. SetCoolTime and StartAnimationRemainTurnText clamp
	/// it at zero; AddCoolTime and TutorialCoolTimeSet can raise it.
	/// </summary>
	private int m_remainTurn;

	private Transform m_disableParent;

	private Transform m_enableParent;

	/// <summary>
	/// Stays true outside PvP. In PvP, Initalize overwrites it from the card's side-specific flag,
	/// and false hides the cooldown counter and blocks SetCoolTime.
	/// </summary>
	private bool isUseSkill = true;
	private bool isPvP = false;
	private bool isEnemy = false;

	/// <summary>
	/// Running total of points added by SetSlotMachinePoint since the last ClearSlotMachinePoint;
	/// the count-up animation starts from it.
	/// </summary>
	private float m_beforeSlotMachinePoint;

	/// <summary>
	/// Set only by SetMonsterDie; it blocks SetCoolTime and makes IsPvPUsable false.
	/// </summary>
	private bool isDied = false;

	public void Initalize(Transform disableParent, Transform enableParent, ClientMonsterCard monsterCard, bool enemy, bool isLeader = false)
	{
		isPvP = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP;
		isEnemy = enemy;

		if (isPvP == true)
		{
			// The attacking side reads pvp_use_attack and the enemy side reads pvp_use_defence;
			// only a value of 1 enables the skill.
			isUseSkill = (isEnemy == false && monsterCard.skillActive.pvp_use_attack == 1) ||
						 (isEnemy == true && monsterCard.skillActive.pvp_use_defence == 1);
		}
		if (isUseSkill == false)
		{
			m_imageRemainingTurn.gameObject.SetActive(false);
		}
		m_disableParent = disableParent;
		m_enableParent = enableParent;

		// The Animator must be cached before DisableCardSlot or any later Play call uses it.
		cachingComponents();

		//기본설정
		if (monsterCard != null)
		{
			m_monsterCard = monsterCard;
			initComponents(isLeader);
		}
		else
		{
			DisableCardSlot();
		}
	}

	private void cachingComponents()
	{
		m_animator = GetComponent<Animator>();
	}

	public ClientMonsterCard GetMonsterCard()
	{
		return m_monsterCard;
	}

	//기본설정
	public void initComponents(bool isLeader)
	{
		m_slot.SetMonsterCard(m_monsterCard, isLeader);
		m_slot.SetSelectSlotEvent(0, null);
		// A freshly set card starts with its full cooldown, so it is not usable until that many
		// turns pass.
		m_remainTurn = m_monsterCard.skillActive.valueData.cooldown;
	}

	public void SetPvPEnemyPortrait()
	{
		m_slot.SetPvPEnemyPortrait();
	}

	/// <summary>
	/// 모두 사용한 몬스터 카드에서호출
	/// </summary>
	public void DisableCardSlot()
	{
		// Stops the Animator, which freezes the slot in its current pose.
		m_animator.enabled = false;
	}

	public bool IsUsable
	{
		get
		{
			return (m_remainTurn <= 0 &&
					m_monsterCard != null &&
					m_monsterCard.CanNotUseCard == false &&
					m_monsterCard.CanNotUseSkill == false &&
					m_isExpect == false);
		}
	}

	/// <summary>
	/// The same gate as IsUsable, plus the PvP skill permission and the death flag.
	/// </summary>
	public bool IsPvPUsable
	{
		get
		{
			return (m_remainTurn <= 0 &&
					m_monsterCard != null &&
					m_monsterCard.CanNotUseCard == false &&
					m_monsterCard.CanNotUseSkill == false &&
					m_isExpect == false &&
					isUseSkill == true &&
					isDied == false);
		}
	}

	public bool IsExpect
	{
		set { m_isExpect = value; }
		get { return m_isExpect; }
	}

	/// <summary>
	/// True only when base layer 0 is in one of the two idle states, so the slot is not touchable
	/// mid-transition.
	/// </summary>
	public bool IsTouchable
	{
		get { return m_animator.GetCurrentAnimatorStateInfo(0).IsName("Enable Idle") || m_animator.GetCurrentAnimatorStateInfo(0).IsName("Disable Idle"); }
	}

	public void SetDisableIdle()
	{
		// Nothing happens unless the card is usable. From plain "Idle" the transition clip plays;
		// from any other state the animation jumps straight to the end pose.
		if (IsUsable == true)
		{
			m_slot.DisplayEnableBorder(false);
			if (m_animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
			{
				m_animator.Play("Disable Start");
			}
			else
			{
				m_animator.Play("Disable Idle");
			}
			transform.SetParent(m_enableParent);
		}
	}

	public void SetEnableIdle()
	{
		if (IsUsable)
		{
			// From "Idle" or "Enable End", the border shows at once, but "Enable Start" plays only
			// after a 0.5 second UpdateTimer delay.
			if (m_animator.GetCurrentAnimatorStateInfo(0).IsName("Idle") || m_animator.GetCurrentAnimatorStateInfo(0).IsName("Enable End"))
			{
				UpdateTimer timer = new UpdateTimer();
				m_slot.DisplayEnableBorder(true);
				timer.Start(0.5f, delegate
				{
					m_animator.Play("Enable Start");
				});
			}
			else
			{
				m_slot.DisplayEnableBorder(true);
				m_animator.Play("Enable Idle");
			}
			transform.SetParent(m_enableParent);
		}
	}

	/// <summary>
	/// Zeroes the card's attack modifiers and clears the point display. This is skipped for the
	/// card when no card is set, but the display is still cleared.
	/// </summary>
	public void Reset()
	{
		if (m_monsterCard != null)
		{
			m_monsterCard.AttackFactor = 0f;
			m_monsterCard.RealAttackFactor = 0f;
			m_monsterCard.AttackRate = 0f;
			m_monsterCard.ActiveAttackBuff = 0f;
		}
		ClearSlotMachinePoint();
	}

	public float GetBeforeSlotMachinePoint()
	{
		return m_beforeSlotMachinePoint;
	}

	/// <summary>
	/// The coroutines are started by name so StopCoroutine(string) can cancel a running one. The
	/// coroutine runs to its first yield before the total is increased, so it counts from the old
	/// total; for example, a total of 100 plus a point of 50 starts the text at 135 and eases it to
	/// 150.
	/// </summary>
	public void SetSlotMachinePoint(float point, string colorCode = "")
	{
		m_imageSlotMachinePoint.enabled = true;
		StopCoroutine("slotMachinePointTextAnimation");
		StartCoroutine("slotMachinePointTextAnimation", point);
		m_animatorSlotMachinePoint.Play("SlotmachinePointTextParent", 0, 0f);
		m_beforeSlotMachinePoint += point;
	}

	/// <summary>
	/// Nothing happens when the card's health is 0. At zero or fewer turns, the counter is hidden
	/// and the count clamped to 0; otherwise the bounce restarts.
	/// </summary>
	public void StartAnimationRemainTurnText()
	{
		if (m_monsterCard.Health == 0f)
		{
			return;
		}
		if (m_remainTurn <= 0)
		{
			m_textReaminTurn.text = string.Empty;
			m_imageRemainingTurn.enabled = false;
			m_remainTurn = 0;
			return;
		}

		m_imageRemainingTurn.enabled = true;
		StopCoroutine("remainTurnTextAnimation");
		StartCoroutine("remainTurnTextAnimation");
	}

	public void ClearSlotMachinePoint()
	{
		StopCoroutine("slotMachinePointTextAnimation");
		m_textSlotMachinePoint.text = string.Empty;
		m_textSlotMachinePointShadow.text = string.Empty;
		m_imageSlotMachinePoint.enabled = false;
		m_beforeSlotMachinePoint = 0f;
	}

	/// <summary>
	/// A 0.2 second bounce. Each frame, y moves by 80·dt/0.2, which is 400 units per second, upward
	/// while at least 0.1 s remains and downward after that, so the peak is about 40 units. The new
	/// number is written only once the bounce ends.
	/// </summary>
	private IEnumerator remainTurnTextAnimation()
	{
		float staticDelay = 0.2f;
		float delay = staticDelay;
		float halpDelay = staticDelay * 0.5f;

		// 픽셀 이슈로 반대접음
		Vector2 initPos = new Vector2(m_textReaminTurn.rectTransform.anchoredPosition.x, m_textRemainTurnInitPosY);
		m_textReaminTurn.rectTransform.anchoredPosition = initPos;
		Vector2 jumpPos = initPos;
		float jumpSpeed = 80f;

		while (delay > 0f)
		{
			float deltaTime = Time.deltaTime / staticDelay;
			delay -= Time.deltaTime;
			jumpPos.y += (delay >= halpDelay ? jumpSpeed * deltaTime : -jumpSpeed * deltaTime);
			m_textReaminTurn.rectTransform.anchoredPosition = jumpPos;
			yield return null;
		}
		m_textReaminTurn.rectTransform.anchoredPosition = initPos;
		if (m_remainTurn <= 0)
		{
			m_textReaminTurn.text = string.Empty;
		}
		else
		{
			m_textReaminTurn.text = string.Format("{0}", m_remainTurn);
		}
	}

	/// <summary>
	/// Each frame closes the fraction dt/0.5 of the gap between the shown value and the target. At
	/// 60 fps that is about 3.3% per frame, so the text still lags the target when the 0.5 s ends
	/// and the exact value is written at the end.
	/// </summary>
	private IEnumerator slotMachinePointTextAnimation(float point)
	{
		float staticDelay = 0.5f;
		float delay = staticDelay;
		float adjustPoint = m_beforeSlotMachinePoint + (point * 0.7f);
		float newSlotMachinePoint = m_beforeSlotMachinePoint + point;

		while (delay > 0f)
		{
			float deltaTime = Time.deltaTime / staticDelay;
			m_textSlotMachinePoint.text = string.Format("{0:0}", (int)adjustPoint);
			m_textSlotMachinePointShadow.text = string.Format("{0:0}", (int)adjustPoint);
			delay -= Time.deltaTime;
			adjustPoint += (newSlotMachinePoint - adjustPoint) * deltaTime;
			yield return null;
		}
		m_textSlotMachinePoint.text = string.Format("{0:0}", newSlotMachinePoint);
		m_textSlotMachinePointShadow.text = string.Format("{0:0}", newSlotMachinePoint);
	}

	public void TutorialCoolTimeSet(int setTurn)
	{
		m_remainTurn = setTurn;
		StartAnimationRemainTurnText();
	}

	/// <summary>
	/// A positive value counts turns down and a negative value adds turns. Example: at 0 turns with
	/// value -2, "Enable End" plays because the card leaves its usable state, and the count becomes
	/// 2. At 1 turn with value 3, the count becomes -2 and is clamped to 0.
	/// </summary>
	public void SetCoolTime(int value = 1)
	{
		if(isDied)
		{
			return;
		}
		if (isUseSkill == false)
		{
			return;
		}
		if (value < 0 && m_remainTurn == 0)
		{
			m_animator.Play("Enable End");
		}
		m_remainTurn -= value;
		if (m_remainTurn < 0)
		{
			m_remainTurn = 0;
		}
		StartAnimationRemainTurnText();
	}

	/// <summary>
	/// Restores the full cooldown from the card's skill data after the card is used.
	/// </summary>
	private void resetCoolTime()
	{
		m_remainTurn = m_monsterCard.skillActive.valueData.cooldown;
		StartAnimationRemainTurnText();
		StartCoroutine("remainTurnTextAnimation");
	}

	public void AddCoolTime(int count)
	{
		m_remainTurn += count;
		StartAnimationRemainTurnText();
		StartCoroutine("remainTurnTextAnimation");
	}

	/// <summary>
	/// Uses the card with no usability or player-state checks, for auto play. The PvP helper gets
	/// no completion callback here.
	/// </summary>
	public void AutoPlayUseCard()
	{
		resetCoolTime();

		m_slot.DisplayEnableBorder(false);
		m_animator.Play("Enable End");
		transform.SetParent(m_disableParent);

		// The PvP helper runs only in a PvP dungeon while the card still has health; every other
		// case goes to the general helper.
		if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP && m_monsterCard.Health > 0f)
		{
			PvPSkillActiveHelper.ApplyActiveSkill(m_monsterCard, isEnemy, null);
		}
		else
		{
			SkillActiveHelper.ApplyActiveSkill(m_monsterCard);
		}
	}

	/// <summary>
	/// The owning player is the enemy or the user, matching this slot's side. In kAttack the skill
	/// fires without changing the player's state. In kEnablePlay the player switches to
	/// kDisablePlay first, then the skill fires. In kDisablePlay, with auto play off, the card is
	/// only queued. endAction reaches only the PvP helper.
	/// </summary>
	public void OnClickCardPvP(Action endAction)
	{
		SlotMachinePlayer myPlayer = isEnemy ? (SlotMachinePlayer)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy() : (SlotMachinePlayer)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser();
		if ((IsUsable == true && IsExpect == false) && myPlayer.GetState() == PlayerState.kAttack)
		{
			resetCoolTime();

			m_slot.DisplayEnableBorder(false);
			m_animator.Play("Enable End");
			transform.SetParent(m_disableParent);

			if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP && m_monsterCard.Health > 0f)
			{
				PvPSkillActiveHelper.ApplyActiveSkill(m_monsterCard, isEnemy, endAction);
			}
			else
			{
				SkillActiveHelper.ApplyActiveSkill(m_monsterCard);
			}
		}
		else if ((IsUsable == true && IsExpect == false) && myPlayer.GetState() == PlayerState.kEnablePlay)
		{
			// Disabling play first sends later clicks in the same turn to the queue branch.
			myPlayer.ChangeState(PlayerState.kDisablePlay, false);
			resetCoolTime();

			m_slot.DisplayEnableBorder(false);
			m_animator.Play("Enable End");
			transform.SetParent(m_disableParent);

			if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP && m_monsterCard.Health > 0f)
			{
				PvPSkillActiveHelper.ApplyActiveSkill(m_monsterCard, isEnemy, endAction);
			}
			else
			{
				SkillActiveHelper.ApplyActiveSkill(m_monsterCard);
			}
		}
		else if ((IsUsable == true && IsExpect == false) && TMonoSingleton<DungeonManager>.Instance.AutoPlay == false && myPlayer.GetState() == PlayerState.kDisablePlay)
		{
			// Marking the slot expected makes IsUsable false, so this slot is added to
			// ExpectCardList once at most until IsExpect is cleared.
			m_isExpect = true;
			myPlayer.ExpectCardList.Add(this);
			m_animator.Play("Enable End");
		}
	}

	/// <summary>
	/// The same flow as OnClickCardPvP, but without the kAttack branch and without a completion
	/// callback.
	/// </summary>
	public void OnClickCard()
	{
		SlotMachinePlayer myPlayer = isEnemy ? (SlotMachinePlayer)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy() : (SlotMachinePlayer)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser();
		if ((IsUsable == true && IsExpect == false) && myPlayer.GetState() == PlayerState.kEnablePlay)
		{
			myPlayer.ChangeState(PlayerState.kDisablePlay, false);
			resetCoolTime();

			m_slot.DisplayEnableBorder(false);
			m_animator.Play("Enable End");
			transform.SetParent(m_disableParent);

			if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP && m_monsterCard.Health > 0f)
			{
				PvPSkillActiveHelper.ApplyActiveSkill(m_monsterCard, isEnemy);
			}
			else
			{
				SkillActiveHelper.ApplyActiveSkill(m_monsterCard);
			}
		}
		else if ((IsUsable == true && IsExpect == false) && TMonoSingleton<DungeonManager>.Instance.AutoPlay == false && myPlayer.GetState() == PlayerState.kDisablePlay)
		{
			m_isExpect = true;
			myPlayer.ExpectCardList.Add(this);
			m_animator.Play("Enable End");
		}
	}
	public GameObject GetCardPassiveObject() { return m_cardPassiveObejct; }
	/// <summary>
	/// "Enable End" plays only if the card was usable. Setting isDied last stops later cooldown
	/// changes.
	/// </summary>
	public void SetMonsterDie()
	{
		if(IsUsable)
		{
			m_animator.Play("Enable End");
		}
		m_slot.SetDieMonster(true);
		m_slot.EnableSlot(false);
		m_slot.DisplayEnableBorder(false);
		transform.SetParent(m_disableParent);
		m_imageRemainingTurn.gameObject.SetActive(false);
		isDied = true;
	}
	public void DisplayDieImage(bool display) { m_slot.DisplayDieImage(display); }
}
