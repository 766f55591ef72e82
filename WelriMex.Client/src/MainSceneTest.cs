/*
 * Sets up the lobby and shows pending level-up popups one at a time. InitialiseLobbyUI opens the
 * main UI, fills the post box and the main HUD from UserManager data, then starts the popup
 * routine; while this component is enabled, UserManager.LevelUpPopupLevelAdded restarts the same
 * routine. The routine waits for scene loading to end and, if no main tutorial is playing, shows
 * the first pending level, then waits for a click that removes it before showing the next.
 * m_doNextDisplayingLevelUpPopup is the gate shared between the routine and each popup's click
 * handler.
 */
using System;
using System.Collections;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;

public class MainSceneTest : MonoBehaviour {

    /// <summary>
    /// True when no popup is waiting for a click; cleared before each popup is shown and set again
    /// by that popup's click handler.
    /// </summary>
    bool m_doNextDisplayingLevelUpPopup = true;

	void OnEnable () 
    {
        UserManager.LevelUpPopupLevelAdded += LevelUpPopupLevelAdded;
	}

    void OnDisable()
    {
        UserManager.LevelUpPopupLevelAdded -= LevelUpPopupLevelAdded;
    }

    void LevelUpPopupLevelAdded()
    {
        // Started by name so it can be stopped by name, keeping a single running instance. If it
        // is stopped while a popup is open, the flag stays false, so the restarted routine waits
        // until that popup is clicked.
        StopCoroutine( "checkShouldDisplayingLevelUpPopupRoutine" );
        StartCoroutine( "checkShouldDisplayingLevelUpPopupRoutine" );
    }

    void LoadAudioResources( Action<bool, float> taskDone )
    {
        DCAudioClipBox clipBox = gameObject.AddComponent<DCAudioClipBox>();
        clipBox.LoadAudioClips( taskDone );
    }

    void InitialiseLobbyUI( Action<bool, float> taskDone )
    {
        TMonoSingleton<PlatformManager>.Instance.IgaworksTrackingSession( "Hud" );

        TMonoSingleton<UIManager>.Instance.Open( UIType.kMain );

        setPostBox();
        setMainUI();

        StopCoroutine( "checkShouldDisplayingLevelUpPopupRoutine" );
        StartCoroutine( "checkShouldDisplayingLevelUpPopupRoutine" );

        // Reports success with progress 1 at once, without waiting for any popup.
        taskDone( true, 1f );
    }

    void setPostBox()
    {
        UIPostBox popBox = TMonoSingleton<UIManager>.Instance.GetUI( UIType.kPostBox ) as UIPostBox;

        popBox.InitializeData();
    }

    void setMainUI()
    {
        UIMain main = TMonoSingleton<UIManager>.Instance.GetUI( UIType.kMain ) as UIMain;

        main.SetUserData();

        main.UpdateUserGold();
        main.UpdateUserCash();
        main.UpdateUserStamina();
        main.SetBuffList( TMonoSingleton<UserManager>.Instance.BuffBag.BuffList );

        MonsterCardData cardData = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetMonsterCardData( TMonoSingleton<UserManager>.Instance.ProfileMonsterCardId );
        // Without a card for the profile id, the profile icon gets empty portrait strings.
        if( null == cardData )
        {
            main.SetUserProfileIcon( string.Empty, string.Empty );
        }
        else
        {
            main.SetUserProfileIcon( cardData.portrait, cardData.portraitassetname );
        }

        TMonoSingleton<UIManager>.Instance.ActiveMenu();

        main.RefreshStoreHudEventIcons();
        main.SetEventListButton();
    }

    IEnumerator checkShouldDisplayingLevelUpPopupRoutine()
    {
        while( TMonoSingleton<SceneManager>.Instance.IsLoading )
        {
            yield return null;
        }

       if(TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial() == TutorialType.kNotPlaying)
        {
            while(0 < TMonoSingleton<UserManager>.Instance.ShouldDisplayingLevelUpPopupLevels.Count)
            {
                while(false == m_doNextDisplayingLevelUpPopup)
                {
                    yield return null;
                }
                m_doNextDisplayingLevelUpPopup = false;

                // Captured by the click handler, so the level removed is the one shown, even if
                // more levels are queued meanwhile.
                int level = TMonoSingleton<UserManager>.Instance.ShouldDisplayingLevelUpPopupLevels[0];

                PopupViewDelegate viewDelegate = new PopupViewDelegate();

                viewDelegate.ButtonClicked += (int index) =>
                {
                    TMonoSingleton<UserManager>.Instance.RemoveShouldDisplayingLevelUpPopupLevel( level );
                    m_doNextDisplayingLevelUpPopup = true;
                };
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayUserLevelUpPopup( level, viewDelegate );

                while( false == m_doNextDisplayingLevelUpPopup )
                {
                    yield return null;
                }
            }

            yield return null;
        }
    }
}
