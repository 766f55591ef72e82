/*
 * Toggles a quick menu between opened and closed by swapping the button sprite, playing Animator
 * states and saving the opened flag in PlayerPrefs. An animated change sets a moving flag that
 * blocks clicks until ViewOpened or ViewClosed reports the final state. A forced change jumps
 * straight to an idle state and finishes at once.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class UIMainQuickMenuController : MonoBehaviour
{
    [SerializeField]
    private Image m_buttonImage;

    [SerializeField]
    private RectTransform m_animatingObject;

    [SerializeField]
    private Image m_imageAlphaBackground;

    [SerializeField]
    private Animator m_animator;

    [SerializeField]
    private Sprite m_openedSprite;

    [SerializeField]
    private Sprite m_closedSprite;

    [SerializeField]
    private bool m_isOpened;

    [SerializeField]
    private bool m_isMoving;

    [SerializeField]
    private bool m_previousOpened;


    private string m_playerPrefKeyName = "mainquickmenuopened";

    public bool IsOpened
    {
        get
        {
            // Reads PlayerPrefs on every get and overwrites m_isOpened; a missing key counts as
            // closed.
            m_isOpened = PlayerPrefs.GetString( m_playerPrefKeyName, bool.FalseString ) == bool.TrueString;
            return m_isOpened;
        }
        set
        {
            m_isOpened = value;
            PlayerPrefs.SetString( m_playerPrefKeyName, value.ToString() );
        }
    }

    public bool isEnable;

    public void Initialize( bool force = true)
    {
        // The helpers take the state being left, so passing !m_previousOpened opens the menu when
        // m_previousOpened is true.
        changeButtonImage( !m_previousOpened );
        playAnimation( !m_previousOpened, force );
        m_isMoving = false;
        m_imageAlphaBackground.enabled = false;
    }

    public void OnClickOpenOrClose()
    {
        if( !m_isMoving )
        {
            // m_isOpened holds the state before the toggle, so true plays Disable and shows the
            // closed sprite.
            changeButtonImage( m_isOpened );
            playAnimation( m_isOpened );

            m_imageAlphaBackground.enabled = false == m_isOpened && false == UIManager.Instance.GetCurrentUI() is UIMain;
        }
    }
    
    public void Open( bool force = false )
    {        
        changeButtonImage(false);
        playAnimation(false, force);
    }
    
    public void Close( bool force = false )
    {
        changeButtonImage(true);
        playAnimation(true, force);
    }

    void changeButtonImage( bool isOpened )
    {
        m_buttonImage.EnableSprite( isOpened ? m_closedSprite : m_openedSprite, true );
    }

    void playAnimation( bool isOpened, bool force = false)
    {
        // Stays true after a non-forced Play until ViewOpened or ViewClosed clears it.
        m_isMoving = true;

        if( force )
        {
            m_animator.Play(isOpened ? "Disable_Idle" : "Enable_Idle");
            // The argument is the state being left, so the saved flag is its inverse.
            IsOpened = !isOpened;
            m_imageAlphaBackground.enabled = !isOpened;
            m_isMoving = false;
        }
        else
        {
            m_animator.PlayInFixedTime(isOpened ? "Disable" : "Enable", 0);
        }
    }

    public void ViewOpened()
    {
        m_isMoving = false;
        IsOpened = true;
        m_imageAlphaBackground.enabled = m_isOpened && false == UIManager.Instance.GetCurrentUI() is UIMain;
    }

    public void ViewClosed()
    {
        m_isMoving = false;
        IsOpened = false;
        m_imageAlphaBackground.enabled = false;
    }
}
