/*
 * Defines the join outcome codes and the protobuf result packet that returns them. A result is a
 * success flag plus an integer error code. Failures are built fresh by GetFailData, while success
 * uses one shared instance that the static constructor creates before any static member is read.
 */
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Auth
{
    public enum JoinErrorType
    {
        kNoError = 0,
        // 0 ~ 30 : db error
        kDBError = 1,
        kInvalidRequestData = 3,
        kDuplicatedUser = 11,	//DB Error
        kDuplicateNickname = 12,	//DB Error
        kInvalidNickname = 21,
        kIdInvalid = 22,
        kUnknownError = 31,

        // default value result(game start data)
        kDefaultGiveUserDataFailed = 41,
        kDefaultGiveItemDataFailed = 42,
        kDefaultGIveEquipmentDataFailed = 43,
        kDefaultGiveEquipDataFailed = 44,
        kDefaultGiveEquipCollectionFailed = 45,
        kDefaultGivePhobiDataFailed = 46,
        kDefaultGivePhobiCollectionDataFailed = 47,
        kDefaultGiveCharacterDataFailed = 48,
        kDefaultGiveSlotMachineDataFailed = 49,
        kDefaultGivePhobiTeamDataFailed = 50,
        kDefaultGivePhobiExpeditionPortalDataFailed = 51,
        kDefaultGiveOopartsSlotDataFailed = 52,
        kDefaultGiveMissionFailed = 53,
        kDefaultGiveMonsterCardInsertFailed = 54,
        kDefaultGiveSpinboardInsertFailed = 55,
        kDefaultGiveEventInsertFailed = 56,


        /// <summary>
        /// These codes lie above 100, outside the ranges marked by the comments above.
        /// </summary>
        kPlatformAuthFailed = 101,
        kEmptyNickname = 102,
        kNickNotChangedYet = 103,
        kNickForbiddenChar = 104,
        /// <summary>
        /// The largest code, still within int range, so joinErrorCode can hold it.
        /// </summary>
        kNetworkError = 1000001,
    };

    [ProtoContract]
    public class JoinResultData : IPacket
    {
        /// <summary>
        /// Set once by the static constructor and then returned by Success for the life of the
        /// process.
        /// </summary>
        private static JoinResultData ms_success;

        /// <summary>
        /// A parameterless constructor, which protobuf deserialization can use to build an empty
        /// instance before filling its fields.
        /// </summary>
        public JoinResultData() { }

        static JoinResultData()
        {
            initializeCommonResult();
        }

        public JoinResultData(bool isSuccess, JoinErrorType errorCode = JoinErrorType.kNoError)
        {
            isJoinSuccess = isSuccess;
            // The enum is cast to int, so only the number goes on the wire; for example
            // kDuplicateNickname is sent as 12.
            joinErrorCode = (int) errorCode;

        }

        [ProtoMember(1)]
        public bool isJoinSuccess { get; set; }

        /// <summary>
        /// Stored as int rather than JoinErrorType, so a received number with no matching member
        /// still decodes.
        /// </summary>
        [ProtoMember(2)]
        public int joinErrorCode { get; set; }

        public byte[] Encode()
        {
            return ProtobuffUtil<JoinResultData>.Serialize(this);
        }

		/// <summary>
		/// Each call builds a new object with isJoinSuccess false and the given code.
		/// </summary>
		static public JoinResultData GetFailData(JoinErrorType errorCode) {
			return new JoinResultData(false, errorCode);
		}

        private static void initializeCommonResult()
        {
            ms_success = new JoinResultData(true, JoinErrorType.kNoError);
        }

        /// <summary>
        /// Every read returns the same shared object, so setting its properties changes what every
        /// later caller sees.
        /// </summary>
        static public JoinResultData Success
        {
            get { return ms_success; }
        }

        /// <summary>
        /// Serializes the shared success object again on each read and returns a new array every
        /// time.
        /// </summary>
        static public byte[] SuccessByteData
        {
            get { return ms_success.Encode(); }
        }
    }
}
