/*
 * Shows the player's and enemy's active buff and debuff icons in a battle UI, using fixed pools of
 * icon GameObjects and UIInGameBuffIcon detail entries set up in the inspector. Each side keeps a
 * use list of entries, and each entry pairs the buff flag with a remaining-turn count and a
 * BuffIcon record. AddBuffIcon claims a free icon and a free detail entry, fills them and appends
 * the entry to the list. The turn-check methods count entries down and release them when they
 * expire. After every change the side's active icons are repacked into a horizontal row, and the
 * side's background and description panel are hidden once none remain. Init must run first,
 * because the use lists are only created there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using WelriMex.Logic;

public class BuffView : MonoBehaviour
{
    /// <summary>
    /// Player icons start at this local x and step right by m_buffIconMoveX, while enemy icons
    /// start at m_EnemyBuffIconBaseX and step left. So the third active player icon sits at -298.2
    /// + 2 * 43 = -212.2, and the third enemy icon sits at 296.2 - 86 = 210.2.
    /// </summary>
    const float m_playerBuffIconBaseX = -298.2f;
    const float m_EnemyBuffIconBaseX = 296.2f;
    const float m_buffIconMoveX = 43.0f;

    /// <summary>
    /// Pools of icon GameObjects: a slot counts as free while its GameObject is inactive, and the
    /// first free slot in list order is the one reused.
    /// </summary>
    [SerializeField] List<GameObject> m_playerBuffIconList;
    [SerializeField] List<GameObject> m_enemyBuffIconList;

    /// <summary>
    /// Pools of detail entries, claimed separately from the icon pools through
    /// UIInGameBuffIcon.IsUseable.
    /// </summary>
    [SerializeField] List<UIInGameBuffIcon> m_playerUIBuffIconList;
    [SerializeField] List<UIInGameBuffIcon> m_enemyUIBuffIconList;

    [SerializeField] GameObject m_playerBackground;
    [SerializeField] GameObject m_enemyBackground;

    /// <summary>
    /// Entries kept in the order they were added. Item1 is the buff flag that the front and back
    /// turn checks filter on, Item2.Item1 is the remaining turns that the turn checks count down,
    /// and Item2.Item2 holds the claimed objects. The lists stay null until Init runs.
    /// </summary>
    List<Tuple<bool, Tuple<int, BuffIcon>>> m_buffPlayerUseList;
    List<Tuple<bool, Tuple<int, BuffIcon>>> m_buffEnemyUseList;

    [SerializeField] GameObject m_objectPlayerBuffDescription;
    [SerializeField] GameObject m_objectEnemyBuffDescription;

    /// <summary>
    /// Shows or hides the player's description panel only when the player has at least one entry,
    /// so with an empty list the player panel keeps its current state. The enemy panel is hidden in
    /// every case, so at most one panel stays open.
    /// </summary>
    public void DisplayPlayerDescription(bool display)
    {
        if (0 < m_buffPlayerUseList.Count)
        {
            m_objectPlayerBuffDescription.SetActive(display);
        }

        m_objectEnemyBuffDescription.SetActive(false);
    }

    /// <summary>
    /// Mirror of DisplayPlayerDescription for the enemy side, which always hides the player panel.
    /// </summary>
    public void DisplayEnemyDescription(bool display)
    {
        if (0 < m_buffEnemyUseList.Count)
        {
            m_objectEnemyBuffDescription.SetActive(display);
        }

        m_objectPlayerBuffDescription.SetActive(false);
    }

    public void CloseAllDescriptionUIs()
    {
        m_objectPlayerBuffDescription.SetActive(false);
        m_objectEnemyBuffDescription.SetActive(false);
    }

    /// <summary>
    /// Creates the use lists and hides every pooled icon, which also marks every icon slot as free;
    /// both backgrounds start hidden.
    /// </summary>
    public void Init()
    {
        m_buffPlayerUseList = new List<Tuple<bool, Tuple<int, BuffIcon>>>();
        m_buffEnemyUseList = new List<Tuple<bool, Tuple<int, BuffIcon>>>();

        foreach (var obj in m_playerBuffIconList)
        {
            obj.SetActive(false);
        }

        foreach (var obj in m_enemyBuffIconList)
        {
            obj.SetActive(false);
        }

        m_playerBackground.SetActive(false);
        m_enemyBackground.SetActive(false);
    }
        
    /// <summary>
    /// Routes a new effect to one side by position type, and any other type is ignored. The
    /// background is turned on before an icon is claimed, and the repack that follows hides it
    /// again if that side ends up with no active icons. Only the player path passes the applied
    /// values and units on; the enemy detail text gets the defaults.
    /// </summary>
    public void AddBuffIcon(int turn, int value, int value2, string description, string iconName, BuffPositionType type, bool isBuff = false, float appliedValue = 0, string appliedValueUnit = "", float appliedValue2 = 0, string appliedValueUnit2 = "")
    {
        switch(type)
        {
            case BuffPositionType.kPlayerBuff:
                {
                    m_playerBackground.SetActive(true);
                    EnablePlayerBuff(turn, value, value2, description, iconName, isBuff, appliedValue, appliedValueUnit, appliedValue2, appliedValueUnit2);
                }
                break;

            case BuffPositionType.kEnemyBuff:
                {
                    m_enemyBackground.SetActive(true);
                    EnableEnemyBuff(turn, value, value2, description, iconName, isBuff);
                }
                break;

            default:
                {
                }
                break;

        }
    }

    /// <summary>
    /// Claims the first free icon slot and the first usable detail entry. If either pool is used
    /// up, nothing is shown or recorded, but the row is still repacked. The detail entry starts
    /// with the full turn count as both remaining and total, e.g. (3/3) for a three-turn effect.
    /// </summary>
    public void EnablePlayerBuff(int turn, float value, float value2, string description, string iconName, bool isBuff, float appliedValue, string appliedValueUnit, float appliedValue2, string appliedValueUnit2)
    {
        BuffIcon buffIcon;

        var inBattleBuffIcon = getPlayerUsableBuffIcon();
        var buffInformation = getPlayerUsableUIBuffIcon();

        if (null != inBattleBuffIcon && null != buffInformation)
        {
            // 버프 아이콘 
            var icon = PelbeLor.Library.TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", iconName);
            // The sprite is loaded by icon name from the "skillicon" asset bundle and put on the
            // slot's Image before the slot is activated, which takes it out of the free pool.
            inBattleBuffIcon.GetComponent<UnityEngine.UI.Image>().sprite = icon;
            inBattleBuffIcon.SetActive(true);

            // 버프 아이콘 - 상세 정보 
            buffInformation.EnableBuffIcon(turn, turn, value, value2, description, icon, isBuff, appliedValue, appliedValueUnit, appliedValue2, appliedValueUnit2);

            // 리스트 추가 
            buffIcon.turn = turn;
            buffIcon.value = value;
            buffIcon.value2 = value2;
            buffIcon.description = description;
            buffIcon.iconObject = inBattleBuffIcon;
            buffIcon.buffInformation = buffInformation;
            buffIcon.isBuff = isBuff;
            // BuffIcon is a struct, so the list stores a copy. Its turn field keeps the starting
            // count, while the countdown lives in the tuple's int.
            m_buffPlayerUseList.Add(new Tuple<bool, Tuple<int, BuffIcon>>(isBuff, new Tuple<int, BuffIcon>(turn, buffIcon)));
        }

        playerBuffIconSort();
    }

    /// <summary>
    /// Same steps as EnablePlayerBuff but on the enemy pools and list, with no applied values
    /// passed to the detail entry.
    /// </summary>
    public void EnableEnemyBuff(int turn, float value, float value2, string description, string iconName, bool isBuff)
    {
        BuffIcon buffIcon;

        var inBattleBuffIcon = getEnemyUsableBuffIcon();
        var buffInformation = getEnemyUsableUIBuffIcon();

        if (null != inBattleBuffIcon && null != buffInformation)
        {
            // 버프 아이콘 
            var icon = PelbeLor.Library.TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", iconName);
            inBattleBuffIcon.GetComponent<UnityEngine.UI.Image>().sprite = icon;
            inBattleBuffIcon.SetActive(true);

            // 버프 아이콘 - 상세 정보 
            buffInformation.EnableBuffIcon(turn, turn, value, value2, description, icon, isBuff);

            // 리스트 추가 
            buffIcon.turn = turn;
            buffIcon.value = value;
            buffIcon.value2 = value2;
            buffIcon.description = description;
            buffIcon.iconObject = inBattleBuffIcon;
            buffIcon.buffInformation = buffInformation;
            buffIcon.isBuff = isBuff;
            m_buffEnemyUseList.Add(new Tuple<bool, Tuple<int, BuffIcon>>(isBuff, new Tuple<int, BuffIcon>(turn, buffIcon)));
        }

        enemyBuffIconSort();
    }

    /// <summary>
    /// Lays out the active player icons left to right in list order, so the row closes up gaps left
    /// by removed entries. Inactive icons are skipped and take no slot, y is kept and z is set to
    /// 0. If no entry is active, the background and the player description panel are hidden.
    /// </summary>
    void playerBuffIconSort()
    {
        var index = 0;
        var noActive = true;

        foreach (var buff in m_buffPlayerUseList)
        {
            // 활성화 상태인 것만 위치 이동 
            if (true == buff.Item2.Item2.iconObject.activeSelf)
            {
                float x = m_playerBuffIconBaseX + (index * m_buffIconMoveX);
                buff.Item2.Item2.iconObject.transform.localPosition = new Vector3(x, buff.Item2.Item2.iconObject.transform.localPosition.y, 0);
                ++index;
                noActive = false;
            }
        }

        if (true == noActive)
        {

            m_playerBackground.SetActive(false);
            m_objectPlayerBuffDescription.SetActive(false);

        }
    }

    /// <summary>
    /// Same layout for enemy icons, except each slot moves left from the enemy base x.
    /// </summary>
    void enemyBuffIconSort()
    {
        var index = 0;
        var noActive = true;

        foreach (var buff in m_buffEnemyUseList)
        {
            // 활성화 상태인 것만 위치 이동 
            if (true == buff.Item2.Item2.iconObject.activeSelf)
            {
                float x = m_EnemyBuffIconBaseX - (index * m_buffIconMoveX);
                buff.Item2.Item2.iconObject.transform.localPosition = new Vector3(x, buff.Item2.Item2.iconObject.transform.localPosition.y, 0);
                ++index;
                noActive = false;
            }
        }

        if (true == noActive)
        {

            m_enemyBackground.SetActive(false);
            m_objectEnemyBuffDescription.SetActive(false);

        }
    }

    /// <summary>
    /// Returns the first inactive icon in the pool, or null when every icon is in use.
    /// </summary>
    GameObject getPlayerUsableBuffIcon()
    {
        foreach (GameObject buff in m_playerBuffIconList)
        {
            if(false == buff.activeSelf)
            {
                return buff;
            }
        }

        return null;
    }

    GameObject getEnemyUsableBuffIcon()
    {
        foreach (GameObject buff in m_enemyBuffIconList)
        {
            if (false == buff.activeSelf)
            {
                return buff;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first detail entry whose GameObject is inactive, or null when every entry is in
    /// use.
    /// </summary>
    UIInGameBuffIcon getPlayerUsableUIBuffIcon()
    {
        foreach (UIInGameBuffIcon buff in m_playerUIBuffIconList)
        {
            if(true == buff.IsUseable())
            {
                return buff;
            }
        }

        return null;
    }

    UIInGameBuffIcon getEnemyUsableUIBuffIcon()
    {
        foreach (UIInGameBuffIcon buff in m_enemyUIBuffIconList)
        {
            if (true == buff.IsUseable())
            {
                return buff;
            }
        }

        return null;
    }

    /// <summary>
    /// Ticks every player entry by one turn. An entry is hidden and collected for removal if its
    /// count drops to zero or below, or if its icon was already deactivated elsewhere; hiding its
    /// icon and detail entry frees both pool slots. Other entries get their detail text decreased
    /// and are written back as a new tuple, since tuples are immutable. For example, an entry added
    /// with 3 turns shows (2/3) after one call and is removed on the third.
    /// </summary>
    public void CheckPlayerTurn()
    {
        List<Tuple<bool, Tuple<int, BuffIcon>>> removeList = new List<Tuple<bool, Tuple<int, BuffIcon>>>();
        
        for (int i = 0; i < m_buffPlayerUseList.Count; ++i)
        {
            var buff = m_buffPlayerUseList[i];
            var turn = buff.Item2.Item1;

            --turn;

            if (0 >= turn || false == buff.Item2.Item2.iconObject.activeSelf)
            {
                // 버프 아이콘 비활성화 
                buff.Item2.Item2.iconObject.SetActive(false);

                // 버프 정보 창 비활성화 
                buff.Item2.Item2.buffInformation.gameObject.SetActive(false);

                // 삭제 리스트 등록 
                removeList.Add(buff);
            }
            else
            {
                // 버프 남은 턴 감소  
                buff.Item2.Item2.buffInformation.DecreaseTurn(1);

                // 리스트 반영 
                m_buffPlayerUseList[i] = new Tuple<bool, Tuple<int, BuffIcon>>(buff.Item1, new Tuple<int, BuffIcon>(turn, buff.Item2.Item2));
            }
        }

        // Removal waits until after the index loop so that deleting an entry does not shift the
        // indices still to be visited. List.Remove finds each entry by tuple equality.
        for (int i = 0; i < removeList.Count; ++i)
        {
            m_buffPlayerUseList.Remove(removeList[i]);
        }

        // Repacks the row so the remaining icons close up, and hides the background and panel if
        // none are left.
        playerBuffIconSort();
    }

    /// <summary>
    /// Same countdown as CheckPlayerTurn, but it touches only entries whose buff flag is true;
    /// entries with a false flag keep their count.
    /// </summary>
    public void CheckPlayerFrontTurn()
    {
        List<Tuple<bool, Tuple<int, BuffIcon>>> removeList = new List<Tuple<bool, Tuple<int, BuffIcon>>>();
        
        for (int i = 0; i < m_buffPlayerUseList.Count; ++i)
        {
            var buff = m_buffPlayerUseList[i];

            if(false == buff.Item1)
            {
                continue;
            }

            var turn = buff.Item2.Item1;

            --turn;

            if (0 >= turn || false == buff.Item2.Item2.iconObject.activeSelf)
            {
                // 버프 아이콘 비활성화 
                buff.Item2.Item2.iconObject.SetActive(false);

                // 버프 정보 창 비활성화 
                buff.Item2.Item2.buffInformation.gameObject.SetActive(false);

                // 삭제 리스트 등록 
                removeList.Add(buff);
            }
            else
            {
                // 버프 남은 턴 감소  
                buff.Item2.Item2.buffInformation.DecreaseTurn(1);

                // 리스트 반영 
                m_buffPlayerUseList[i] = new Tuple<bool, Tuple<int, BuffIcon>>(buff.Item1, new Tuple<int, BuffIcon>(turn, buff.Item2.Item2));
            }
        }

        for (int i = 0; i < removeList.Count; ++i)
        {
            m_buffPlayerUseList.Remove(removeList[i]);
        }

        playerBuffIconSort();
    }

    /// <summary>
    /// Counterpart of CheckPlayerFrontTurn that ticks only entries whose buff flag is false.
    /// Calling both ticks each entry exactly once, the same as one CheckPlayerTurn.
    /// </summary>
    public void CheckPlayerBackTurn()
    {
        List<Tuple<bool, Tuple<int, BuffIcon>>> removeList = new List<Tuple<bool, Tuple<int, BuffIcon>>>();

        for (int i = 0; i < m_buffPlayerUseList.Count; ++i)
        {
            var buff = m_buffPlayerUseList[i];

            if (true == buff.Item1)
            {
                continue;
            }

            var turn = buff.Item2.Item1;

            --turn;

            if (0 >= turn || false == buff.Item2.Item2.iconObject.activeSelf)
            {
                // 버프 아이콘 비활성화 
                buff.Item2.Item2.iconObject.SetActive(false);

                // 버프 정보 창 비활성화 
                buff.Item2.Item2.buffInformation.gameObject.SetActive(false);

                // 삭제 리스트 등록 
                removeList.Add(buff);
            }
            else
            {
                // 버프 남은 턴 감소  
                buff.Item2.Item2.buffInformation.DecreaseTurn(1);

                // 리스트 반영 
                m_buffPlayerUseList[i] = new Tuple<bool, Tuple<int, BuffIcon>>(buff.Item1, new Tuple<int, BuffIcon>(turn, buff.Item2.Item2));
            }
        }

        for (int i = 0; i < removeList.Count; ++i)
        {
            m_buffPlayerUseList.Remove(removeList[i]);
        }

        playerBuffIconSort();
    }

    /// <summary>
    /// Enemy version of CheckPlayerTurn, with the same countdown and removal rules applied to the
    /// enemy list and pools.
    /// </summary>
    public void CheckEnemyTurn()
    {
        List<Tuple<bool, Tuple<int, BuffIcon>>> removeList = new List<Tuple<bool, Tuple<int, BuffIcon>>>();
        
        for (int i = 0; i < m_buffEnemyUseList.Count; ++i)
        {
            var buff = m_buffEnemyUseList[i];
            var turn = buff.Item2.Item1;

            --turn;

            if (0 >= turn || false == buff.Item2.Item2.iconObject.activeSelf)
            {
                // 버프 아이콘 비활성화 
                buff.Item2.Item2.iconObject.SetActive(false);

                // 버프 정보 창 비활성화 
                buff.Item2.Item2.buffInformation.gameObject.SetActive(false);

                // 삭제 리스트 등록 
                removeList.Add(buff);
            }
            else
            {
                // 버프 남은 턴 감소  
                buff.Item2.Item2.buffInformation.DecreaseTurn(1);

                // 리스트 반영 
                m_buffEnemyUseList[i] = new Tuple<bool, Tuple<int, BuffIcon>>(buff.Item1, new Tuple<int, BuffIcon>(turn, buff.Item2.Item2));
            }
        }

        for (int i = 0; i < removeList.Count; ++i)
        {
            m_buffEnemyUseList.Remove(removeList[i]);
        }

        enemyBuffIconSort();
    }

    /// <summary>
    /// Enemy counterpart of CheckPlayerFrontTurn that ticks only entries whose flag is true.
    /// </summary>
    public void CheckEnemyFrontTurn()
    {
        List<Tuple<bool, Tuple<int, BuffIcon>>> removeList = new List<Tuple<bool, Tuple<int, BuffIcon>>>();

        for (int i = 0; i < m_buffEnemyUseList.Count; ++i)
        {
            var buff = m_buffEnemyUseList[i];
            
            if (false == buff.Item1)
            {
                continue;
            }

            var turn = buff.Item2.Item1;

            --turn;

            if (0 >= turn || false == buff.Item2.Item2.iconObject.activeSelf)
            {
                // 버프 아이콘 비활성화 
                buff.Item2.Item2.iconObject.SetActive(false);

                // 버프 정보 창 비활성화 
                buff.Item2.Item2.buffInformation.gameObject.SetActive(false);

                // 삭제 리스트 등록 
                removeList.Add(buff);
            }
            else
            {
                // 버프 남은 턴 감소  
                buff.Item2.Item2.buffInformation.DecreaseTurn(1);

                // 리스트 반영 
                m_buffEnemyUseList[i] = new Tuple<bool, Tuple<int, BuffIcon>>(buff.Item1, new Tuple<int, BuffIcon>(turn, buff.Item2.Item2));
            }
        }

        for (int i = 0; i < removeList.Count; ++i)
        {
            m_buffEnemyUseList.Remove(removeList[i]);
        }

        enemyBuffIconSort();
    }

    /// <summary>
    /// Enemy counterpart of CheckPlayerBackTurn that ticks only entries whose flag is false.
    /// </summary>
    public void CheckEnemyBackTurn()
    {
        List<Tuple<bool, Tuple<int, BuffIcon>>> removeList = new List<Tuple<bool, Tuple<int, BuffIcon>>>();

        for (int i = 0; i < m_buffEnemyUseList.Count; ++i)
        {
            var buff = m_buffEnemyUseList[i];

            if (true == buff.Item1)
            {
                continue;
            }

            var turn = buff.Item2.Item1;

            --turn;

            if (0 >= turn || false == buff.Item2.Item2.iconObject.activeSelf)
            {
                // 버프 아이콘 비활성화 
                buff.Item2.Item2.iconObject.SetActive(false);

                // 버프 정보 창 비활성화 
                buff.Item2.Item2.buffInformation.gameObject.SetActive(false);

                // 삭제 리스트 등록 
                removeList.Add(buff);
            }
            else
            {
                // 버프 남은 턴 감소  
                buff.Item2.Item2.buffInformation.DecreaseTurn(1);

                // 리스트 반영 
                m_buffEnemyUseList[i] = new Tuple<bool, Tuple<int, BuffIcon>>(buff.Item1, new Tuple<int, BuffIcon>(turn, buff.Item2.Item2));
            }
        }

        for (int i = 0; i < removeList.Count; ++i)
        {
            m_buffEnemyUseList.Remove(removeList[i]);
        }

        enemyBuffIconSort();
    }

    /// <summary>
    /// Hides every player icon and detail entry, which returns them to their pools, then hides the
    /// background and starts a new empty list.
    /// </summary>
    public void ClearPlayerBuff()
    {
        foreach(var buff in m_buffPlayerUseList)
        {
            buff.Item2.Item2.iconObject.SetActive(false);
            buff.Item2.Item2.buffInformation.gameObject.SetActive(false);
        }

        m_playerBackground.SetActive(false);

        m_buffPlayerUseList = new List<Tuple<bool, Tuple<int, BuffIcon>>>();
    }

    /// <summary>
    /// Enemy version of ClearPlayerBuff, freeing the enemy slots and resetting the enemy list.
    /// </summary>
    public void ClearEnemyBuff()
    {
        foreach (var buff in m_buffEnemyUseList)
        {
            buff.Item2.Item2.iconObject.SetActive(false);
            buff.Item2.Item2.buffInformation.gameObject.SetActive(false);
        }

        m_enemyBackground.SetActive(false);

        m_buffEnemyUseList = new List<Tuple<bool, Tuple<int, BuffIcon>>>();
    }

    /// <summary>
    /// Per-effect record holding the values the effect was created with plus its claimed icon slot
    /// and detail entry, which the turn checks and clears hide to free them.
    /// </summary>
    struct BuffIcon
    {
        public int turn;
        public string description;
        public float value;
        public float value2;
        public bool isBuff;
        public GameObject iconObject;
        public UIInGameBuffIcon buffInformation;
    }

}
