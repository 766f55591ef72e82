/*
 * Detail popup for one black-market stock entry. SetStoreStockInfo keeps the entry for
 * CurrentStoreStockInfo and shows exactly one of the monster card, equipment or normal item
 * panels, chosen by the first reward's type. It fills that panel from LogicDataManager tables and
 * sets the purchase button's price, currency icon and label. Display only toggles the GameObject,
 * so the content stays as last set until the next SetStoreStockInfo. UIShopBlackMarket reads
 * CurrentStoreStockInfo when its purchase button is pressed.
 */
using DCClient;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShopBlackMarketDetailPopup : MonoBehaviour
{
    [SerializeField]
    Image m_imageItemIcon;

    [SerializeField]
    Text m_textItemCount;
    [SerializeField]
    Text m_textItemCountShadow;

    [SerializeField]
    Text m_textImageName;
    [SerializeField]
    Text m_textImageNameShadow;

    [SerializeField]
    Text m_textDescription;
    
    [SerializeField]
    PurchaseButton m_purchaseButton;

    [SerializeField]
    List<Sprite> m_currencyIconList;

    // reward type
    [SerializeField]
    GameObject m_objectNormalItem;
    [SerializeField]
    GameObject m_objectMonsterCard;
    [SerializeField]
    GameObject m_objectEquipment;
    
    StoreStockInfo m_currentStoreStockInfo;

    /// <summary>
    /// The black market purchase handler reads this to know what is being bought; it is null until
    /// SetStoreStockInfo runs.
    /// </summary>
    public StoreStockInfo CurrentStoreStockInfo
    {
        get { return m_currentStoreStockInfo; }
    }

    // monster card
    [SerializeField]
    UIMonsterCardSlot m_monsterCard;

    [SerializeField]
    Text m_textMonsterCardName;
    [SerializeField]
    Text m_textMonsterCardNameShadow;

    [SerializeField]
    Text m_textMonsterCardAttackPower;
    [SerializeField]
    Text m_textMonsterCardAttackPowerShadow;

    [SerializeField]
    Text m_textMonsterCardDefence;
    [SerializeField]
    Text m_textMonsterCardDefenceShadow;

    [SerializeField]
    Text m_textMonsterCardHealth;
    [SerializeField]
    Text m_textMonsterCardHealthShadow;

    [SerializeField]
    Image m_imageMonsterCardLeaderSkill;

    [SerializeField]
    Image m_imageMonsterCardPassiveSkill;

    [SerializeField]
    Image m_imageMonsterCardActiveSkill;
    
    // equipment
    [SerializeField]
    Text m_textEquipmentName;
    [SerializeField]
    Text m_textEquipmentNameShadow;

    [SerializeField]
    Image m_imageEquipment;
    [SerializeField]
    Image m_imageEquipmentGrade;
    [SerializeField]
    List<Sprite> m_spriteListGrade;

    [SerializeField]
    List<UIMonsterCardEquipmentStat> m_statList;

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }

    public void SetStoreStockInfo(StoreStockInfo storeStockInfo)
    {
        m_currentStoreStockInfo = storeStockInfo;

        RewardInfo rewardInfo = storeStockInfo.rewardBox.rewardList[0]; // Only the first reward is shown.

        // All three panels are hidden first, so a panel from the previous entry cannot stay
        // visible next to the new one.
        m_objectMonsterCard.SetActive(false);
        m_objectEquipment.SetActive(false);
        m_objectNormalItem.SetActive(false);

        if (rewardInfo.rewardType == (uint)WelriMex.Logic.RewardType.kMonsterCard)
        {
            m_objectMonsterCard.SetActive(true);
            setMonsterCard(rewardInfo);
        }
        else if (rewardInfo.rewardType == (uint)WelriMex.Logic.RewardType.kEquipment)
        {
            m_objectEquipment.SetActive(true);
            setEquipment(rewardInfo);
        }
        else
        {
            m_objectNormalItem.SetActive(true);
            setNormalItem(rewardInfo);
        }

        m_purchaseButton.SetPrice((int)storeStockInfo.costValue);
        // The icon list is indexed by costType minus one, so costType 2 picks element 1.
        m_purchaseButton.SetCurrencyIcon(m_currencyIconList[(int)storeStockInfo.costType - 1]);
        m_purchaseButton.SetDescription(LogicDataManager.Instance.StringBagStorage.GetString("button_purchase"));
    }

    void setNormalItem(RewardInfo rewardInfo)
    {
        // Gold and stamina use fixed icons drawn at scale 1.7 with an empty description. Items
        // look up ItemData by typeId for the icon, name and description at the default scale of 1.
        // Any other type sets none of the fields.
        if (rewardInfo.rewardType == (int)WelriMex.Logic.RewardType.kGold)
        {
            setItemIcon(CommonDCUILogic.GetItemResourcePath("gold"), 1.7f);
            setItemName(CommonDCUILogic.GetRewardName(rewardInfo)); 
            setItemCount(rewardInfo.amount);
            setItemDescription(string.Empty);
        }
        else if (rewardInfo.rewardType == (int)WelriMex.Logic.RewardType.kStamina)
        {
            setItemIcon(CommonDCUILogic.GetItemResourcePath("store_energy1"), 1.7f);
            setItemName(CommonDCUILogic.GetRewardName(rewardInfo));
            setItemCount(rewardInfo.amount);
            setItemDescription(string.Empty);
        }
        else if (rewardInfo.rewardType == (int)WelriMex.Logic.RewardType.kItem)
        {
            ItemData itemData = LogicDataManager.Instance.ItemDataStorage.ItemDataDict[(int)rewardInfo.typeId];

            setItemIcon(CommonDCUILogic.GetItemResourcePath(itemData.resource));
            setItemCount(rewardInfo.amount);
            setItemName(LogicDataManager.Instance.StringBagStorage.GetString(itemData.name));
            setItemDescription(LogicDataManager.Instance.StringBagStorage.GetString(itemData.desc));
        }
    }

    void setItemIcon(Sprite sprite, float size = 1)
    {
        m_imageItemIcon.EnableSprite(sprite, true, size);
    }

    void setItemCount(int count)
    {
        m_textItemCount.text = count.ToString();
        m_textItemCountShadow.text = count.ToString();
    }

    void setItemName(string name)
    {
        m_textImageName.text = name;
        m_textImageNameShadow.text = name;
    }

    void setItemDescription(string description)
    {
        m_textDescription.text = description;
    }

    void setMonsterCard(RewardInfo rewardInfo)
    {
        // Shows base-grade stats. gradeData at base_grade gives a table index for each stat, and
        // each stat is read from the status entry with key 1 at that index; atk_table 5 shows
        // value[5].
        int monsterCardTypeId = (int)rewardInfo.typeId;

        MonsterCardData monsterCardData = LogicDataManager.Instance.MonsterCardDataStorage.MonsterCardDataDict[monsterCardTypeId];
        MonsterCardGradeData gradedata = monsterCardData.gradeData[monsterCardData.base_grade];

        MonsterCardStatusData cardStatusData = LogicDataManager.Instance.MonsterCardStatusDataStorage.MonsterCardStatusDataDict[1];

        string name = LogicDataManager.Instance.StringBagStorage.GetString(monsterCardData.name);

        m_textMonsterCardName.text = name;
        m_textMonsterCardNameShadow.text = name;

        m_monsterCard.SetMonsterCardData(monsterCardData, false);
        m_monsterCard.SetSelectSlotEvent(0, null);

        // The cast truncates toward zero, so 12.9 is shown as 12.
        int atk = (int)(cardStatusData.value[gradedata.atk_table]);
        int def = (int)(cardStatusData.value[gradedata.def_table]);
        int health = (int)(cardStatusData.value[gradedata.life_table]);

        m_textMonsterCardAttackPower.text = atk.ToString();
        m_textMonsterCardAttackPowerShadow.text = atk.ToString();

        m_textMonsterCardDefence.text = def.ToString();
        m_textMonsterCardDefenceShadow.text = def.ToString();

        m_textMonsterCardHealth.text = health.ToString();
        m_textMonsterCardHealthShadow.text = health.ToString();

        // A skill id of 0 means no skill and passes a null sprite. Otherwise the icon name from
        // the matching skill table is loaded through AssetBundleDownLoader under the "skillicon"
        // key.
        m_imageMonsterCardLeaderSkill.EnableSprite(gradedata.leader_skill != 0 ? 
            TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", LogicDataManager.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[gradedata.leader_skill].icon) : null, false);

        m_imageMonsterCardPassiveSkill.EnableSprite(gradedata.passive_skill != 0 ?
            TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", LogicDataManager.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[gradedata.passive_skill].icon) : null, false);

        m_imageMonsterCardActiveSkill.EnableSprite(gradedata.active_skill != 0 ?
            TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[gradedata.active_skill].icon) : null, false);
    }

    void setEquipment(RewardInfo rewardInfo)
    {
        int equipmentTypeId = (int)rewardInfo.typeId;

        EquipmentData equipmentData = LogicDataManager.Instance.EquipmentDataStorage.EquipmentDataDict[equipmentTypeId];

        string name = LogicDataManager.Instance.StringBagStorage.GetString(equipmentData.name);
        m_textEquipmentName.text = name;
        m_textEquipmentNameShadow.text = name;

        m_imageEquipment.EnableSprite(CommonDCUILogic.GetItemResourcePath(equipmentData.resource));
        // Grades start at 1 here: grade 1 uses the first grade sprite and grade 3 the third.
        m_imageEquipmentGrade.EnableSprite(m_spriteListGrade[equipmentData.grade - 1]);

        // Stat row i shows ability i when it exists and is nonzero. Rows past the ability list, or
        // with id 0, are hidden, and abilities beyond the row count are not shown.
        for (int i = 0; i < m_statList.Count; i++)
        {
            if (i < equipmentData.abilityList.Count && equipmentData.abilityList[i] != 0)
            {
                EquipAbilityData equipAbilityData = LogicDataManager.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[equipmentData.abilityList[i]];

                DCClient.Data.EquipmentItem.AbilityType abilityTypeEnum = (DCClient.Data.EquipmentItem.AbilityType)equipAbilityData.ability_type;

                m_statList[i].SetStatTypeString(CommonDCUILogic.GetStatString(abilityTypeEnum));
                // The base value and the minimum and maximum level-up values go to the row
                // unchanged, together with value_type, which the row uses to format them.
                m_statList[i].SetStatValue(equipAbilityData.value_type, equipAbilityData.ability_base_value, equipAbilityData.level_up_value_min, equipAbilityData.level_up_value_max);

                m_statList[i].gameObject.SetActive(true);
            }
            else
            {
                m_statList[i].gameObject.SetActive(false);
            }
        }
    }
}
