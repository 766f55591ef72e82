/*
 * Converts several message classes to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader. Each Write method emits one field header and value per member,
 * skipping numbers equal to zero, false booleans and null strings or lists. Each Read method loops
 * over field headers, creates the object the first time any header arrives, and fills members by
 * matching the same field numbers its Write counterpart uses. StoreSummonInfo carries a repeated
 * field of StoreSummonStockInfo messages. Its Write and Read wrap each element in a
 * length-delimited sub-item and hand it to that type's own Write or Read overload.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

public sealed partial class ProtobufSerializer : TypeModel
{
  /// <summary>
  /// Merges fields 1 to 12 into the given instance, or into a new one when null is passed. A member
  /// whose field is absent from the input keeps its existing or constructor value. For example, a
  /// uid of zero is never written by a matching writer, so it is never assigned here.
  /// </summary>
  static global::WelriMex.Logic.RewardContentInfo Read(global::WelriMex.Logic.RewardContentInfo instance, global::ProtoBuf.ProtoReader source)
  {
    int field;
    // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which ends
    // the loop. Any positive value is the field number, and the reader keeps the wire type for the
    // typed read that follows.
    while ((field = source.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
        {
          // Every branch, default included, creates and notes the object before reading. A message
          // made only of unknown fields therefore still yields the same registered instance as one
          // with known fields.
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          instance.uid = source.ReadUInt64();
          break;
        }
        case 2:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          instance.giveType = source.ReadUInt32();
          break;
        }
        case 3:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          instance.giveValue = source.ReadUInt32();
          break;
        }
        case 4:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          instance.rewardType = source.ReadUInt32();
          break;
        }
        case 5:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          instance.rewardId = source.ReadUInt32();
          break;
        }
        case 6:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          instance.rewardAmount = source.ReadUInt32();
          break;
        }
        case 7:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          instance.mail = source.ReadUInt32();
          break;
        }
        case 8:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          // The value comes back as a signed 64-bit varint, so a negative timestamp takes a full
          // ten bytes on the wire.
          instance.insertDate = source.ReadInt64();
          break;
        }
        case 9:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          instance.lastCheck = source.ReadInt64();
          break;
        }
        case 10:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          instance.packageId = source.ReadUInt32();
          break;
        }
        case 11:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          // A zero-length string field is not null, so it overwrites the member. The null guard
          // only keeps an earlier value if the reader hands back null.
          var processId = source.ReadString();
          if (processId != null) instance.processId = processId;
          break;
        }
        case 12:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          // The member is read as a 64-bit unsigned varint. Values above uint range survive
          // intact, unlike the UInt32 fields around it.
          instance.rewardContentIndex = source.ReadUInt64();
          break;
        }
        default:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
          // Field numbers this method does not know are skipped according to their wire type. Data
          // from a sender with a larger schema can then still be read without failing.
          source.SkipField();
          break;
        }
      }
    }
    // Reached only when the loop saw no field at all, for example an empty sub-item. The caller
    // then gets a fresh default object rather than null.
    if (instance == null) { instance = new global::WelriMex.Logic.RewardContentInfo(); ProtoReader.NoteObject(instance, source); }
    return instance;
  }

  /// <summary>
  /// Writes fields 1 to 3 as varints, leaving out any that equal zero. For example, spinboardId 0,
  /// dataId 5 and level 0 produce only two bytes: header 0x10 (field 2 shifted left three, wire
  /// type 0) followed by 0x05.
  /// </summary>
  static void Write(global::WelriMex.Logic.SpinboardInfo instance, ProtoWriter dest)
  {
    // Only the exact type is accepted. A derived instance would lose whatever members it adds, so
    // TypeModel.ThrowUnexpectedSubtype raises instead of writing a partial message.
    if (instance.GetType() != typeof(global::WelriMex.Logic.SpinboardInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.SpinboardInfo), instance.GetType());
    ulong valspinboardId;
    valspinboardId = instance.spinboardId;
    if (valspinboardId != default(ulong))
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteUInt64(valspinboardId, dest);
    }
    uint valdataId;
    valdataId = instance.dataId;
    if (valdataId != default(uint))
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valdataId, dest);
    }
    uint vallevel;
    vallevel = instance.level;
    if (vallevel != default(uint))
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(vallevel, dest);
    }
  }

  /// <summary>
  /// Mirrors the SpinboardInfo writer's field numbers 1 to 3. An instance passed in is updated in
  /// place, and fields absent from the input leave its members untouched.
  /// </summary>
  static global::WelriMex.Logic.SpinboardInfo Read(global::WelriMex.Logic.SpinboardInfo instance, global::ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.SpinboardInfo(); ProtoReader.NoteObject(instance, source); }
          instance.spinboardId = source.ReadUInt64();
          break;
        }
        case 2:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.SpinboardInfo(); ProtoReader.NoteObject(instance, source); }
          instance.dataId = source.ReadUInt32();
          break;
        }
        case 3:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.SpinboardInfo(); ProtoReader.NoteObject(instance, source); }
          instance.level = source.ReadUInt32();
          break;
        }
        default:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.SpinboardInfo(); ProtoReader.NoteObject(instance, source); }
          source.SkipField();
          break;
        }
      }
    }
    if (instance == null) { instance = new global::WelriMex.Logic.SpinboardInfo(); ProtoReader.NoteObject(instance, source); }
    return instance;
  }

  /// <summary>
  /// Writes up to fourteen fields in ascending field-number order. Numbers go out as varints and
  /// are omitted at zero. Strings go out length-delimited whenever they are not null, so an empty
  /// name is still written as header 0x12 and a zero length byte.
  /// </summary>
  static void Write(global::WelriMex.Logic.StorePackageInfo instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(global::WelriMex.Logic.StorePackageInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.StorePackageInfo), instance.GetType());
    uint valpackageId;
    valpackageId = instance.packageId;
    if (valpackageId != default(uint))
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valpackageId, dest);
    }
    string valname;
    valname = instance.name;
    // Strings are tested against null rather than a default value. This keeps an empty string on
    // the wire, where a reader sets it instead of keeping its own value.
    if (valname != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
      ProtoWriter.WriteString(valname, dest);
    }
    string valdesc;
    valdesc = instance.desc;
    if (valdesc != null)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
      ProtoWriter.WriteString(valdesc, dest);
    }
    uint valtabType;
    valtabType = instance.tabType;
    if (valtabType != default(uint))
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valtabType, dest);
    }
    uint valbuyType;
    valbuyType = instance.buyType;
    if (valbuyType != default(uint))
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valbuyType, dest);
    }
    uint valbuyValue;
    valbuyValue = instance.buyValue;
    if (valbuyValue != default(uint))
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valbuyValue, dest);
    }
    uint valbuyCount;
    valbuyCount = instance.buyCount;
    if (valbuyCount != default(uint))
    {
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valbuyCount, dest);
    }
    string valproductImg;
    valproductImg = instance.productImg;
    if (valproductImg != null)
    {
      ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
      ProtoWriter.WriteString(valproductImg, dest);
    }
    string valpopupImg;
    valpopupImg = instance.popupImg;
    if (valpopupImg != null)
    {
      ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
      ProtoWriter.WriteString(valpopupImg, dest);
    }
    long valstartTimestamp;
    valstartTimestamp = instance.startTimestamp;
    // A start timestamp of exactly zero is not written and cannot be told apart from an absent one
    // on reading. Negative values are written as ten-byte varints.
    if (valstartTimestamp != default(long))
    {
      ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
      ProtoWriter.WriteInt64(valstartTimestamp, dest);
    }
    long valendTimestamp;
    valendTimestamp = instance.endTimestamp;
    if (valendTimestamp != default(long))
    {
      ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
      ProtoWriter.WriteInt64(valendTimestamp, dest);
    }
    long valavailableTimestamp;
    valavailableTimestamp = instance.availableTimestamp;
    if (valavailableTimestamp != default(long))
    {
      ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
      ProtoWriter.WriteInt64(valavailableTimestamp, dest);
    }
    // The id is sent as field 13 only when nonzero, which matches case 13 in the reader below.
    uint valiapId;
    valiapId = instance.iapId;
    if (valiapId != default(uint))
    {
      ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valiapId, dest);
    }
    uint valpriority;
    valpriority = instance.priority;
    if (valpriority != default(uint))
    {
      ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valpriority, dest);
    }
  }

  /// <summary>
  /// Fills StorePackageInfo from the same field numbers its writer uses, 1 to 14. String fields
  /// keep their earlier values when the reader returns null, and unknown fields are skipped.
  /// </summary>
  static global::WelriMex.Logic.StorePackageInfo Read(global::WelriMex.Logic.StorePackageInfo instance, global::ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          instance.packageId = source.ReadUInt32();
          break;
        }
        case 2:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          var name = source.ReadString();
          // The guard works the same way for every string member of this type: only a non-null
          // result replaces the current value.
          if (name != null) instance.name = name;
          break;
        }
        case 3:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          var desc = source.ReadString();
          if (desc != null) instance.desc = desc;
          break;
        }
        case 4:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          instance.tabType = source.ReadUInt32();
          break;
        }
        case 5:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          instance.buyType = source.ReadUInt32();
          break;
        }
        case 6:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          instance.buyValue = source.ReadUInt32();
          break;
        }
        case 7:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          instance.buyCount = source.ReadUInt32();
          break;
        }
        case 8:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          var productImg = source.ReadString();
          if (productImg != null) instance.productImg = productImg;
          break;
        }
        case 9:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          var popupImg = source.ReadString();
          if (popupImg != null) instance.popupImg = popupImg;
          break;
        }
        case 10:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          instance.startTimestamp = source.ReadInt64();
          break;
        }
        case 11:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          instance.endTimestamp = source.ReadInt64();
          break;
        }
        case 12:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          // Field 12 is read as a signed varint, matching WriteInt64 in the writer. Reading it
          // with an unsigned call would misread negative values.
          instance.availableTimestamp = source.ReadInt64();
          break;
        }
        case 13:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          instance.iapId = source.ReadUInt32();
          break;
        }
        case 14:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          instance.priority = source.ReadUInt32();
          break;
        }
        default:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
          source.SkipField();
          break;
        }
      }
    }
    if (instance == null) { instance = new global::WelriMex.Logic.StorePackageInfo(); ProtoReader.NoteObject(instance, source); }
    return instance;
  }

  /// <summary>
  /// Writes three fields and omits zero values. availableTime is a signed 64-bit varint, so it
  /// pairs with ReadInt64 in the matching reader.
  /// </summary>
  static void Write(global::WelriMex.Logic.StoreSummonFreeInfo instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(global::WelriMex.Logic.StoreSummonFreeInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.StoreSummonFreeInfo), instance.GetType());
    uint valstoreSummonId;
    valstoreSummonId = instance.storeSummonId;
    if (valstoreSummonId != default(uint))
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valstoreSummonId, dest);
    }
    uint valbutton;
    valbutton = instance.button;
    if (valbutton != default(uint))
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valbutton, dest);
    }
    long valavailableTime;
    valavailableTime = instance.availableTime;
    if (valavailableTime != default(long))
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteInt64(valavailableTime, dest);
    }
  }

  /// <summary>
  /// Mirrors the StoreSummonFreeInfo writer's field numbers 1 to 3. An instance passed in is
  /// updated in place, and fields absent from the input leave its members untouched.
  /// </summary>
  static global::WelriMex.Logic.StoreSummonFreeInfo Read(global::WelriMex.Logic.StoreSummonFreeInfo instance, global::ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonFreeInfo(); ProtoReader.NoteObject(instance, source); }
          instance.storeSummonId = source.ReadUInt32();
          break;
        }
        case 2:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonFreeInfo(); ProtoReader.NoteObject(instance, source); }
          instance.button = source.ReadUInt32();
          break;
        }
        case 3:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonFreeInfo(); ProtoReader.NoteObject(instance, source); }
          instance.availableTime = source.ReadInt64();
          break;
        }
        default:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonFreeInfo(); ProtoReader.NoteObject(instance, source); }
          source.SkipField();
          break;
        }
      }
    }
    if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonFreeInfo(); ProtoReader.NoteObject(instance, source); }
    return instance;
  }

  /// <summary>
  /// The stock list is written as a repeated field 2, with one length-delimited record per element
  /// and no packing. An empty list emits nothing, so on reading it looks the same as a null list
  /// and leaves the target's list as it was.
  /// </summary>
  static void Write(global::WelriMex.Logic.StoreSummonInfo instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(global::WelriMex.Logic.StoreSummonInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.StoreSummonInfo), instance.GetType());
    uint valstoreId;
    valstoreId = instance.storeId;
    if (valstoreId != default(uint))
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valstoreId, dest);
    }
    List<global::WelriMex.Logic.StoreSummonStockInfo> valstockList;
    valstockList = instance.stockList;
    if (valstockList != null)
    {
      List<global::WelriMex.Logic.StoreSummonStockInfo> list = valstockList;
      // Elements are written in list order, and the reader appends them in the same order. A null
      // element leads to an exception, at the latest when Write calls GetType on it.
      foreach (var subItem in list)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        // StartSubItem and EndSubItem must bracket the nested Write call, because the token ties
        // the length prefix to the bytes written in between. Writing outside that pair would
        // corrupt the framing of the following fields.
        var token = ProtoWriter.StartSubItem(subItem, dest);
        Write(subItem, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
    }
    long valstartTimestamp;
    valstartTimestamp = instance.startTimestamp;
    if (valstartTimestamp != default(long))
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteInt64(valstartTimestamp, dest);
    }
    long valendTimestamp;
    valendTimestamp = instance.endTimestamp;
    if (valendTimestamp != default(long))
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
      ProtoWriter.WriteInt64(valendTimestamp, dest);
    }
    uint valpriority;
    valpriority = instance.priority;
    if (valpriority != default(uint))
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valpriority, dest);
    }
    uint valbuttonNum;
    valbuttonNum = instance.buttonNum;
    if (valbuttonNum != default(uint))
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valbuttonNum, dest);
    }
    uint valproductType;
    valproductType = instance.productType;
    if (valproductType != default(uint))
    {
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valproductType, dest);
    }
    // Fields 8 and 9 follow the list on the wire. A reader that meets field 2 out of order still
    // handles it, because each occurrence re-enters its case.
    string valname;
    valname = instance.name;
    if (valname != null)
    {
      ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
      ProtoWriter.WriteString(valname, dest);
    }
    string valpromoImg;
    valpromoImg = instance.promoImg;
    if (valpromoImg != null)
    {
      ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
      ProtoWriter.WriteString(valpromoImg, dest);
    }
  }

  /// <summary>
  /// Fills StoreSummonInfo from fields 1 to 9. Repeated field 2 is appended to the instance's
  /// existing stockList rather than replacing it, so reading into a populated object adds to its
  /// stock entries.
  /// </summary>
  static global::WelriMex.Logic.StoreSummonInfo Read(global::WelriMex.Logic.StoreSummonInfo instance, global::ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonInfo(); ProtoReader.NoteObject(instance, source); }
          instance.storeId = source.ReadUInt32();
          break;
        }
        case 2:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonInfo(); ProtoReader.NoteObject(instance, source); }
          // oldstockList becomes the list that items are added to. listValstockList remembers what
          // the instance held before, so the end of this case can tell whether a new list was
          // made.
          List<global::WelriMex.Logic.StoreSummonStockInfo> oldstockList = instance.stockList;
          List<global::WelriMex.Logic.StoreSummonStockInfo> listValstockList = oldstockList;
          if (oldstockList == null) oldstockList = new List<global::WelriMex.Logic.StoreSummonStockInfo>();
          // The current field number, 2, is kept so the do-while below can consume any directly
          // following field-2 records in one pass.
          var allowedField = source.FieldNumber;
          do
          {
            var token = ProtoReader.StartSubItem(source);
            // Passing null makes the nested Read create each element fresh. Its fields come only
            // from the bytes between StartSubItem and EndSubItem.
            var newItem = ProtobufSerializer.Read((global::WelriMex.Logic.StoreSummonStockInfo)null, source);
            ProtoReader.EndSubItem(token, source);
            oldstockList.Add(newItem);
          }
          while (source.TryReadFieldHeader(allowedField));
          // If the instance already had a list, items went into it in place, so the result is null
          // and no assignment is made. If stockList was null, the new list differs from the
          // remembered null and is stored on the instance.
          listValstockList = (object)oldstockList == (object)listValstockList ? null : oldstockList;
          if (listValstockList != null) instance.stockList = listValstockList;
          break;
        }
        case 3:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonInfo(); ProtoReader.NoteObject(instance, source); }
          instance.startTimestamp = source.ReadInt64();
          break;
        }
        case 4:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonInfo(); ProtoReader.NoteObject(instance, source); }
          instance.endTimestamp = source.ReadInt64();
          break;
        }
        case 5:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonInfo(); ProtoReader.NoteObject(instance, source); }
          instance.priority = source.ReadUInt32();
          break;
        }
        case 6:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonInfo(); ProtoReader.NoteObject(instance, source); }
          instance.buttonNum = source.ReadUInt32();
          break;
        }
        case 7:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonInfo(); ProtoReader.NoteObject(instance, source); }
          instance.productType = source.ReadUInt32();
          break;
        }
        case 8:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonInfo(); ProtoReader.NoteObject(instance, source); }
          var name = source.ReadString();
          if (name != null) instance.name = name;
          break;
        }
        case 9:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonInfo(); ProtoReader.NoteObject(instance, source); }
          var promoImg = source.ReadString();
          if (promoImg != null) instance.promoImg = promoImg;
          break;
        }
        default:
        {
          if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonInfo(); ProtoReader.NoteObject(instance, source); }
          source.SkipField();
          break;
        }
      }
    }
    // Reached only when no field was read, giving the caller an empty StoreSummonInfo whose
    // stockList is whatever its constructor sets.
    if (instance == null) { instance = new global::WelriMex.Logic.StoreSummonInfo(); ProtoReader.NoteObject(instance, source); }
    return instance;
  }

  /// <summary>
  /// Writes five fields and omits any equal to zero or false. The nested instances written by the
  /// StoreSummonInfo writer pass through this method between its StartSubItem and EndSubItem calls.
  /// </summary>
  static void Write(global::WelriMex.Logic.StoreSummonStockInfo instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(global::WelriMex.Logic.StoreSummonStockInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.StoreSummonStockInfo), instance.GetType());
    uint valcostType;
    valcostType = instance.costType;
    if (valcostType != default(uint))
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valcostType, dest);
    }
    uint valcostValue;
    valcostValue = instance.costValue;
    if (valcostValue != default(uint))
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valcostValue, dest);
    }
    uint valbutton;
    valbutton = instance.button;
    if (valbutton != default(uint))
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(valbutton, dest);
    }
    bool valfreeable;
    valfreeable = instance.freeable;
    // Only true is written, as field 4 with varint value 1. False produces no bytes, so a reader
    // keeps its own value for freeable.
    if (valfreeable != default(bool))
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
      ProtoWriter.WriteBoolean(valfreeable, dest);
    }
    long valfreeAvaialableTimestamp;
    valfreeAvaialableTimestamp = instance.freeAvaialableTimestamp;
    // The timestamp goes out as field 5 in signed varint form only when it is nonzero, which makes
    // a zero value and an absent one identical on the wire.
    if (valfreeAvaialableTimestamp != default(long))
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
      ProtoWriter.WriteInt64(valfreeAvaialableTimestamp, dest);
    }
  }
}
