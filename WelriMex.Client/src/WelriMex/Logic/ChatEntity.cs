/*
 * Holds one chat message as public fields (chatType, uid, dataId, nickName, message, timeStamp);
 * gettimestamp returns timeStamp unchanged.
 */
using WelriMex.Data;

namespace WelriMex.Logic
{
    public class ChatEntity
    {
        public ChatType chatType;
        public ulong uid;
        public int dataId;
        public string nickName;
        public string message;
        public long timeStamp;
		
        public ChatEntity()
        {
        }
		
        public long gettimestamp
        {
            get
            {
                return timeStamp;
            }
        }
    }
}
