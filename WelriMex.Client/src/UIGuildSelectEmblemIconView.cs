/*
 * Builds a scrollable list of guild emblem icons from the emblem data table, tracks which one is
 * selected, and hands the chosen id and sprite to a caller when the done button is pressed.
 * Initialize must run before Display or SetDefaultEmblemId, because both read the icon list it
 * creates. Every selection, whether from the default id or an icon's select event, goes through
 * onSelectedGuildEmblemIcon, which updates the preview image and highlights only the matching
 * icon. Display(true) clicks the first icon and scrolls to the top, so it resets the scroll
 * position that SetDefaultEmblemId sets if it runs afterwards. Hiding the view clears the select
 * callback, then fires and drops the close callback, so both must be set again for each opening.
 */
using PelbeLor.Library;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildSelectEmblemIconView : MonoBehaviour
{
    #region Public Methods

    public void SetCloseButtonEvent(Action closeButtonEvent)
    {
        m_closeButtonEvent = closeButtonEvent;
    }

    public void Initialize()
    {
        loadAllEmblemIcon();
    }

    private void loadAllEmblemIcon()
    {
        // The list is recreated on each call. Only table entries whose sprite resolves get a cell,
        // so the list can be shorter than the table.
        m_icons = new List<UIGuildSelectEmblemIcon>();

        var guildEmblemDataDict = TMonoSingleton<LogicDataManager>.Instance.GuildEmblemDataStorage.GuildEmblemDataDict;
        foreach( var keyValue in guildEmblemDataDict )
        {
            int   index = keyValue.Key;
            var   data  = keyValue.Value;
            Sprite icon  = CommonDCUILogic.GetGuildEmblemIcon( data.resource );
            // Entries with no sprite are skipped and cannot be selected from this list.
            if ( null != icon )
            {
                var icon_obj = InstantiationHelper.Instantiate< UIGuildSelectEmblemIcon >(  m_objectEmblemIconPrefab, m_scrollRect.content, false );
                // The icon keeps the table key as its id, which
                // enableCurrentSelectedGuildEmblemIcon later compares against.
                icon_obj.SetIcon( index, icon );
                icon_obj.SetSelectButtonEvent( onSelectedGuildEmblemIcon );
                icon_obj.gameObject.SetActive( true );
                m_icons.Add( icon_obj );
            }
        }
    }

    public void SetDefaultEmblemId(int defaultEmblemId)
    {
        var guildEmblemDataDict = TMonoSingleton< LogicDataManager >.Instance.GuildEmblemDataStorage.GuildEmblemDataDict;
        // The id must be a key of the table, because the indexer is used without a check.
        var defaultData         = guildEmblemDataDict[defaultEmblemId];
        Sprite icon             = CommonDCUILogic.GetGuildEmblemIcon( defaultData.resource );
        onSelectedGuildEmblemIcon( defaultEmblemId, icon );

        // The float cast avoids integer division. 1.0 is the top of the scroll range. For example,
        // id 5 in a 20-entry table gives 1 - 5/20 = 0.75.
        m_scrollRect.verticalNormalizedPosition = 1.0f - defaultEmblemId / (float)guildEmblemDataDict.Count;
    }

    private void onSelectedGuildEmblemIcon( int id, Sprite sprite )
    {
        m_currentSelectedId     = id;
        m_currentSelectedSprite = sprite;
        setCurrentSelectedGuildEmblemIcon( sprite );
        enableCurrentSelectedGuildEmblemIcon( id );
    }
    
    private void setCurrentSelectedGuildEmblemIcon( Sprite sprite )
    {
        m_imageSelectedEmblemIcon.EnableSprite( sprite );
    }

    private void enableCurrentSelectedGuildEmblemIcon( int id )
    {
        // Passes true only to the icon whose id matches and false to every other icon, so at most
        // one icon shows as selected.
        for ( int i = 0; i < m_icons.Count; ++i )
        {
            m_icons[i].Select( m_icons[i].GetId() == id );
        }
    }

    public void Display( bool display )
    {
        gameObject.SetActive( display );
        
        if ( display )
        {
            if ( m_icons.Count > 0 )
            {
                // Null event data is passed because this is a synthetic click rather than real
                // pointer input.
                m_icons[0].OnPointerClick(null);
                
                m_scrollRect.verticalNormalizedPosition = 1.0f;
            }
        }
        else
        {
            // Clears the select callback on hide, so a later done press without a new
            // SetSelectEmblemButtonEvent reports nothing.
            m_selectEmblemButtonEvent = null;

            if( null != m_closeButtonEvent )
            {
                m_closeButtonEvent();
                // Cleared after invoking, so each registered close callback runs at most once.
                m_closeButtonEvent = null;
            }
        }
    }

    public bool IsEnabled()
    {
        return gameObject.activeSelf;
    }

    public void SetSelectEmblemButtonEvent(Action<int, Sprite> selectEmblemButtonEvent)
    {
        m_selectEmblemButtonEvent = selectEmblemButtonEvent;
    }

    /// <summary>
    /// Sends the current selection and then hides the view. If nothing was ever selected, the id is
    /// 0 and the sprite is null. The hide clears both callbacks after the select callback has run.
    /// </summary>
    public void OnClickSelectDoneButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX( DCAudioClipBox.GetAudioClip( LobbyAudioClipType.bt_smallButton ) );

        if (null != m_selectEmblemButtonEvent)
        {
            m_selectEmblemButtonEvent(m_currentSelectedId, m_currentSelectedSprite);
        }

        Display(false);
    }
    #endregion

    #region Private Variables

    [SerializeField]
    private Image m_imageSelectedEmblemIcon = null;

    [SerializeField]
    private ScrollRect m_scrollRect = null;

    [SerializeField]
    private GameObject m_objectEmblemIconPrefab = null;

    /// <summary>
    /// Stays null until Initialize runs. Display(true) called before that would throw.
    /// </summary>
    private List< UIGuildSelectEmblemIcon > m_icons;

    private Action m_closeButtonEvent = null;

    private Action< int, Sprite > m_selectEmblemButtonEvent;

    private int    m_currentSelectedId;
    private Sprite m_currentSelectedSprite;
    #endregion    
}
