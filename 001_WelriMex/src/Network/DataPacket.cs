using WelriMex.Data;
using ProtoBuf;



namespace WelriMex.Network
{
    /// <summary>
    /// 메시지의 유형에 대하여 정의한 열거형
    /// </summary>
    public enum MessageType
    {
#pragma warning disable 1591
        /// <summary>
        /// Numeric values travel on the wire as MessagePacket.messageType, so existing numbers must
        /// not be renumbered or reused; add new types with fresh values at the end.
        /// </summary>
        kNull                           = 0,
        kRegisterRequest                = 1,
        kRegisterResult                 = 2,
        kResumeRequest                  = 3,
        kResumeResult                   = 4,
        kPollRequest                    = 5,
        kPollResult                     = 6,
        kFollowerListRequest            = 7,
        kFollowerListResult             = 8,
        kFollowRequest                  = 9,
        kFollowResult                   = 10,
        kWhisperRequest                 = 11,
        kWhisperResult                  = 12,
        kDefaultDataRequest             = 13,
        kDefaultDataResult              = 14,

        /// <summary>
        /// Requests and results come in pairs, with the request on the odd value and its result on
        /// the next even value, up to and including 76.
        /// </summary>
        kExecutableAreaRequest          = 15,
        kExecutableAreaResult           = 16,
        kMissionClearRequest            = 17,
        kMissionClearResult             = 18,
        kUnitLevelupRequest             = 19,
        kUnitLevelupResult              = 20,
        kUnitFavoriteOptionRequest      = 21,
        kUnitFavoriteOptionResult       = 22,
        kDecompositeRequest             = 23,
        kDecompositeResult              = 24,
        kAppraiserRequest               = 25,
        kAppraiserResult                = 26,
        kInjuryReleaseRequest           = 27,
        kInjuryReleaseResult            = 28,
        kFellowLevelupRequest           = 29,
        kFellowLevelupResult            = 30,
        kFellowFavoriteOptionRequest    = 31,
        kFellowFavoriteOptionResult     = 32,
        kDecompositeGearRequest         = 33,
        kDecompositeGearResult          = 34,
        kAppraiserLotteryRequest        = 35,
        kAppraiserLotteryResult         = 36,
        kItemLevelupRequest             = 37,
        kItemLevelupResult              = 38,

        kGachaRequest                   = 39,
        kGachaResult                    = 40,
        kGachaTypeRequest               = 41,
        kGachaTypeResult                = 42,

        kPostRequest                    = 43,
        kPostResult                     = 44,
        kPostRewardRequest              = 45,
        kPostRewardResult               = 46,
        kPostAllRewardRequest           = 47,
        kPostAllRewardResult            = 48,
        kPostAllDeleteRequest           = 49,
        kPostAllDeleteResult            = 50,

        kBattleFieldRaidEnterRequest    = 51,
        kBattleFieldRaidEnterResult     = 52,
        kBattleFieldRaidClearRequest    = 53,
        kBattleFieldRaidClearResult     = 54,
        kBattleFieldRaidDataRequest     = 55,
        kBattleFieldRaidDataResult      = 56,

        kBattleInfiniteEnterRequest     = 57,
        kBattleInfiniteEnterResult      = 58,
        kBattleInfiniteClearRequest     = 59,
        kBattleInfiniteClearResult      = 60,
        kBattleInfiniteDataRequest      = 61,
        kBattleInfiniteDataResult       = 62,
        kBattleInfiniteRankingRequest   = 63,
        kBattleInfiniteRankingResult    = 64,
        kBattleInfiniteUserRankingRequest   = 65,
        kBattleInfiniteUserRankingResult    = 66,

        kBattleWeekEnterRequest     = 67,
        kBattleWeekEnterResult      = 68,
        kBattleWeekClearRequest     = 69,
        kBattleWeekClearResult      = 70,
        kBattleWeekDataRequest      = 71,
        kBattleWeekDataResult       = 72,
        kBattleDayOfWeekEnterRequest    = 73,
        kBattleDayOfWeekEnterResult     = 74,
        kBattleDayOfWeekClearRequest    = 75,
        kBattleDayOfWeekClearResult     = 76,

        /// <summary>
        /// This request has no paired result entry, so from here on requests sit on even values and
        /// results on odd ones.
        /// </summary>
        kGameLandingUserDataRequest             = 77,

        kCharacterUnlockRequest         = 78,
        /// <summary>
        /// The member name is spelled this way and CharacterUnlockResult refers to it by that
        /// spelling, so a rename has to change both.
        /// </summary>
        kCharacterUnlcokResult          = 79,
        kCharacterChangeRequest         = 80,
        kCharacterChangeResult          = 81,

        kAttendanceRewardRequest        = 82,
        kAttendanceRewardResult         = 83,
        
        kCBTCouponRequest               = 84,
        kCBTCouponResult                = 85,
        kBattleComicsCouponRequest      = 86,
        kBattleComicsCouponResult       = 87,
        kCouponUseRequest               = 88,
        kCouponUseResult                = 89,
#pragma warning restore 1591
    }


/// <summary>
    /// 메시지 객체들을 실제 전송 가능한 형태로 만들기 위한 포장 클래스
    /// </summary>
    [ProtoContract]
    public class MessagePacket
    {
        /// <summary>
        /// 메시지의 타입<para></para>
        /// <see cref="MessageType"/>
        /// </summary>
        [ProtoMember(1)]
        public int messageType { get; set; }
        
        /// <summary>
        /// 메시지 직렬화 데이터
        /// </summary>
        [ProtoMember(2)]
        public byte[] payload { get; set; }
        

        /// <summary>
        /// 객체에 대한 전송용 상자 포장
        /// </summary>
        public static MessagePacket packMessage(IMessage message)
        {
            // The type is taken from the message itself, so a subclass that reports the wrong Type
            // is unpacked by the receiver as a different message.
            MessagePacket packet = new MessagePacket();
            packet.messageType = (int)message.Type;
            // For NullMessage and its subclasses Encode returns null, so payload is null here and
            // protobuf-net omits field 2 entirely.
            packet.payload = message.Encode();

            return packet;
        }
    }
}
