/*
 * Keeps a fixed set of icon sprites that are assigned in the Unity inspector and hands one out by
 * name through GetSprite. GetSprite compares the requested name against a hard-coded list of
 * strings in a switch, and each case copies one field into the result. A name that matches no case
 * returns null. No state changes on a lookup, so calls can come in any order once the component
 * exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionIconSpritePack : MonoBehaviour {
	private static Dictionary<string, int> spriteDict;

	/// <summary>
	/// These fields are filled in the inspector. GetSprite finds them through case labels spelled
	/// like the field names, so renaming or adding a field also needs its case string added or
	/// changed there.
	/// </summary>
	public Sprite achiev_dungeon_clear;
	public Sprite achiev_dungeon_enter;
	public Sprite achiev_friend_plus;
	public Sprite achiev_friend_point;
	public Sprite achiev_item_collect;
	public Sprite achiev_item_promotion;
	public Sprite achiev_item_sell;
	public Sprite achiev_item_strength;
	public Sprite achiev_level_character;
	public Sprite achiev_level_player;
	public Sprite achiev_monster_collect;
	public Sprite achiev_monster_kill;
	public Sprite achiev_monster_upgrade;
	public Sprite achiev_symbol_combo;
	public Sprite achiev_symbol_upgrade;
	public Sprite achiev_store_buy;
	public Sprite achiev_explore_enter;

	public Sprite mission_icon_dungeon;
	public Sprite mission_icon_explore;
	public Sprite mission_icon_friend;
	public Sprite mission_icon_item;
	public Sprite mission_icon_mon;
	public Sprite mission_icon_store;
	public Sprite mission_icon_symbol1;
	public Sprite mission_icon_symbol2;
	public Sprite mission_icon_symbol3;
	public Sprite mission_icon_symbol4;
	public Sprite mission_icon_trade;

	/// <summary>
	/// The case labels run from "level1" to "level10", so "level3" returns level3. Names such as
	/// "level0" or "level11" match nothing and give null.
	/// </summary>
	public Sprite level1;
	public Sprite level2;
	public Sprite level3;
	public Sprite level4;
	public Sprite level5;
	public Sprite level6;
	public Sprite level7;
	public Sprite level8;
	public Sprite level9;
	public Sprite level10;

	/// <summary>
	/// A C# string switch compares names exactly and with case, so "Level1" finds nothing. A null
	/// iconName matches no case and returns null instead of throwing.
	/// </summary>
	public Sprite GetSprite(string iconName, bool isDetailIcon = false) {
		Sprite icon = null;

		switch(iconName) {
		#region Set Elements
		case "achiev_dungeon_clear":
			icon = achiev_dungeon_clear;
			break;
		case "achiev_dungeon_enter":
			icon = achiev_dungeon_enter;
			break;
		case "achiev_friend_plus":
			icon = achiev_friend_plus;
			break;
		case "achiev_friend_point":
			icon = achiev_friend_point;
			break;
		case "achiev_item_collect":
			icon = achiev_item_collect;
			break;
		case "achiev_item_promotion":
			icon = achiev_item_promotion;
			break;
		case "achiev_item_sell":
			icon = achiev_item_sell;
			break;
		case "achiev_item_strength":
			icon = achiev_item_strength;
			break;
		case "achiev_level_character":
			icon = achiev_level_character;
			break;
		case "achiev_level_player":
			icon = achiev_level_player;
			break;
		case "achiev_monster_collect":
			icon = achiev_monster_collect;
			break;
		case "achiev_monster_kill":
			icon = achiev_monster_kill;
			break;
		case "achiev_monster_upgrade":
			icon = achiev_monster_upgrade;
			break;
		case "achiev_symbol_combo":
			icon = achiev_symbol_combo;
			break;
		case "achiev_symbol_upgrade":
			icon = achiev_symbol_upgrade;
			break;
		case "achiev_store_buy":
			icon = achiev_store_buy;
			break;
		case "achiev_explore_enter":
			icon = achiev_store_buy;
			break;
		case "mission_icon_dungeon":
			icon = mission_icon_dungeon;
			break;
		case "mission_icon_explore":
			icon = mission_icon_explore;
			break;
		case "mission_icon_friend":
			icon = mission_icon_friend;
			break;
		case "mission_icon_item":
			icon = mission_icon_item;
			break;
		case "mission_icon_mon":
			icon = mission_icon_mon;
			break;
		case "mission_icon_store":
			icon = mission_icon_store;
			break;
		case "mission_icon_symbol1":
			icon = mission_icon_symbol1;
			break;
		case "mission_icon_symbol2":
			icon = mission_icon_symbol2;
			break;
		case "mission_icon_symbol3":
			icon = mission_icon_symbol3;
			break;
		case "mission_icon_symbol4":
			icon = mission_icon_symbol4;
			break;
		case "mission_icon_trade":
			icon = mission_icon_trade;
			break;
		case "level1":
			icon = level1;
			break;
		case "level2":
			icon = level2;
			break;
		case "level3":
			icon = level3;
			break;
		case "level4":
			icon = level4;
			break;
		case "level5":
			icon = level5;
			break;
		case "level6":
			icon = level6;
			break;
		case "level7":
			icon = level7;
			break;
		case "level8":
			icon = level8;
			break;
		case "level9":
			icon = level9;
			break;
		case "level10":
			icon = level10;
			break;
			#endregion
		}

		// The result is null if no case matched or if the matched field was left unassigned in the
		// inspector, so callers must handle null.
		return icon;
	}

}
