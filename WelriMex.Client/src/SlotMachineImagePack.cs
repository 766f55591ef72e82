/*
 * Holds inspector-assigned sprites for slot symbols and turns a SlotType, or a spinboard data id,
 * into the sprite to show. GetSlotIcon serves resting symbols and GetSpinningSlotIcon serves the
 * spin variants. Both choose one of two switches by the gray flag, and in both the kWild,
 * kScatterLuck and kScatterDeath types resolve to the same sprite whether gray or not.
 * GetSymbolBackgroundImage gives the four weapon types their own touch sprites and everything else
 * a shared fallback, and GetDefaultSlotMachineSymbolMark maps spinboard ids to a mark sprite. No
 * method changes any field; each is a lookup over what the inspector assigned.
 */
using UnityEngine;

using WelriMex.Logic;

public class SlotMachineImagePack : MonoBehaviour
{
    /// <summary>
    /// Normal and gray sprites, resting and spinning, for kHammer; the same four-field pattern
    /// repeats for kSword (02), kBow (03) and kWand (04) below.
    /// </summary>
    [SerializeField]
    private Sprite symbol_big_01;
    [SerializeField]
    private Sprite symbol_big_01_gray;
    [SerializeField]
    private Sprite symbol_spin01;
    [SerializeField]
    private Sprite symbol_spin01_gray;

    [SerializeField]
    private Sprite symbol_big_02;
    [SerializeField]
    private Sprite symbol_big_02_gray;
    [SerializeField]
    private Sprite symbol_spin02;
    [SerializeField]
    private Sprite symbol_spin02_gray;

    [SerializeField]
    private Sprite symbol_big_03;
    [SerializeField]
    private Sprite symbol_big_03_gray;
    [SerializeField]
    private Sprite symbol_spin03;
    [SerializeField]
    private Sprite symbol_spin03_gray;

    [SerializeField]
    private Sprite symbol_big_04;
    [SerializeField]
    private Sprite symbol_big_04_gray;
    [SerializeField]
    private Sprite symbol_spin04;
    [SerializeField]
    private Sprite symbol_spin04_gray;
    
	/// <summary>
	/// Key, lucky and special sprites have no gray variant, so the lookups return the same sprite
	/// for both gray values: symbol_key serves kScatterDeath, symbol_lucky serves kScatterLuck and
	/// symbol_special serves kWild, with the spin_ fields playing the same roles when spinning.
	/// </summary>
	[SerializeField]
	private Sprite symbol_key;
	[SerializeField]
	private Sprite symbol_spin_key;
	
	[SerializeField]
	private Sprite symbol_lucky;
	[SerializeField]
	private Sprite symbol_spin_lucky;
	
	[SerializeField]
	private Sprite symbol_special;
	[SerializeField]
	private Sprite symbol_spin_sp;

    [SerializeField]
    private Sprite symbol_wild_bg;
    [SerializeField]
    private Sprite symbol_lucky_bg;

    /// <summary>
    /// Fallback touch background that GetSymbolBackgroundImage returns for every type without its
    /// own entry, such as kWild.
    /// </summary>
    [SerializeField]
    private Sprite symbol_touch_00;

    [SerializeField]
    private Sprite symbol_touch_01;

    [SerializeField]
    private Sprite symbol_touch_02;

    [SerializeField]
    private Sprite symbol_touch_03;

    [SerializeField]
    private Sprite symbol_touch_04;

    /// <summary>
    /// The result starts as null and stays null for any SlotType missing from the switches, so
    /// callers must handle null. In the non-big path kHammer returns symbol_big_01, or
    /// symbol_big_01_gray when grayIcon is true.
    /// </summary>
    public Sprite GetSlotIcon(SlotType type, bool grayIcon, bool bigIcon)
    {
        Sprite sprite = null;

        if (bigIcon == true)
        {
        }
        else
        {
            if (grayIcon == true)
            {
                switch (type)
                {
                    case SlotType.kHammer:
                        sprite = symbol_big_01_gray;
                        break;
                    case SlotType.kSword:
                        sprite = symbol_big_02_gray;
                        break;
                    case SlotType.kBow:
                        sprite = symbol_big_03_gray;
                        break;
                    case SlotType.kWand:
                        sprite = symbol_big_04_gray;
                        break;
                    case SlotType.kWild:
                        sprite = symbol_special;
                        break;
                    case SlotType.kScatterLuck:
                        sprite = symbol_lucky;
                        break;
                    case SlotType.kScatterDeath:
                        sprite = symbol_key;
                        break;
                }
            }
            else
            {
                switch (type)
                {
                    case SlotType.kHammer:
                        sprite = symbol_big_01;
                        break;
                    case SlotType.kSword:
                        sprite = symbol_big_02;
                        break;
                    case SlotType.kBow:
                        sprite = symbol_big_03;
                        break;
                    case SlotType.kWand:
                        sprite = symbol_big_04;
                        break;
                    case SlotType.kWild:
                        sprite = symbol_special;
                        break;
                    case SlotType.kScatterLuck:
                        sprite = symbol_lucky;
                        break;
                    case SlotType.kScatterDeath:
                        sprite = symbol_key;
                        break;
                }
            }            
        }

        return sprite;
    }

    /// <summary>
    /// Same selection as GetSlotIcon but from the spin sprite fields; for example, kBow with
    /// grayIcon false gives symbol_spin03, and unlisted types yield null.
    /// </summary>
    public Sprite GetSpinningSlotIcon(SlotType type, bool grayIcon, bool bigIcon)
    {
        Sprite sprite = null;

        if (bigIcon == true)
        {
        }
        else
        {
            if (grayIcon == true)
            {
                switch (type)
                {
                    case SlotType.kHammer:
                        sprite = symbol_spin01_gray;
                        break;
                    case SlotType.kSword:
                        sprite = symbol_spin02_gray;
                        break;
                    case SlotType.kBow:
                        sprite = symbol_spin03_gray;
                        break;
                    case SlotType.kWand:
                        sprite = symbol_spin04_gray;
                        break;
                    case SlotType.kWild:
                        sprite = symbol_spin_sp;
                        break;
                    case SlotType.kScatterLuck:
                        sprite = symbol_spin_lucky;
                        break;
                    case SlotType.kScatterDeath:
                        sprite = symbol_spin_key;
                        break;
                }
            }
            else
            {
                switch (type)
                {
                    case SlotType.kHammer:
                        sprite = symbol_spin01;
                        break;
                    case SlotType.kSword:
                        sprite = symbol_spin02;
                        break;
                    case SlotType.kBow:
                        sprite = symbol_spin03;
                        break;
                    case SlotType.kWand:
                        sprite = symbol_spin04;
                        break;
                    case SlotType.kWild:
                        sprite = symbol_spin_sp;
                        break;
                    case SlotType.kScatterLuck:
                        sprite = symbol_spin_lucky;
                        break;
                    case SlotType.kScatterDeath:
                        sprite = symbol_spin_key;
                        break;
                }
            }
        }

        return sprite;
    }

    /// <summary>
    /// Unlike the icon lookups this switch has a default branch, so every type gets a sprite:
    /// kHammer gives symbol_touch_01, while kScatterLuck, for example, falls through to
    /// symbol_touch_00.
    /// </summary>
    public Sprite GetSymbolBackgroundImage(SlotType type)
    {
        Sprite sprite = null;

        switch (type)
        {
            case SlotType.kHammer:
                sprite = symbol_touch_01;
                break;

            case SlotType.kSword:
                sprite = symbol_touch_02;
                break;

            case SlotType.kBow:
                sprite = symbol_touch_03;
                break;

            case SlotType.kWand:
                sprite = symbol_touch_04;
                break;

            default:
                sprite = symbol_touch_00;
                break;
        }

        return sprite;
    }

    /// <summary>
    /// Mark sprites chosen by spinboard data id in GetDefaultSlotMachineSymbolMark; id 11 selects
    /// m_spritePvP.
    /// </summary>
    [SerializeField]
    private Sprite m_spriteBasic;
    [SerializeField]
    private Sprite m_spriteHammer;
    [SerializeField]
    private Sprite m_spriteSword;
    [SerializeField]
    private Sprite m_spriteBow;
    [SerializeField]
    private Sprite m_spriteWand;
    [SerializeField]
    private Sprite m_spritePvP;

    /// <summary>
    /// Maps ids 1 to 5 and 11 to their marks; the sprite is preset to m_spriteBasic, so any other
    /// id, for example 7, also gets the basic mark rather than null.
    /// </summary>
    public Sprite GetDefaultSlotMachineSymbolMark(int spinboardDataId)
    {
        Sprite sprite = m_spriteBasic;


        switch(spinboardDataId)
        {
            case 1:
                sprite = m_spriteBasic;
                break;
            case 2:
                sprite = m_spriteHammer;
                break;
            case 3:
                sprite = m_spriteSword;
                break;
            case 4:
                sprite = m_spriteBow;
                break;
            case 5:
                sprite = m_spriteWand;
                break;
            case 11:
                sprite = m_spritePvP;
                break;
        }

        
        return sprite;
    }
}
