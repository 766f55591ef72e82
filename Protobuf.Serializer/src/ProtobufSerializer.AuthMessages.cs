/*
 * Encodes and decodes the messages in WelriMex.Auth, plus one map entry keyed by int, in the
 * protocol buffers wire format by calling the ProtoBuf reader and writer directly. Overload
 * resolution on the argument type picks the Write or Read for a nested value. The message Write
 * methods reject subclasses, emit fields in ascending field-number order, and omit any field
 * holding false, 0 or null. The message Read methods loop over field headers until the reader
 * signals the end of the current message or sub-item. They fill an existing instance, or one
 * created and registered on first need, and skip unknown field numbers. GetKeyImpl maps a runtime
 * type to its key in the shared knownTypes table.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

    public sealed partial class ProtobufSerializer : TypeModel
    {
        /// <summary>
        /// Builds or updates a JoinRequestData from the reader. Fields missing from the stream keep
        /// the values already on obj, so passing a populated instance merges the stream into it.
        /// The method never returns null: empty input still yields a fresh, registered instance.
        /// </summary>
        private static WelriMex.Auth.JoinRequestData Read(WelriMex.Auth.JoinRequestData obj, ProtoBuf.ProtoReader source)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item,
            // which ends the loop. Field numbers may come in any order and may repeat; for scalars
            // and strings the last occurrence wins.
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    case 1:
                        // The instance is created lazily and passed to NoteObject before any field
                        // is assigned, so the reader's reference tracking sees it as the object
                        // being built.
                        if (obj == null) {var _tmpX = new WelriMex.Auth.JoinRequestData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        // The current authData is handed to the nested Read, so a repeated field 1
                        // merges into the earlier value instead of replacing it.
                        var oldval = obj.authData;
                        // StartSubItem reads the length prefix and limits the nested Read to that
                        // many bytes. The matching EndSubItem must follow, or the outer loop would
                        // read the wrong bytes.
                        var tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        var newval = Read(oldval, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        var val = newval;
                        // A null result leaves the existing authData untouched instead of clearing
                        // it.
                        if (val != null) { obj.authData = val; }
                        break;
                    case 2:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.JoinRequestData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_7 = source.ReadString();
                        // Strings are assigned only when non-null, so an absent or null read keeps
                        // the earlier nickname.
                        if (val_7 != null) { obj.nickname = val_7; }
                        break;
                    case 3:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.JoinRequestData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_8 = source.ReadString();
                        if (val_8 != null) { obj.trackingLink = val_8; }
                        break;
                    case 4:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.JoinRequestData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_9 = source.ReadString();
                        if (val_9 != null) { obj.deviceId = val_9; }
                        break;
                    case 5:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.JoinRequestData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_10 = source.ReadInt32();
                        // Unlike the string fields, the int is stored unconditionally, so an
                        // explicit 0 on the wire overwrites a non-zero value already on obj.
                        obj.platform = val_10;
                        break;
                    case 6:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.JoinRequestData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_11 = source.ReadString();
                        if (val_11 != null) { obj.region = val_11; }
                        break;
                    default:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.JoinRequestData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        // Unknown field numbers are consumed according to their wire type and
                        // dropped. Newer senders can add fields without breaking this reader.
                        source.SkipField();
                        break;
                }
            // Reached with obj still null only when the caller passed null and the message had no
            // fields at all, for example a zero-length sub-item.
            var _fail = obj == null;
            if (_fail) { var _tmpX = new WelriMex.Auth.JoinRequestData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
            return obj;
        }

        /// <summary>
        /// Writes JoinResultData as at most two varint fields. An instance with isJoinSuccess false
        /// and joinErrorCode 0 produces zero bytes.
        /// </summary>
        private static void Write(WelriMex.Auth.JoinResultData obj, ProtoBuf.ProtoWriter dest)
        {
            // Only the exact type is accepted; a derived instance throws here, since its extra
            // members would otherwise be silently lost.
            if (((object)obj).GetType() != typeof(WelriMex.Auth.JoinResultData)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Auth.JoinResultData), ((object)obj).GetType()); }
            var val = obj.isJoinSuccess;
            // false is the default and is not written. true is written as key byte 0x08 (field 1,
            // varint) followed by 0x01.
            if (val) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
            }
            var val600 = obj.joinErrorCode;
            // Non-zero codes go out as a signed varint. For example, 5 encodes as 0x10 0x05, while
            // -1 is sign-extended to ten payload bytes.
            if (val600 != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val600, dest);
            }
        }

        /// <summary>
        /// Reads JoinResultData. Both fields are assigned directly, so the last occurrence of each
        /// field on the wire wins. A missing field leaves obj's current value, or the default on a
        /// new instance.
        /// </summary>
        private static WelriMex.Auth.JoinResultData Read(WelriMex.Auth.JoinResultData obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    case 1:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.JoinResultData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_3475 = source.ReadBoolean();
                        obj.isJoinSuccess = val_3475;
                        break;
                    case 2:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.JoinResultData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_3476 = source.ReadInt32();
                        obj.joinErrorCode = val_3476;
                        break;
                    default:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.JoinResultData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        source.SkipField();
                        break;
                }
            var _fail = obj == null;
            if (_fail) { var _tmpX = new WelriMex.Auth.JoinResultData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
            return obj;
        }

        /// <summary>
        /// Writes a LoginRequest: field 1 is the nested authenticationData, then deviceType and
        /// deviceId. The order matches field numbers, although the reader accepts any order.
        /// </summary>
        private static void Write(WelriMex.Auth.LoginRequest obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != typeof(WelriMex.Auth.LoginRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Auth.LoginRequest), ((object)obj).GetType()); }
            var val = obj.authenticationData;
            // A null authenticationData is simply omitted. The reader then keeps whatever value
            // the target instance already holds for it.
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // Field 1 uses the length-delimited wire type. StartSubItem reserves room for the
                // length, and EndSubItem fills it in once the nested Write has produced its bytes,
                // so the three calls must stay together in this order.
                var tok = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
            var val_15 = obj.deviceType;
            // A deviceType of 0 is omitted and read back as 0 on a new instance. A sender
            // therefore cannot tell 0 apart from "not set".
            if (val_15 != default(int)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_15, dest);
            }
            var val_16 = obj.deviceId; 
            // An empty string is non-null and is still written, as key 0x1A followed by length 0;
            // only null is skipped.
            if (val_16 != null) { 
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val_16, dest);
            }
        }

        /// <summary>
        /// Reads a LoginRequest. Field 1 merges into the existing authenticationData through the
        /// overload matching its type, framed by StartSubItem and EndSubItem.
        /// </summary>
        private static WelriMex.Auth.LoginRequest Read(WelriMex.Auth.LoginRequest obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    case 1:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginRequest(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var oldval = obj.authenticationData;
                        var tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        var newval = Read(oldval, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        var val = newval;
                        if (val != null) { obj.authenticationData = val; }
                        break;
                    case 2:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginRequest(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_4330 = source.ReadInt32();
                        obj.deviceType = val_4330;
                        break;
                    case 3:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginRequest(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_4945 = source.ReadString();
                        if (val_4945 != null) { obj.deviceId = val_4945; }
                        break;
                    default:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginRequest(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        source.SkipField();
                        break;
                }
            var _fail = obj == null;
            if (_fail) { var _tmpX = new WelriMex.Auth.LoginRequest(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
            return obj;
        }

        /// <summary>
        /// Writes LoginResult fields 1 to 8 in order, leaving out each one that holds its default.
        /// A failed login with only loginErrorCode set encodes to just that one field.
        /// </summary>
        private static void Write(WelriMex.Auth.LoginResult obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != typeof(WelriMex.Auth.LoginResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Auth.LoginResult), ((object)obj).GetType()); }
            var val = obj.isLoginSuccess;
            if (val) { 
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
            }
            var val_4858 = obj.uid;
            // uid is unsigned, so it is written as a plain varint without sign extension. For
            // example, 300 becomes key 0x10 followed by 0xAC 0x02.
            if (val_4858 != default(ulong)) { 
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest); 
                ProtoBuf.ProtoWriter.WriteUInt64(val_4858, dest);
            }
            var val_4859 = obj.sessionKey;
            // sessionKey is written as a length-prefixed UTF-8 string under field 3, and only when
            // non-null.
            if (val_4859 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val_4859, dest);
            }
            var val_4860 = obj.loginErrorCode;
            if (val_4860 != default(int)) { 
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest); 
                ProtoBuf.ProtoWriter.WriteInt32(val_4860, dest);
            }
            var val_4861 = obj.banExpire;
            // banExpire is an unsigned 32-bit value written as a varint, and 0 is omitted. The
            // reader leaves it at its current value when the field is absent.
            if (val_4861 != default(uint)) { 
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest); 
                ProtoBuf.ProtoWriter.WriteUInt32(val_4861, dest);
            }
            var val_4862 = obj.nickname;
            if (val_4862 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val_4862, dest);
            }
            var val_4863 = obj.specialPermission;
            // specialPermission uses the same rule as the other int fields: 0 is omitted, and a
            // negative value costs ten payload bytes.
            if (val_4863 != default(int)) { 
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest); 
                ProtoBuf.ProtoWriter.WriteInt32(val_4863, dest);
            }
            var val_4864 = obj.helpId; 
            if (val_4864 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val_4864, dest);
            }
        }

        /// <summary>
        /// Reads LoginResult. Numeric fields are stored as soon as they are read, and string fields
        /// only when non-null. Unknown fields are skipped, and the method returns a non-null
        /// instance even for empty input.
        /// </summary>
        private static WelriMex.Auth.LoginResult Read(WelriMex.Auth.LoginResult obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    case 1:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginResult(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_3473 = source.ReadBoolean();
                        obj.isLoginSuccess = val_3473;
                        break;
                    case 2:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginResult(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        // ReadUInt64 matches the unsigned varint written for uid. Reading it with
                        // a signed method would misinterpret values at or above 2^63.
                        var val_4897 = source.ReadUInt64();
                        obj.uid = val_4897;
                        break;
                    case 3:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginResult(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_5275 = source.ReadString();
                        if (val_5275 != null) { obj.sessionKey = val_5275; } 
                        break;
                    case 4:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginResult(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_4813 = source.ReadInt32();
                        obj.loginErrorCode = val_4813;
                        break;
                    case 5:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginResult(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        // ReadUInt32 mirrors the WriteUInt32 used for banExpire.
                        var val_4598 = source.ReadUInt32();
                        obj.banExpire = val_4598;
                        break;
                    case 6:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginResult(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_4600 = source.ReadString();
                        if (val_4600 != null) { obj.nickname = val_4600; }
                        break;
                    case 7:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginResult(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_5365 = source.ReadInt32();
                        obj.specialPermission = val_5365;
                        break;
                    case 8:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginResult(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_5367 = source.ReadString();
                        if (val_5367 != null) { obj.helpId = val_5367; }
                        break;
                    default:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.LoginResult(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        source.SkipField();
                        break;
                }
            var _fail = obj == null;
            if (_fail) { var _tmpX = new WelriMex.Auth.LoginResult(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
            return obj;
        }

        /// <summary>
        /// Writes PlatformAuthenticationData: a platformType varint and an opaque byte payload
        /// under field 2.
        /// </summary>
        private static void Write(WelriMex.Auth.PlatformAuthenticationData obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != typeof(WelriMex.Auth.PlatformAuthenticationData)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Auth.PlatformAuthenticationData), ((object)obj).GetType()); }
            var val = obj.platformType;
            if (val != default(int)) { 
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }
            var val_3583 = obj.payload; 
            if (val_3583 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                // The array is written length-prefixed as is. An empty, non-null array is still
                // emitted as key 0x12 with length 0.
                ProtoBuf.ProtoWriter.WriteBytes(val_3583, dest);
            }
        }

        /// <summary>
        /// Reads PlatformAuthenticationData. Unlike the string fields, the payload is built with
        /// AppendBytes.
        /// </summary>
        private static WelriMex.Auth.PlatformAuthenticationData Read(WelriMex.Auth.PlatformAuthenticationData obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    case 1:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.PlatformAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_3051 = source.ReadInt32();
                        obj.platformType = val_3051;
                        break;
                    case 2:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.PlatformAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        // AppendBytes concatenates the incoming bytes onto the existing payload.
                        // If field 2 arrives twice, with 3 bytes and then 2, the result holds 5
                        // bytes, and a reused instance also keeps its earlier bytes in front.
                        var val_2828 = global::ProtoBuf.ProtoReader.AppendBytes(obj.payload, source);
                        if (val_2828 != null) { obj.payload = val_2828; }
                        break;
                    default:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.PlatformAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        source.SkipField();
                        break;
                }
            var _fail = obj == null;
            if (_fail) { var _tmpX = new WelriMex.Auth.PlatformAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
            return obj;
        }

        /// <summary>
        /// Writes DcAuthenticationData as two optional strings, id under field 1 and password under
        /// field 2, omitting each that is null.
        /// </summary>
        private static void Write(WelriMex.Auth.DcAuthenticationData obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != typeof(WelriMex.Auth.DcAuthenticationData)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Auth.DcAuthenticationData), ((object)obj).GetType()); }
            var val = obj.id; 
            if (val != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
            var val_6178 = obj.password; 
            if (val_6178 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val_6178, dest);
            }
        }

        /// <summary>
        /// Reads DcAuthenticationData. Either string is replaced only by a non-null read, and a
        /// repeated field keeps its last value.
        /// </summary>
        private static WelriMex.Auth.DcAuthenticationData Read(WelriMex.Auth.DcAuthenticationData obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    case 1:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.DcAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_2364 = source.ReadString();
                        if (val_2364 != null) { obj.id = val_2364; }
                        break;
                    case 2:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.DcAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_3543 = source.ReadString();
                        if (val_3543 != null) { obj.password = val_3543; }
                        break;
                    default:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.DcAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        source.SkipField();
                        break;
                }
            var _fail = obj == null;
            if (_fail) { var _tmpX = new WelriMex.Auth.DcAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
            return obj;
        }

        /// <summary>
        /// Writes id and authKey as optional length-prefixed strings under fields 1 and 2,
        /// following the same null-skipping rule as the other credential types.
        /// </summary>
        private static void Write(WelriMex.Auth.GoogleAuthenticationData obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != typeof(WelriMex.Auth.GoogleAuthenticationData)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Auth.GoogleAuthenticationData), ((object)obj).GetType()); }
            var val = obj.id; 
            if (val != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
            var val_6487 = obj.authKey; 
            if (val_6487 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val_6487, dest);
            }
        }

        /// <summary>
        /// Reads id and authKey. Each is assigned on every non-null read of its field, and an
        /// instance is created and registered even when the stream is empty.
        /// </summary>
        private static WelriMex.Auth.GoogleAuthenticationData Read(WelriMex.Auth.GoogleAuthenticationData obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    case 1:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.GoogleAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_2796 = source.ReadString();
                        if (val_2796 != null) { obj.id = val_2796; }
                        break;
                    case 2:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.GoogleAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_2798 = source.ReadString();
                        if (val_2798 != null) { obj.authKey = val_2798; }
                        break;
                    default:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.GoogleAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        source.SkipField();
                        break;
                }
            var _fail = obj == null;
            if (_fail) { var _tmpX = new WelriMex.Auth.GoogleAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
            return obj;
        }

        /// <summary>
        /// Writes id and token as optional strings under fields 1 and 2.
        /// </summary>
        private static void Write(WelriMex.Auth.FacebookAuthenticationData obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != typeof(WelriMex.Auth.FacebookAuthenticationData)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Auth.FacebookAuthenticationData), ((object)obj).GetType()); }
            var val = obj.id; 
            if (val != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
            var val_7586 = obj.token; 
            if (val_7586 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val_7586, dest);
            }
        }

        /// <summary>
        /// Reads id and token, ignoring unknown fields, so extra fields added by a sender do not
        /// fail the read.
        /// </summary>
        private static WelriMex.Auth.FacebookAuthenticationData Read(WelriMex.Auth.FacebookAuthenticationData obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    case 1:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.FacebookAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_2118 = source.ReadString();
                        if (val_2118 != null) { obj.id = val_2118; }
                        break;
                    case 2:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.FacebookAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        var val_2120 = source.ReadString();
                        if (val_2120 != null) { obj.token = val_2120; }
                        break;
                    default:
                        if (obj == null) {var _tmpX = new WelriMex.Auth.FacebookAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
                        source.SkipField();
                        break;
                }
            var _fail = obj == null;
            if (_fail) { var _tmpX = new WelriMex.Auth.FacebookAuthenticationData(); global::ProtoBuf.ProtoReader.NoteObject(_tmpX, source); obj = _tmpX; }
            return obj;
        }

        /// <summary>
        /// Writes one entry of an int-keyed map of MonsterInfo as a two-field message: key as field
        /// 1, value as nested field 2. Nothing checks the runtime type here.
        /// </summary>
        private static void Write(KeyValuePair<int, WelriMex.Logic.MonsterInfo> obj, ProtoBuf.ProtoWriter dest)
        {
            var val = obj.Key; 
            // The key is always written, even when it is 0, so every entry carries an explicit key
            // on the wire.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            var val_6180 = obj.Value;
            // A null value produces an entry with only the key; reading that entry back keeps the
            // value already in the incoming pair.
            if (val_6180 != null) { 
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                var tok = ProtoBuf.ProtoWriter.StartSubItem(val_6180, dest);
                Write(val_6180, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
        }

        /// <summary>
        /// Rebuilds a map entry. KeyValuePair is an immutable struct, so the key and value are
        /// collected in locals and a new pair is built at the end. No instance is registered with
        /// NoteObject here.
        /// </summary>
        private static KeyValuePair<int, WelriMex.Logic.MonsterInfo> Read(KeyValuePair<int, WelriMex.Logic.MonsterInfo> _, ProtoBuf.ProtoReader source)
        {
            // The incoming pair supplies the starting values. With a default pair, a stream
            // lacking field 1 produces key 0, and one lacking field 2 produces a null value.
            int _k = _.Key;
            WelriMex.Logic.MonsterInfo _v = _.Value;
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    case 1:
                        // A repeated key field overwrites the earlier one; the last key read is
                        // the one used.
                        _k = source.ReadInt32();
                        break;
                    case 2:
                        // The current value is passed to the nested Read, so a repeated field 2
                        // merges into the value read so far.
                        var oldval = _v;
                        var tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        var newval = Read(oldval, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        var val = newval;
                        if (val != null) { _v = val; } 
                        break;
                    default:
                        source.SkipField();
                        break;
                }
            // The pair is rebuilt once, after the loop, from whatever the fields left in the
            // locals.
            _ = new KeyValuePair<int, WelriMex.Logic.MonsterInfo>(_k, _v);
            return _;
        }

        /// <summary>
        /// Resolves the numeric key the model uses to dispatch a type to its Write and Read
        /// overloads.
        /// </summary>
        protected override int GetKeyImpl(Type type)
        {
            int key;
            // Types absent from knownTypes yield -1, and key 0 is a valid result. For example, a
            // type stored under 3 returns 3, while an unregistered type returns -1.
            return knownTypes.TryGetValue(type, out key) ? key : -1;
        }
    }
