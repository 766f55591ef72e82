/*
 * Holds one grade row of a monster card, read from an element of the monster_card_grade array;
 * MonsterCardData keys these by grade, which must be unique within a card.
 */
namespace WelriMex.Logic {
	[System.Serializable]
	public class MonsterCardGradeData {

		public int grade {get; set;}
		public int max_level {get; set;}
		public int exp_table {get; set;}
		public int atk_table {get; set;}
		public int def_table {get; set;}
		public int life_table {get; set;}
		public int cost {get; set;}
		public int grade_up_gold {get; set;}
		public int leader_skill {get; set;}
		public int passive_skill {get; set;}
		public int active_skill {get; set;}
		public int skill_level_max {get; set;}
		public int feed_exp {get; set;}
		public int feed_exp_inc {get; set;}
		public int feed_gold {get; set;}
		public int sell_price {get; set;}
		public int equipment_table {get; set;}
	}
}
