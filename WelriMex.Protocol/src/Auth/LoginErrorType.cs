/*
 * Lists the integer codes a login can fail with, grouped by the comment ranges; LoginResult sends
 * them as plain ints in loginErrorCode.
 */
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Auth
{
    public enum LoginErrorType
    {
        kNoError = 0,
        kInvalidRequestData = 1,

        // 1 ~ 10 : 로그인 db 오류
        kDBError = 2,
        kUserNotExists = 3,

        // 10 ~ 20 : session
        kSessionDBError = 11,
        kSessionLimitOver = 12,
        kBanned = 21,	//DB Error
        kAutoBlocked = 22,	//DB Error

        kUnknownError = 31,

        kDcInvalidPassword = 41,

        kPlatformAuthFailed = 51,

        kNeedTermsAgreement = 61,
        kResetTest = 62,

        /// <summary>
        /// Matches the network error code in JoinErrorType, so both results share this value.
        /// </summary>
        kNetworkError = 1000001,
    };
}
