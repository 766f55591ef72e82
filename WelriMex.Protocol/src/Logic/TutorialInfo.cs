using ProtoBuf;

using WelriMex.Data;


namespace WelriMex.Logic
{
	/// <summary>
	/// Both fields are unsigned ids; their meaning comes from game data, not from this type.
	/// </summary>
	[ProtoContract]
    public class TutorialInfo
    {
        /// <summary>
        /// 튜토리얼 ID 값.
        /// </summary>
		[ProtoMember(1)]
		public uint tutorialId;

        /// <summary>
        /// 튜토리얼 상태 값.
        /// </summary>
		[ProtoMember(2)]
		public uint state;
    }
}
