/*
 * Fills the main profile panel: monster-card portrait, level, nickname, exp bar, guild, VIP level,
 * max card cost, equipped character and equipped spinboard. UIUserInformation supplies plain
 * values through the public setters, while the character and spinboard setters look up names,
 * descriptions and sprites themselves from LogicDataManager and ResourceManager. Most labels come
 * in pairs, and each setter writes the same string to a label and its Shadow copy so the two stay
 * identical.
 */
using DCClient.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every field is assigned in the inspector and dereferenced without null checks.
/// </summary>
public class UIUserInformationDefaultView : MonoBehaviour
{
   [SerializeField]
   private Image m_imageMonsterCard = null;

   [SerializeField]
   private Text m_textUserLevel = null;
   [SerializeField]
   private Text m_textUserLevelShadow = null;

   [SerializeField]
   private Text m_textUserNickname = null;
   [SerializeField]
   private Text m_textUserNicknameShadow = null;
   [SerializeField]
   private Text m_textUserExp = null;
   [SerializeField]
   private Text m_textUserExpShadow = null;
   [SerializeField]
   private Slider m_sliderExp = null;

   [SerializeField]
   private Text m_textUserGuildName = null;
   [SerializeField]
   private Text m_textUserGuildNameShadow = null;
   // 길드원만 보이게
   [SerializeField]
   private Image m_imageUserGuildMark = null;
   [SerializeField]
   private Image m_imageUserGuildMarkBorder = null;

   //접속 유저의 VIP 정보
   [SerializeField]
   private Text m_textUserVipLevel = null;
   [SerializeField]
   private Text m_textUserVipLevelShadow = null;
   [SerializeField]
   private Text m_textUserMaxCardCost = null;
   [SerializeField]
   private Text m_textUserMaxCardCostShadow = null;

   // 접속 유저가 보유한 샵 캐릭터의 정보
   // [캐릭터명 V]
   [SerializeField]
   private Image m_imageCharacterFace = null;
   [SerializeField]
   private Image m_imageCharacterBackground = null;

   [SerializeField]
   private Text m_textCharacterName = null;
   [SerializeField]
   private Text m_textCharacterNameShadow = null;
   [SerializeField]
   private Text m_textCharacterDescription = null;
   /// <summary>
   /// Indexed by character DataId - 1 in SetCurrentCharacter, so entry 0 belongs to data id 1 and
   /// the list needs an entry for every data id in use.
   /// </summary>
   [SerializeField]
   private List<Sprite> m_spriteListCharacterBackground = null;

   // 접속 유저가 보유한 스핀보드의 정보
   [SerializeField]
   private Text m_textSpinboardName = null;
   [SerializeField]
   private Text m_textSpinboardNameShadow = null;
   [SerializeField]
   private Image m_imageSpinbaordImage = null;
   [SerializeField]
   private Text m_textSpinboardLevel = null;
   [SerializeField]
   private Text m_textSpinboardLevelShadow = null;
   [SerializeField]
   private Text m_textSpinboardDescription = null;

   /// <summary>
   /// 유저의 몬스터 카드 이미지 정보 세팅
   /// </summary>
   public void SetUserMonsterCard(Sprite sprite)
   {
      m_imageMonsterCard.EnableSprite(sprite);
   }

   /// <summary>
   /// 유저의 레벨 정보 세팅
   /// </summary>
   /// <param name="level"></param>
   public void SetUserLevel(int level)
   {
      string levelStr = string.Format("Lv.{0}", level);
      m_textUserLevel.text = levelStr;
      m_textUserLevelShadow.text = levelStr;
   }

   /// <summary>
   /// 유저의 닉네임 정보 세팅
   /// </summary>
   /// <param name="nickname"></param>
   public void SetUserNickname(string nickname)
   {
      m_textUserNickname.text = nickname;
      m_textUserNicknameShadow.text = nickname;
   }

   /// <summary>
   /// 유저의 경험치 정보 세팅
   /// </summary>
   public void SetUserExp(int currentExp, int requireExp)
   {
      // Float ratio of current to required exp, e.g. 450 / 1000 gives 0.45 on the slider and
      // "45%". The percentage is truncated, so 999 / 1000 shows "99%".
      float exp = ((float)currentExp) / ((float)requireExp);
      m_sliderExp.value = exp;

      string expStr = string.Format("{0}%", (int)(exp * 100.0f));
      m_textUserExp.text = expStr;
      m_textUserExpShadow.text = expStr;
   }

   /// <summary>
   /// 유저의 길드 정보 세팅. guildMark가 null이면 길드 없는 상태임.
   /// </summary>
   public void SetUserGuild(Sprite guildMark, string guildName)
   {
      m_imageUserGuildMark.EnableSprite(guildMark, true, 0.33f);
      // The border shows only when a guild mark is given; a null mark means the user has no guild.
      m_imageUserGuildMarkBorder.enabled = (null != guildMark);
      
      m_textUserGuildName.text = guildName;
      m_textUserGuildNameShadow.text = guildName;
   }

   public void SetUserVipLevel(int vipLevel)
   {
      m_textUserVipLevel.text = vipLevel.ToString();
      m_textUserVipLevelShadow.text = vipLevel.ToString();
   }

   public void SetUserMaxCardCost(int maxCardCost)
   {
      m_textUserMaxCardCost.text = maxCardCost.ToString();
      m_textUserMaxCardCostShadow.text = maxCardCost.ToString();
   }

   public void SetCurrentCharacter(ClientCharacter character)
   {
      // A null character returns early and leaves the previous character display untouched.
      if (null == character)
      {
         return;
      }

      m_imageCharacterBackground.EnableSprite(m_spriteListCharacterBackground[(int)character.DataId - 1]);
      // The {0:00} format pads DataId to two digits, so DataId 3 loads
      // "Sprites/Characters/char_03" and 12 loads "char_12".
      m_imageCharacterFace.EnableSprite(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/Characters/char_{0:00}", character.DataId)), true);

      string characterName = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(character.CharacterData.name);
      m_textCharacterName.text = characterName;
      m_textCharacterNameShadow.text = characterName;

      m_textCharacterDescription.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(character.CharacterData.desc);
   }

   public void SetCurrentSpinboard(SpinboardInfo spinboardInfo)
   {
      int level = (int)spinboardInfo.level;      
      // Both indexers throw KeyNotFoundException if the spinboard data id or its current level is
      // missing from the table.
      SpinboardLevelData spinboardData = TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[(int)spinboardInfo.dataId].spinboardLevelDataDict[level];

      setSpinboardName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(spinboardData.name));
      setSpinboardLevel(level);
      setSpinboardIcon(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/SpinboardIcons/{0}", spinboardData.icon)));
      setSpinboardDescription(getSpinboardDescription(spinboardData)); 
   }

   /// <summary>
   /// Builds one "- " line per non-zero skill id, each the localized skill description formatted
   /// with the skill value as {0}. Zero ids are skipped, and a line break is added after index i
   /// only when entry i + 1 is non-zero: [101, 0, 205] gives "- A", then a break, then "- C", while
   /// [0, 101] starts with an empty line.
   /// </summary>
   private string getSpinboardDescription(SpinboardLevelData data)
   {
      StringBuilder stringBuilder = new StringBuilder();
      for (int i = 0; i < data.skillList.Count; ++i)
      {
         if (data.skillList[i] != 0)
         {
            SkillLeaderData skillLeaderData = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[data.skillList[i]];
            stringBuilder.Append(string.Format("- {0}", string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillLeaderData.skillDesc), skillLeaderData.value)));
         }
         if (i < (data.skillList.Count - 1) && (data.skillList[i + 1] != 0))
         {
            stringBuilder.AppendLine();
         }
      }

      return stringBuilder.ToString();
   }

   private void setSpinboardName(string name)
   {
      m_textSpinboardName.text = name;
      m_textSpinboardNameShadow.text = name;
   }

   private void setSpinboardLevel(int level)
   {
      string levelText = string.Format("Lv.{0}", level);
      m_textSpinboardLevel.text = levelText;
      m_textSpinboardLevelShadow.text = levelText;
   }

   private void setSpinboardIcon(Sprite sprite)
   {
      m_imageSpinbaordImage.EnableSprite(sprite);
   }

   private void setSpinboardDescription(string description)
   {
      m_textSpinboardDescription.text = description;
   }
}
