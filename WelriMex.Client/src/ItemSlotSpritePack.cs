/*
 * Holds sprite references for item slot visuals, set on the component in the Unity inspector: two
 * variants each of red, blue and brown top bars, empty-slot backgrounds, shield and sword icons,
 * up and down arrows, three selection states, and new, recommend and upgrade badges.
 */
using UnityEngine;

public class ItemSlotSpritePack : MonoBehaviour
{
    public Sprite inven_top_red1;
    public Sprite inven_top_red2;

    public Sprite inven_top_blue1;
    public Sprite inven_top_blue2;

    public Sprite inven_top_brown1;
    public Sprite inven_top_brown2;
  
    public Sprite inven_bg_itemslot_empty;

    public Sprite inven_itemslot_empty;
    public Sprite inven_top_itemslot;

    public Sprite icon_shield;
    public Sprite icon_sword;

    public Sprite common_arrow_down;
    public Sprite common_arrow_up;

    public Sprite inven_select_recommend;
    public Sprite inven_select_norecommend;
    public Sprite inven_select_sell;

    public Sprite new_item;

    public Sprite inven_recommend;

    public Sprite inven_upgrade;
}
