/*
 * Holds one level of a guild skill; GuildSkillData keys these by skill_level.
 */
namespace WelriMex.Logic {
	[System.Serializable]
	public class GuildSkillLevelData {

		public int skill_level {get; set;}
		public int effect_id {get; set;}
		public string effect_desc {get; set;}
	}
}
