/*
 * A plain record for one trade entry. TradeDataStorage fills it through
 * DataUtility<TradeData>.LoadFromPlist and then sets id from the entry's key. show_chance is
 * paired with the entry in TradeDataProbs.
 */
using WelriMex.Data;

namespace WelriMex.Logic
{
    public class TradeData
    {
        public int id { get; set; }
        public int group { get; set; }
        public int player_level { get; set; }
        public int type { get; set; }
        public int export { get; set; }
        public int export_item_id { get; set; }
        public int export_count { get; set; }
        public int import { get; set; }
        public int import_item_id { get; set; }
        public int import_count { get; set; }
        public int show_chance { get; set; }
        public int timelimit { get; set; }

    }
}
