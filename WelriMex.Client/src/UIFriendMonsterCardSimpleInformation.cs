using WelriMex.Logic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// フレンドモンスターカードの簡易情報表示.
/// </summary>
public class UIFriendMonsterCardSimpleInformation : MonoBehaviour
{
    /// <summary>
    /// モンスターカードのスロット.
    /// </summary>
    [SerializeField]
    UIMonsterCardSlot m_slot;

    /// <summary>
    /// 名前.
    /// </summary>
    [SerializeField]
    Text m_textName;
    [SerializeField]
    Text m_textNameShadow;

    /// <summary>
    /// 攻撃力.
    /// </summary>
    [SerializeField]
    Text m_textAttackPower;
    [SerializeField]
    Text m_textAttackPowerShadow;

    /// <summary>
    /// 防御力.
    /// </summary>
    [SerializeField]
    Text m_textDefencePower;
    [SerializeField]
    Text m_textDefencePowerShadow;

    /// <summary>
    /// 体力.
    /// </summary>
    [SerializeField]
    Text m_textHealth;
    [SerializeField]
    Text m_textHealthShadow;

    /// <summary>
    /// 表示用の色を変えるなどして、
    /// 登録したフレンドかどうか見るための背景画像.
    /// </summary>
    [SerializeField]
    Image m_imageBackground;

    /// <summary>
    /// フレンド用の背景.
    /// </summary>
    [SerializeField]
    Sprite m_spriteFriendBackground;

    /// <summary>
    /// 通常用の背景.
    /// </summary>
    [SerializeField]
    Sprite m_spriteNormalBackground;

    /// <summary>
    /// 有効を示す枠の画像.
    /// </summary>
    [SerializeField]
    Image m_imageEnableBorder;

    /// <summary>
    /// 今表示している情報.
    /// </summary>
    FriendMonsterCard m_currentFriendMonsterCard;

    /// <summary>
    /// フレンドのマーク
    /// </summary>
    [SerializeField]
    GameObject m_objectFriendMark;

    /// <summary>
    /// ギルドメンバーのマーク.
    /// </summary>
    [SerializeField]
    GameObject m_objectGuildMemberMark;

    /// <summary>
    /// フレンドのモンスターカードの情報を取得する.
    /// </summary>
    /// <returns></returns>
    public FriendMonsterCard GetCurrentFriendMonsterCard()
    {
        return m_currentFriendMonsterCard;
    }

    /// <summary>
    /// 現在のモンスターカード情報を取得する.
    /// </summary>
    /// <returns></returns>
    public ClientMonsterCard GetCurrentMonsterCard()
    {
        return m_slot.GetCurrentMonsterCard();
    }

    /// <summary>
    /// 有効の表示.
    /// </summary>
    /// <param name="display"></param>
    public void DisplayEnableBorder(bool display)
    {
        m_imageEnableBorder.enabled = display;
    }

    /// <summary>
    /// 仲間モンスターカードの表示を設定
    /// </summary>
    /// <param name="friend"></param>
    public void SetMonsterCard(FriendMonsterCard friend, bool isLeader = false)
    {
        m_currentFriendMonsterCard = friend;
        setName(friend.userName);
        setBackgroundImage(friend.dungeonHelperType);
        setMonsterCardInformation(friend.monsterCard, isLeader);
    }

    /// <summary>
    /// 名前セット.
    /// </summary>
    /// <param name="name"></param>
    void setName(string name)
    {
        m_textName.text = name;
        m_textNameShadow.text = name;
    }

    /// <summary>
    /// 仲間であることを表示
    /// ゲストの場合は通常の背景
    /// </summary>
    void setBackgroundImage(DungeonHelperType type)
    {
        // フレンド表示状態を反映.
        m_objectFriendMark.SetActive(type == DungeonHelperType.kFriend);
        // ギルドメンバー表示状態を反映.
        m_objectGuildMemberMark.SetActive(type == DungeonHelperType.kGuild);
    }

    /// <summary>
    /// モンスターカードの情報をセットする.
    /// </summary>
    /// <param name="monsterCard"></param>
    void setMonsterCardInformation(ClientMonsterCard monsterCard, bool isLeader)
    {
        // A null card still resets the slot, then the stats are shown as 0.
        m_slot.SetMonsterCard(monsterCard, isLeader);
        m_slot.SetSelectSlotEvent(0 , null);
        if (monsterCard != null)
        {
            // Stats are truncated to int for display; 12.9 shows as 12.
            setAttackPower((int)(monsterCard.Attack));
            setDefencePower((int)(monsterCard.Defence));
            setHealth((int)(monsterCard.Health));
        }
        else
        {
            setEmptyCurrentDeckSelectedMonsterCard();
        }
    }

    /// <summary>
    /// 攻撃力.
    /// </summary>
    /// <param name="attackPower"></param>
    void setAttackPower(int attackPower)
    {
        m_textAttackPower.text = attackPower.ToString();
        m_textAttackPowerShadow.text = attackPower.ToString();
    }

    /// <summary>
    /// 防御力.
    /// </summary>
    /// <param name="defencePower"></param>
    void setDefencePower(int defencePower)
    {
        m_textDefencePower.text = defencePower.ToString();
        m_textDefencePowerShadow.text = defencePower.ToString();
    }

    /// <summary>
    /// 体力.
    /// </summary>
    /// <param name="health"></param>
    void setHealth(int health)
    {
        m_textHealth.text = health.ToString();
        m_textHealthShadow.text = health.ToString();
    }

    /// <summary>
    /// 空の状態にする.
    /// </summary>
    void setEmptyCurrentDeckSelectedMonsterCard()
    {
        setAttackPower(0);
        setDefencePower(0);
        setHealth(0);
    }
}
