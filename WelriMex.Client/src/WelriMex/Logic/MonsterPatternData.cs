/*
 * Holds one element of a monster's monster_pattern array; MonsterData groups these by pattern and
 * stores prob beside each one in a tuple.
 */
namespace WelriMex.Logic {
	[System.Serializable]
	public class MonsterPatternData {

		public int pattern {get; set;}
		public int life_condition {get; set;}
		public int prob {get; set;}
		public int delay {get; set;}
		public int next_pattern {get; set;}
		public int skill_id {get; set;}
		public int level {get; set;}
		public int motion {get; set;}
		public float damage {get; set;}
		public float val1 {get; set;}
		public float val2 {get; set;}
		public float val3 {get; set;}
		public float val4 {get; set;}
		public float val5 {get; set;}
		public int life_repeat {get; set;}
	}
}
