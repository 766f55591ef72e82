/*
 * Client inventory items built on a shared base that holds sequence, data id, static ItemData and
 * a count. MaterialItem and ConsumableItem take their initial count in the constructor and set
 * CanUpgrade to false. MaterialItem's count can be overwritten with SetCount. ConsumableItem's
 * count is spent one at a time by Use. Each GetDescription builds a multi-line debug text, and the
 * subclasses append their own section to the base text.
 */
using PelbeLor.Library;
using System.Text;
using WelriMex.Logic;

namespace DCClient.Data
{
    public class ClientItem
    {
        protected int sequence;
        protected uint dataId;

        /// <summary>
        /// The base constructor leaves this at 0, so a plain ClientItem has a count only after
        /// AddCount is called.
        /// </summary>
        protected int count;

        protected readonly ItemData data;

        public ClientItem(int sequence, uint dataId, ItemData data)
        {
            this.sequence   = sequence;
            this.data       = data;
            this.dataId     = dataId;

            TutorialItem    = false;
            IsNew           = false;
        }

        public int Sequence
        {
            get { return sequence; }
        }

        public uint DataId
        {
            get { return dataId; }
        }

        public int Count
        {
            get { return count; }
        }

        public ItemData Data
        {
            get { return data; }
        }

        public bool IsNew { get; set; }

        public bool IsUsed { get; set; }

        public bool CanUpgrade { get; set; }

        public bool TutorialItem { get; set; }

        /// <summary>
        /// The amount is added without any bounds check, so a negative amount lowers the count and
        /// the result can go below zero.
        /// </summary>
        public void AddCount(int amount)
        {
            count += amount;
        }

        public virtual string GetDescription()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("[Item]");
            builder.AppendLine(string.Format("DataId : {0}", DataId));

            return builder.ToString();
        }
    }

    public class MaterialItem : ClientItem
    {
        public MaterialItem(int sequence, uint dataId, ItemData data, int count) : base(sequence, dataId, data)
        {
            this.count = count;
            CanUpgrade = false;
        }

        public void SetCount(int count)
        {
            this.count = count;
        }

        /// <summary>
        /// The result is the "[ClientItem]" header, then the base "[Item]" block, then this class's
        /// count. For example, with DataId 7 and Count 3 the text ends with "Count : 3".
        /// </summary>
        public override string GetDescription()
        {
            var itemString = base.GetDescription();

            StringBuilder builder = new StringBuilder();
            builder.AppendLine("[ClientItem]");
            builder.AppendLine(itemString);
            builder.AppendLine("[MaterialItem]");
            builder.AppendLine(string.Format("Count : {0}", Count));

            return builder.ToString();
        }
    }

    public class ConsumableItem : ClientItem
    {
        readonly ItemData       data;

        public ConsumableItem(int sequence, uint dataId, ItemData data, int count) : base(sequence, dataId, data)
        {
            this.data  = data;
            this.count = count;
            CanUpgrade = false;
        }

        public ItemData Data
        {
            get { return this.data; }
        }

        public bool IsRemaining()
        {
            return count > 0;
        }

        /// <summary>
        /// Spends one unit only while the count is positive. With a count of 1, the first call
        /// returns true and leaves 0, and every later call returns false and leaves the count
        /// unchanged.
        /// </summary>
        public bool Use()
        {
            if (IsRemaining())
            {
                count--;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike MaterialItem, this adds no "[ClientItem]" header. The base text comes first, then
        /// the count and whether any units remain.
        /// </summary>
        public override string GetDescription()
        {
            var itemString = base.GetDescription();

            StringBuilder builder = new StringBuilder();
            builder.AppendLine(itemString);
            builder.AppendLine("[ConsumableItem]");
            builder.AppendLine(string.Format("Count : {0}", Count));
            builder.AppendLine(string.Format("IsRemaining : {0}", IsRemaining()));

            return builder.ToString();
        }
    }
}
