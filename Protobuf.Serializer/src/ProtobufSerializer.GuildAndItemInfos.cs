/*
 * Converts several guild, helper and item records to and from the protobuf wire format through
 * protobuf-net's low-level ProtoReader and ProtoWriter. Each type has a static Read or Write, or
 * both, chosen by overload on the declared parameter type. Write checks that the object is exactly
 * the expected type, then emits each field as a field header followed by its value, skipping
 * values equal to their default. Read loops over field headers, creates the target only when it
 * needs one, and merges fields into an object the caller passes in. Nested records are bracketed
 * by StartSubItem and EndSubItem and handled by recursive calls to the matching overload. The
 * field numbers in each Write and its Read must stay identical, or data written earlier will no
 * longer decode into the same members.
 */
#pragma warning disable 1591


  public sealed partial class ProtobufSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Decodes a GuildNoticeInfo from the reader's current position until ReadFieldHeader reports
    /// no further field, which happens at the end of the stream or of the enclosing sub-item.
    /// Passing a non-null obj merges into it, and passing null makes the method build a new
    /// instance. Fields 1 to 8 map to noticeId, uid, notice, writeTimestamp, writer, noticeType,
    /// writerType and noticeAttr.
    /// </summary>
    private static global::WelriMex.Logic.GuildNoticeInfo Read(global::WelriMex.Logic.GuildNoticeInfo obj, global::ProtoBuf.ProtoReader source)
    {
      // Starting from the caller's instance gives merge semantics. Fields absent from the stream
      // keep whatever values obj already held, and fields present overwrite them.
      global::WelriMex.Logic.GuildNoticeInfo result = obj;
      int fieldNumber;
      // A field header of 0 ends the loop. A field number that appears twice is read twice, and
      // the later value wins for scalars.
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        switch (fieldNumber) {
          case 1: {
            // Every case repeats this lazy creation, so the instance exists before any member is
            // assigned, whichever field arrives first. NoteObject records the new instance with
            // the reader right after construction.
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildNoticeInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            ulong value;
            value = source.ReadUInt64();
            result.noticeId = value;
            break;
          }
          case 2: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildNoticeInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            ulong value;
            value = source.ReadUInt64();
            result.uid = value;
            break;
          }
          case 3: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildNoticeInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            string value;
            value = source.ReadString();
            // A null from ReadString leaves the existing notice untouched. Only a non-null string
            // replaces it.
            if (value != null) result.notice = value;
            break;
          }
          case 4: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildNoticeInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            long value;
            // writeTimestamp is read as a plain varint Int64, so a Write for this field must use
            // WriteInt64 with Variant, not a zigzag or fixed encoding, for the values to match.
            value = source.ReadInt64();
            result.writeTimestamp = value;
            break;
          }
          case 5: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildNoticeInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            string value;
            value = source.ReadString();
            if (value != null) result.writer = value;
            break;
          }
          case 6: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildNoticeInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            uint value;
            value = source.ReadUInt32();
            result.noticeType = value;
            break;
          }
          case 7: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildNoticeInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            uint value;
            value = source.ReadUInt32();
            result.writerType = value;
            break;
          }
          case 8: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildNoticeInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            string value;
            value = source.ReadString();
            if (value != null) result.noticeAttr = value;
            break;
          }
          default: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildNoticeInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            // Field numbers with no case are consumed and discarded. Data from a newer layout with
            // extra fields therefore still decodes, and the known fields are kept.
            source.SkipField();
            break;
          }
        }
      }
      // A message with no fields at all, including an empty sub-item, still returns a fresh
      // default instance, so callers of this Read never get null back.
      if ((object)result == null) { result = new global::WelriMex.Logic.GuildNoticeInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
      return result;
    }

    /// <summary>
    /// Encodes a GuildJoinInfo as three varint fields: uid as 1, guildId as 2 and requestTimestamp
    /// as 3. The matching Read below must use the same numbers.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildJoinInfo obj, global::ProtoBuf.ProtoWriter dest)
    {
      // Only the exact class is accepted, and a subclass instance makes ThrowUnexpectedSubtype
      // raise. obj must be non-null, because calling GetType on null throws a
      // NullReferenceException.
      if ((object)obj.GetType() != typeof(global::WelriMex.Logic.GuildJoinInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildJoinInfo), obj.GetType());
      // The do/while(false) block only gives each field its own scope, so the local name value can
      // be reused with a different type in the next block.
      do {
        ulong value = obj.uid;
        // A zero uid is not written. When the bytes are read back into an existing object, that
        // object's old uid stays in place instead of being reset to 0.
        if (value != default(ulong)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt64(value, dest);
        }
      } while(false);
      do {
        ulong value = obj.guildId;
        if (value != default(ulong)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt64(value, dest);
        }
      } while(false);
      do {
        long value = obj.requestTimestamp;
        if (value != default(long)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteInt64(value, dest);
        }
      } while(false);
    }

    /// <summary>
    /// Mirrors the GuildJoinInfo Write. Fields 1 and 2 are read as UInt64 and field 3 as Int64, and
    /// any other field number is skipped.
    /// </summary>
    private static global::WelriMex.Logic.GuildJoinInfo Read(global::WelriMex.Logic.GuildJoinInfo obj, global::ProtoBuf.ProtoReader source)
    {
      global::WelriMex.Logic.GuildJoinInfo result = obj;
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        switch (fieldNumber) {
          case 1: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildJoinInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            ulong value;
            value = source.ReadUInt64();
            result.uid = value;
            break;
          }
          case 2: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildJoinInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            ulong value;
            value = source.ReadUInt64();
            result.guildId = value;
            break;
          }
          case 3: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildJoinInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            long value;
            value = source.ReadInt64();
            result.requestTimestamp = value;
            break;
          }
          default: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildJoinInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            source.SkipField();
            break;
          }
        }
      }
      if ((object)result == null) { result = new global::WelriMex.Logic.GuildJoinInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
      return result;
    }

    /// <summary>
    /// Encodes a GuildAttendanceInfo: uid as field 1, attendanceTimestamp as field 2 and continuous
    /// as field 3, all as varints. Each is omitted when zero.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildAttendanceInfo obj, global::ProtoBuf.ProtoWriter dest)
    {
      if ((object)obj.GetType() != typeof(global::WelriMex.Logic.GuildAttendanceInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildAttendanceInfo), obj.GetType());
      do {
        ulong value = obj.uid;
        if (value != default(ulong)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt64(value, dest);
        }
      } while(false);
      do {
        long value = obj.attendanceTimestamp;
        if (value != default(long)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteInt64(value, dest);
        }
      } while(false);
      do {
        uint value = obj.continuous;
        // For example, with continuous = 3 the writer emits tag byte 0x18 ((3 << 3) | 0 for
        // Variant) followed by 0x03. With continuous = 0 nothing is written for this field.
        if (value != default(uint)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
        }
      } while(false);
    }

    /// <summary>
    /// Reverses the attendance Write. A stream without field 3 leaves continuous as it was on obj,
    /// which is 0 when a new instance is created.
    /// </summary>
    private static global::WelriMex.Logic.GuildAttendanceInfo Read(global::WelriMex.Logic.GuildAttendanceInfo obj, global::ProtoBuf.ProtoReader source)
    {
      global::WelriMex.Logic.GuildAttendanceInfo result = obj;
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        switch (fieldNumber) {
          case 1: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildAttendanceInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            ulong value;
            value = source.ReadUInt64();
            result.uid = value;
            break;
          }
          case 2: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildAttendanceInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            long value;
            value = source.ReadInt64();
            result.attendanceTimestamp = value;
            break;
          }
          case 3: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildAttendanceInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            uint value;
            value = source.ReadUInt32();
            result.continuous = value;
            break;
          }
          default: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildAttendanceInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            source.SkipField();
            break;
          }
        }
      }
      if ((object)result == null) { result = new global::WelriMex.Logic.GuildAttendanceInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
      return result;
    }

    /// <summary>
    /// Encodes a GuildRaidInfo, which mixes varint scalars (fields 1, 2, 3, 5, 6, 8) with two
    /// nested records, dungeon in field 4 and boss in field 7. Each nested record is serialized by
    /// the Write overload for its member's type.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRaidInfo obj, global::ProtoBuf.ProtoWriter dest)
    {
      if ((object)obj.GetType() != typeof(global::WelriMex.Logic.GuildRaidInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRaidInfo), obj.GetType());
      do {
        uint value = obj.chapter;
        if (value != default(uint)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
        }
      } while(false);
      do {
        uint value = obj.stage;
        if (value != default(uint)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
        }
      } while(false);
      do {
        bool value = obj.isClear;
        // The boolean is written only when true. A false isClear produces no bytes, and readers
        // then see the field as absent.
        if (value) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteBoolean(value, dest);
        }
      } while(false);
      // A null dungeon writes nothing. Otherwise the nested record goes out as a length-delimited
      // field (wire type String). Its tag is (4 << 3) | 2 = 34.
      if (obj.dungeon != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
        // StartSubItem returns a token that EndSubItem needs to close the nested block. The two
        // calls must stay paired around the recursive Write, or the writer cannot complete the
        // length-delimited field.
        var token = global::ProtoBuf.ProtoWriter.StartSubItem(obj.dungeon, dest);
        Write(obj.dungeon, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
      do {
        uint value = obj.clearWave;
        if (value != default(uint)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
        }
      } while(false);
      do {
        uint value = obj.lastWaveDamage;
        if (value != default(uint)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
        }
      } while(false);
      // boss follows the same pattern as dungeon, under field 7, whose tag is (7 << 3) | 2 = 58.
      if (obj.boss != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
        var token = global::ProtoBuf.ProtoWriter.StartSubItem(obj.boss, dest);
        Write(obj.boss, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
      do {
        uint value = obj.week;
        if (value != default(uint)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
        }
      } while(false);
    }

    /// <summary>
    /// Decodes a GuildRaidInfo. Scalars are assigned directly, while fields 4 and 7 are decoded as
    /// nested sub-items by the Read overload for the member's type.
    /// </summary>
    private static global::WelriMex.Logic.GuildRaidInfo Read(global::WelriMex.Logic.GuildRaidInfo obj, global::ProtoBuf.ProtoReader source)
    {
      global::WelriMex.Logic.GuildRaidInfo result = obj;
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        switch (fieldNumber) {
          case 1: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            uint value;
            value = source.ReadUInt32();
            result.chapter = value;
            break;
          }
          case 2: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            uint value;
            value = source.ReadUInt32();
            result.stage = value;
            break;
          }
          case 3: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            bool value;
            value = source.ReadBoolean();
            result.isClear = value;
            break;
          }
          case 4: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            // The current dungeon is handed to the nested Read, so a second occurrence of field 4
            // merges into the existing object rather than replacing it.
            var object2 = result.dungeon;
            // StartSubItem limits the reader to the nested message's length. The nested Read's
            // loop therefore stops at the sub-item's end, and EndSubItem then moves back to the
            // outer message.
            var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var value = Read(object2, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
            // The result is assigned only when non-null, so an existing dungeon is never cleared
            // by this case.
            if (value != null) result.dungeon = value;
            break;
          }
          case 5: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            uint value;
            value = source.ReadUInt32();
            result.clearWave = value;
            break;
          }
          case 6: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            uint value;
            value = source.ReadUInt32();
            result.lastWaveDamage = value;
            break;
          }
          case 7: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            var object2 = result.boss;
            var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var value = Read(object2, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
            if (value != null) result.boss = value;
            break;
          }
          case 8: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            uint value;
            value = source.ReadUInt32();
            result.week = value;
            break;
          }
          default: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            source.SkipField();
            break;
          }
        }
      }
      if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
      return result;
    }

    /// <summary>
    /// Encodes a GuildRaidRewardInfo as uid (field 1, UInt64), chapter (field 2) and stage (field
    /// 3, both UInt32). Any field equal to zero is skipped.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRaidRewardInfo obj, global::ProtoBuf.ProtoWriter dest)
    {
      if ((object)obj.GetType() != typeof(global::WelriMex.Logic.GuildRaidRewardInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRaidRewardInfo), obj.GetType());
      do {
        ulong value = obj.uid;
        if (value != default(ulong)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt64(value, dest);
        }
      } while(false);
      do {
        uint value = obj.chapter;
        if (value != default(uint)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
        }
      } while(false);
      do {
        uint value = obj.stage;
        if (value != default(uint)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
        }
      } while(false);
    }

    /// <summary>
    /// Reverses the reward Write. Unknown field numbers are skipped, and an empty message yields a
    /// new default instance.
    /// </summary>
    private static global::WelriMex.Logic.GuildRaidRewardInfo Read(global::WelriMex.Logic.GuildRaidRewardInfo obj, global::ProtoBuf.ProtoReader source)
    {
      global::WelriMex.Logic.GuildRaidRewardInfo result = obj;
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        switch (fieldNumber) {
          case 1: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidRewardInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            ulong value;
            value = source.ReadUInt64();
            result.uid = value;
            break;
          }
          case 2: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidRewardInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            uint value;
            value = source.ReadUInt32();
            result.chapter = value;
            break;
          }
          case 3: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidRewardInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            uint value;
            value = source.ReadUInt32();
            result.stage = value;
            break;
          }
          default: {
            if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidRewardInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            source.SkipField();
            break;
          }
        }
      }
      if ((object)result == null) { result = new global::WelriMex.Logic.GuildRaidRewardInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
      return result;
    }

    /// <summary>
    /// Encodes a HelperEncdInfo: a repeated list of HelperInfo records as field 1, an expiry
    /// DateTime as field 2 and refreshCount as field 3.
    /// </summary>
    private static void Write(global::WelriMex.Logic.HelperEncdInfo obj, global::ProtoBuf.ProtoWriter dest)
    {
      if ((object)obj.GetType() != typeof(global::WelriMex.Logic.HelperEncdInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.HelperEncdInfo), obj.GetType());
      do {
        var list = obj.helpers;
        if (list != null) {
          // The cast requires helpers to be a List<HelperInfo> at runtime. Any other
          // implementation of its declared type would throw InvalidCastException here.
          var arr = (global::System.Collections.Generic.List<global::WelriMex.Logic.HelperInfo>)list;
          // Each element gets its own field-1 header and length-delimited block, so the list is
          // written unpacked. For example, three helpers produce three consecutive field-1
          // entries, and an empty list writes nothing. A null element makes the nested Write throw
          // when it calls GetType.
          foreach (var item in arr) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
            Write(item, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
          }
        }
      } while(false);
      do {
        var value = obj.expire;
        // Unlike the other fields, expire is written unconditionally, so even a default DateTime
        // produces a field-2 entry. BclHelpers.WriteDateTime encodes the value under the
        // length-delimited header written just above.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.BclHelpers.WriteDateTime(value, dest);
      } while(false);
      do {
        var value = obj.refreshCount;
        // A negative refreshCount is still written. As a plain Int32 varint, any negative value
        // takes 10 bytes on the wire.
        if (value != default(int)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        }
      } while(false);
    }

    /// <summary>
    /// Decodes a HelperEncdInfo. Helper entries are appended to a list, expire is decoded with
    /// BclHelpers.ReadDateTime, and refreshCount is read as a varint Int32.
    /// </summary>
    private static global::WelriMex.Logic.HelperEncdInfo Read(global::WelriMex.Logic.HelperEncdInfo obj, global::ProtoBuf.ProtoReader source)
    {
      global::WelriMex.Logic.HelperEncdInfo result = obj;
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        switch (fieldNumber) {
          case 1: {
            if ((object)result == null) { result = new global::WelriMex.Logic.HelperEncdInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            // An existing helpers list is reused and appended to, not replaced. If obj already
            // holds 2 helpers and the stream carries 3, the result holds 5.
            var oldList = result.helpers;
            var arr = (global::System.Collections.Generic.List<global::WelriMex.Logic.HelperInfo>)oldList;
            // A new list is created only when the member was null. In that case oldList and arr
            // differ, which the check below relies on.
            if (oldList == null) arr = new global::System.Collections.Generic.List<global::WelriMex.Logic.HelperInfo>();
            // The current field number is saved so the loop can keep consuming adjacent entries
            // with the same number.
            int pos = source.FieldNumber;
            do {
              var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
              // Passing null makes the HelperInfo Read create a fresh instance for every element.
              // Elements are never merged into existing list entries.
              var val = Read((global::WelriMex.Logic.HelperInfo)null, source);
              global::ProtoBuf.ProtoReader.EndSubItem(token, source);
              arr.Add(val);
            } while (source.TryReadFieldHeader(pos));
            // When the existing list was appended in place, value becomes null and the member is
            // left alone. Only a newly created list is assigned back to helpers.
            var value = (object)oldList == (object)arr ? null : arr;
            if (value != null) result.helpers = value;
            break;
          }
          case 2: {
            if ((object)result == null) { result = new global::WelriMex.Logic.HelperEncdInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            System.DateTime value;
            // The DateTime is decoded by BclHelpers.ReadDateTime, the counterpart of the
            // WriteDateTime call in the HelperEncdInfo Write, and it overwrites expire outright.
            value = global::ProtoBuf.BclHelpers.ReadDateTime(source);
            result.expire = value;
            break;
          }
          case 3: {
            if ((object)result == null) { result = new global::WelriMex.Logic.HelperEncdInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            int value;
            value = source.ReadInt32();
            result.refreshCount = value;
            break;
          }
          default: {
            if ((object)result == null) { result = new global::WelriMex.Logic.HelperEncdInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            source.SkipField();
            break;
          }
        }
      }
      if ((object)result == null) { result = new global::WelriMex.Logic.HelperEncdInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
      return result;
    }

    /// <summary>
    /// Encodes a HelperInfo: uid (field 1), nickname (field 2), a nested profileMonster (field 3),
    /// helperType (field 4) and a nested equipInfo (field 5). The nested records use the Write
    /// overloads for their members' types.
    /// </summary>
    private static void Write(global::WelriMex.Logic.HelperInfo obj, global::ProtoBuf.ProtoWriter dest)
    {
      if ((object)obj.GetType() != typeof(global::WelriMex.Logic.HelperInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.HelperInfo), obj.GetType());
      do {
        ulong value = obj.uid;
        if (value != default(ulong)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt64(value, dest);
        }
      } while(false);
      do {
        var value = obj.nickname;
        // Only a null nickname is skipped. An empty string is still written as a header with zero
        // length.
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.ProtoWriter.WriteString(value, dest);
        }
      } while(false);
      // The nested profile record is written only when present, bracketed by StartSubItem and
      // EndSubItem like every other sub-message here.
      if (obj.profileMonster != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
        var token = global::ProtoBuf.ProtoWriter.StartSubItem(obj.profileMonster, dest);
        Write(obj.profileMonster, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
      do {
        int value = obj.helperType;
        if (value != default(int)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        }
      } while(false);
      // equipInfo follows the same pattern, under field 5 with tag (5 << 3) | 2 = 42.
      if (obj.equipInfo != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
        var token = global::ProtoBuf.ProtoWriter.StartSubItem(obj.equipInfo, dest);
        Write(obj.equipInfo, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }

    /// <summary>
    /// Decodes a HelperInfo. The HelperEncdInfo Read calls it once per list element with a null
    /// obj, so each call there returns a new instance.
    /// </summary>
    private static global::WelriMex.Logic.HelperInfo Read(global::WelriMex.Logic.HelperInfo obj, global::ProtoBuf.ProtoReader source)
    {
      global::WelriMex.Logic.HelperInfo result = obj;
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        switch (fieldNumber) {
          case 1: {
            if ((object)result == null) { result = new global::WelriMex.Logic.HelperInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            ulong value;
            value = source.ReadUInt64();
            result.uid = value;
            break;
          }
          case 2: {
            if ((object)result == null) { result = new global::WelriMex.Logic.HelperInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            string value;
            value = source.ReadString();
            if (value != null) result.nickname = value;
            break;
          }
          case 3: {
            if ((object)result == null) { result = new global::WelriMex.Logic.HelperInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            var object2 = result.profileMonster;
            var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
            // The existing profileMonster, or null, is passed down, so the nested Read either
            // merges into it or creates a new one.
            var value = Read(object2, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
            if (value != null) result.profileMonster = value;
            break;
          }
          case 4: {
            if ((object)result == null) { result = new global::WelriMex.Logic.HelperInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            int value;
            value = source.ReadInt32();
            result.helperType = value;
            break;
          }
          case 5: {
            if ((object)result == null) { result = new global::WelriMex.Logic.HelperInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            var object2 = result.equipInfo;
            var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var value = Read(object2, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
            // As with profileMonster, equipInfo is replaced only by a non-null result. Existing
            // data survives a field-5 entry that decodes to nothing.
            if (value != null) result.equipInfo = value;
            break;
          }
          default: {
            if ((object)result == null) { result = new global::WelriMex.Logic.HelperInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            source.SkipField();
            break;
          }
        }
      }
      if ((object)result == null) { result = new global::WelriMex.Logic.HelperInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
      return result;
    }

    /// <summary>
    /// Encodes an ItemInfo as two UInt32 varints. For example, dataId = 5 and count = 0 produce
    /// only the bytes 0x08 0x05, because a zero count is omitted.
    /// </summary>
    private static void Write(global::WelriMex.Logic.ItemInfo obj, global::ProtoBuf.ProtoWriter dest)
    {
      if ((object)obj.GetType() != typeof(global::WelriMex.Logic.ItemInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.ItemInfo), obj.GetType());
      do {
        uint value = obj.dataId;
        if (value != default(uint)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
        }
      } while(false);
      do {
        uint value = obj.count;
        if (value != default(uint)) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
        }
      } while(false);
    }

    /// <summary>
    /// Reverses the ItemInfo Write. Decoding 0x08 0x05 into a new instance gives dataId = 5 and
    /// count = 0, the default, since field 2 is absent.
    /// </summary>
    private static global::WelriMex.Logic.ItemInfo Read(global::WelriMex.Logic.ItemInfo obj, global::ProtoBuf.ProtoReader source)
    {
      global::WelriMex.Logic.ItemInfo result = obj;
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        switch (fieldNumber) {
          case 1: {
            if ((object)result == null) { result = new global::WelriMex.Logic.ItemInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            uint value;
            value = source.ReadUInt32();
            result.dataId = value;
            break;
          }
          case 2: {
            if ((object)result == null) { result = new global::WelriMex.Logic.ItemInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            uint value;
            value = source.ReadUInt32();
            result.count = value;
            break;
          }
          default: {
            if ((object)result == null) { result = new global::WelriMex.Logic.ItemInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
            source.SkipField();
            break;
          }
        }
      }
      // As in every Read here, a message with no fields still returns an instance rather than
      // null.
      if ((object)result == null) { result = new global::WelriMex.Logic.ItemInfo(); global::ProtoBuf.ProtoReader.NoteObject(result, source); }
      return result;
    }
  }

#pragma warning restore 1591
