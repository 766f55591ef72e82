/*
 * Gathers the achievement identifiers as named string constants, so code can refer to an
 * achievement by name.
 */
using UnityEngine;
/// <summary>
/// The class is static, so it is never instantiated; it holds 24 constants whose value suffixes run
/// from 01 to 24 in declaration order, each used once.
/// </summary>
public static class GPGSIds {  
  /// <summary>
  /// Each name is achievement_ followed by a lowercase, underscore-separated phrase, and callers
  /// use that name in place of the raw string.
  /// </summary>
  public const string achievement_i_am_a_blacksmith = "YOUR_ACHIEVEMENT_ID_01";
  public const string achievement_slaughterer = "YOUR_ACHIEVEMENT_ID_02";
  public const string achievement_can_craft_anything = "YOUR_ACHIEVEMENT_ID_03";
  public const string achievement_upgrade_more_upgrade = "YOUR_ACHIEVEMENT_ID_04";
  public const string achievement_hello_i_am_a_new_monster = "YOUR_ACHIEVEMENT_ID_05";
  public const string achievement_master_level = "YOUR_ACHIEVEMENT_ID_06";
  public const string achievement_leave_enhancement_to_me = "YOUR_ACHIEVEMENT_ID_07";
  public const string achievement_one_step_forward = "YOUR_ACHIEVEMENT_ID_08";
  public const string achievement_a_stronger_monster = "YOUR_ACHIEVEMENT_ID_09";
  public const string achievement_not_a_newbie_anymore = "YOUR_ACHIEVEMENT_ID_10";
  public const string achievement_dead_if_caught = "YOUR_ACHIEVEMENT_ID_11";
  public const string achievement_look_at_your_monster = "YOUR_ACHIEVEMENT_ID_12";
  public const string achievement_level_up_already = "YOUR_ACHIEVEMENT_ID_13";
  public const string achievement_meet_a_new_monster = "YOUR_ACHIEVEMENT_ID_14";
  public const string achievement_various_fragments = "YOUR_ACHIEVEMENT_ID_15";
  public const string achievement_midas_hand = "YOUR_ACHIEVEMENT_ID_16";
  public const string achievement_the_legend_has_begun = "YOUR_ACHIEVEMENT_ID_17";
  public const string achievement_this_is_just_a_start = "YOUR_ACHIEVEMENT_ID_18";
  public const string achievement_well_done = "YOUR_ACHIEVEMENT_ID_19";
  public const string achievement_i_am_unstoppable = "YOUR_ACHIEVEMENT_ID_20";
  public const string achievement_the_upgrade_should_continue = "YOUR_ACHIEVEMENT_ID_21";
  public const string achievement_monster_hunter = "YOUR_ACHIEVEMENT_ID_22";
  public const string achievement_so_proud_of_me = "YOUR_ACHIEVEMENT_ID_23";
  /// <summary>
  /// Because these are const, the compiler copies each value into every caller, so code in another
  /// assembly keeps the old string until that assembly is rebuilt.
  /// </summary>
  public const string achievement_challenge_the_limit = "YOUR_ACHIEVEMENT_ID_24";
}
