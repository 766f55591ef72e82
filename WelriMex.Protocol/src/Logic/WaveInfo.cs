using System.Collections.Generic;
using ProtoBuf;

using WelriMex.Data;


namespace WelriMex.Logic
{
	[ProtoContract]
    public class WaveInfo
    {
        [ProtoMember(1)]
        public int waveOrder;

		/// <summary>
		/// 몬스터 리스트
		/// key: row 포지션
		/// </summary>
		[ProtoMember(2)]
		public Dictionary<int, MonsterInfo> monsterList;
    }
}
