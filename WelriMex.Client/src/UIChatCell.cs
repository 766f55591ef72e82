/*
 * Draws one chat row from a ChatEntity in one of four layouts: the user's own message, another
 * user's message, a monster-card gain or an equipment gain. SetCellType rewrites the background,
 * portrait, mask, icon, name, message text, colour and both layout paddings each time it is
 * called, which is what lets UIChat reuse one cell for any row. It keeps the entity in chatEntity,
 * which UIChat reads for its repeat check. Card and equipment rows look up names, icons and grades
 * in LogicDataManager data by the entity's dataId.
 */
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIChatCell : MonoBehaviour
{
    /// <summary>
    /// SetCellType's background index arithmetic relies on Player being 1 and Friend being 2.
    /// </summary>
    public enum ChatCellType
    {
        Invalid,
        Player,
        Friend,
        MonsterCardGet,
        EquipmentGet,
        Count,
    }
    
    [SerializeField]
    private VerticalLayoutGroup mainGroup = null;

    [SerializeField]
    private VerticalLayoutGroup secondGroup = null;

    [SerializeField]
    private Image m_imageBackground = null;
    [SerializeField]
    private List<Sprite> m_spriteBackgroundList = null;

    [SerializeField]
    private GameObject m_objectPortrait = null;

    [SerializeField]
    private Image m_imagePortrait = null; 
    [SerializeField]
    private List<Sprite> m_spritePortraitList = null; 
    
    [SerializeField]
    private Image m_imageIcon = null; 
    [SerializeField]
    private List<Sprite> m_spriteMaskList = null;
    [SerializeField]
    private Image m_imageMask = null;

    [SerializeField]
    private Text m_textPlayerName = null;
    [SerializeField]
    private Text m_textMessage = null;

    [SerializeField]
    private CopyTextComponent m_copyTextComponent = null;

    /// <summary>
    /// Last entity drawn; UIChat compares its message and timeStamp when checking for repeated
    /// messages.
    /// </summary>
    public WelriMex.Logic.ChatEntity chatEntity;

    public void SetCellType(ChatCellType type, WelriMex.Logic.ChatEntity entity)
    {
        chatEntity = entity;
        // Text copying is enabled only for messages written by users, not for gain announcements.
        m_copyTextComponent.enabled = type == ChatCellType.Player || type == ChatCellType.Friend;
        // Player maps to background 0 and Friend to background 1, through type minus Player; both
        // gain types share background 2.
        if (type < ChatCellType.MonsterCardGet)
        {
            m_imageBackground.EnableSprite(m_spriteBackgroundList[(int)type - (int)ChatCellType.Player]);    
        }
        else
        {
            m_imageBackground.EnableSprite(m_spriteBackgroundList[2]);
        }
        
        // Friend rows use portrait and mask 0 and gain rows use 1; Player rows hide the portrait,
        // so these are not set for them.
        if (type != ChatCellType.Player)
        {
            m_imagePortrait.EnableSprite(m_spritePortraitList[(type == ChatCellType.Friend ? 0 : 1)]);
            m_imageMask.EnableSprite(m_spriteMaskList[(type == ChatCellType.Friend ? 0 : 1)]);
        }
        
        if (type == ChatCellType.Player)
        {
            m_objectPortrait.SetActive(false);

            m_textPlayerName.gameObject.SetActive(false);

            m_textMessage.alignment = TextAnchor.MiddleLeft;
            // With rich text off, markup typed by a user is shown as literal text rather than
            // interpreted.
            m_textMessage.supportRichText = false;
            m_textMessage.text = entity.message;
            m_textMessage.color = new Color(117.0f/255.0f, 96.0f/255.0f, 58.0f/255.0f);
            
            // Player rows pad 92 on the left of the main group, which moves them to the right; the
            // other layouts pad 88 on the right instead.
            setPadding(mainGroup.padding, 92, 0, 0, 0);
            setPadding(secondGroup.padding, 11, 29, 6, 11);
        }
        else if (type == ChatCellType.Friend)
        {
            m_objectPortrait.SetActive(true);
            // The sender's icon is set only when the dataId is found in the monster card data.
            if (TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict.ContainsKey(entity.dataId))
            {
                WelriMex.Logic.MonsterCardData data = TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict[entity.dataId];
                m_imageIcon.EnableSprite(CommonDCUILogic.GetMonsterCardPortrait(data.portrait, data.portraitassetname));
            }

            m_textPlayerName.gameObject.SetActive(true);
            m_textPlayerName.text = entity.nickName;

            m_textMessage.alignment = TextAnchor.UpperLeft;
            m_textMessage.supportRichText = false;
            m_textMessage.color = new Color(228.0f/255.0f, 220.0f/255.0f, 210.0f/255.0f);
            m_textMessage.text = entity.message;
            
            setPadding(mainGroup.padding, 10, 88, 0, 0);
            setPadding(secondGroup.padding, 106, 10, 36, 6);
        }
        else if(type == ChatCellType.MonsterCardGet)
        {
            m_objectPortrait.SetActive(true);

            m_textPlayerName.gameObject.SetActive(false);

            m_textMessage.alignment = TextAnchor.UpperLeft;
            if (TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict.ContainsKey(entity.dataId))
            {
                WelriMex.Logic.MonsterCardData data = TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict[entity.dataId];
                m_imageIcon.EnableSprite(CommonDCUILogic.GetMonsterCardPortrait(data.portrait, data.portraitassetname));
                string name = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.name);
                int grade;
                // The grade comes from the message text when that text parses as a number,
                // otherwise from the card's base grade; for example "5" gives 5, and an empty
                // message gives base_grade.
                if (int.TryParse(entity.message, out grade) == false)
                    grade = data.base_grade;
                // Rich text is turned on for the localized template, which receives the sender's
                // nickname, the card name and the grade as arguments 0, 1 and 2.
                m_textMessage.supportRichText = true;
                m_textMessage.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_gachamonstercardget"), entity.nickName, name, grade);
            }
            else
            {
                // An unknown card id leaves the message empty with rich text off.
                m_textMessage.supportRichText = false;
                m_textMessage.text = string.Empty;
            }
            
            setPadding(mainGroup.padding, 10, 88, 0, 0);
            setPadding(secondGroup.padding, 104, 8, 23, 26);
        }
        else if(type == ChatCellType.EquipmentGet)
        {
            m_objectPortrait.SetActive(true);

            m_textPlayerName.gameObject.SetActive(false);

            m_textMessage.alignment = TextAnchor.UpperLeft;
            if (TMonoSingleton<LogicDataManager>.Instance.EquipmentDataStorage.EquipmentDataDict.ContainsKey(entity.dataId))
            {
                m_imageIcon.EnableSprite(CommonDCUILogic.GetItemResourcePath(TMonoSingleton<LogicDataManager>.Instance.EquipmentDataStorage.EquipmentDataDict[entity.dataId].resource));
                string name = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.EquipmentDataStorage.EquipmentDataDict[entity.dataId].name);
                // Equipment grade is read from the equipment data only; the message text is not
                // used here.
                int grade = TMonoSingleton<LogicDataManager>.Instance.EquipmentDataStorage.EquipmentDataDict[entity.dataId].grade;
                m_textMessage.supportRichText = true;
                m_textMessage.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_gachaequipmentget"), entity.nickName, name, grade);
            }
            else
            {
                m_textMessage.supportRichText = false;
                m_textMessage.text = string.Empty;
            }
            
            setPadding(mainGroup.padding, 10, 88, 0, 0);
            setPadding(secondGroup.padding, 104, 8, 23, 26);
        }
    }
    /// <summary>
    /// RectOffset is a class, so this changes the layout group's padding object in place instead of
    /// a copy.
    /// </summary>
    private void setPadding(RectOffset offSet, int left, int right, int top, int bottom)
    {
        offSet.left = left;
        offSet.right = right;
        offSet.top = top;
        offSet.bottom = bottom;
    }
}
