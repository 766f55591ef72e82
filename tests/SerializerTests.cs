/*
 * Checks a precompiled ProtobufSerializer model against protobuf-net's runtime model. RoundTrip
 * writes a message with the precompiled model, requires the bytes to equal
 * ProtobuffUtil<T>.Serialize of the same message, and reads them back with the precompiled model.
 * The tests use nested lists, values past 32 bits, negative longs, unset fields and lists, and a
 * subtype the model does not know, which must be refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WelriMex.Data;
using WelriMex.Logic;
using Xunit;

public class SerializerTests
{
	/// <summary>
	/// A single instance shared by every test in the class.
	/// </summary>
	private static readonly ProtobufSerializer m_model = new ProtobufSerializer();

	// Writes with the precompiled model, checks the bytes against protobuf-net's runtime model, reads them back.
	private static T RoundTrip<T>(T message)
	{
		byte[] bytes;
		using (var ms = new MemoryStream())
		{
			m_model.Serialize(ms, message);
			bytes = ms.ToArray();
		}
		// Byte-for-byte equality means field numbers, wire types and field order all match the
		// runtime model, not just the values that are read back.
		Assert.Equal(ProtobuffUtil<T>.Serialize(message), bytes);
		using (var ms = new MemoryStream(bytes))
		{
			// No existing instance is passed, so the model builds a new T.
			return (T)m_model.Deserialize(ms, null, typeof(T));
		}
	}

	[Fact]
	public void LandingDataMatchesRuntimeModelAndReadsBack()
	{
		// 7UL << 40 needs more than 32 bits, and the negative staminaLastCheckTimestamp and
		// lastClearTime check how signed longs are encoded.
		var back = RoundTrip(new GameLandingUserDataResult
		{
			userInfo = new UserBasicInfo { uid = 7UL << 40, nickname = "dc", level = 12, staminaLastCheckTimestamp = -5 },
			characterInfos = new List<CharacterInfo> { new CharacterInfo { characterId = 1, dataId = 101 }, new CharacterInfo { characterId = 2, dataId = 102 } },
			userBuffInfos = new List<BuffInfo> { new BuffInfo { buffId = 9, expireDateTimestamp = 1700000000000, icon = "b" } },
			battleInfiniteInfo = new BattleInfiniteInfo { lastClearLevel = 30, lastClearTime = -1 },
		});
		Assert.Equal((7UL << 40, "dc", 12u, -5L), (back.userInfo.uid, back.userInfo.nickname, back.userInfo.level, back.userInfo.staminaLastCheckTimestamp));
		Assert.Equal(new ulong[] { 1, 2 }, back.characterInfos.ConvertAll(c => c.characterId));
		Assert.Equal(102u, back.characterInfos[1].dataId);
		Assert.Equal((9UL, 1700000000000L, "b"), (back.userBuffInfos[0].buffId, back.userBuffInfos[0].expireDateTimestamp, back.userBuffInfos[0].icon));
		Assert.Equal((30u, -1L), (back.battleInfiniteInfo.lastClearLevel, back.battleInfiniteInfo.lastClearTime));
		// itemInfos was never set, so nothing was written for it and it reads back as null, not as
		// an empty list.
		Assert.Null(back.itemInfos);
	}

	[Fact]
	public void GuildAndDungeonMessagesMatchRuntimeModel()
	{
		var guilds = RoundTrip(new GuildDataResult { guildInfos = new List<GuildInfo> { new GuildInfo { guildId = 3, name = "g", createTimestamp = -2, point_weekly = 40 }, new GuildInfo { guildId = 4 } } });
		Assert.Equal((3UL, "g", -2L, 40u), (guilds.guildInfos[0].guildId, guilds.guildInfos[0].name, guilds.guildInfos[0].createTimestamp, guilds.guildInfos[0].point_weekly));
		Assert.Equal(4UL, guilds.guildInfos[1].guildId);

		var clear = RoundTrip(new DungeonClearRequest
		{
			instanceId = 9000000000UL, treasureBoxKey = -3, isSuccess = true,
			validationInfo = new DungeonValidationInfo { allHit = 5, hitList = new List<uint> { 1, 300 }, damageList = new List<uint> { 70000 } },
		});
		// freeRespin was left unset and reads back as its default, 0.
		Assert.Equal((9000000000UL, -3, true, 0u), (clear.instanceId, clear.treasureBoxKey, clear.isSuccess, clear.freeRespin));
		Assert.Equal(5u, clear.validationInfo.allHit);
		// As varints, 300 takes two bytes and 70000 takes three, so multi-byte packed values are
		// covered.
		Assert.Equal(new uint[] { 1, 300 }, clear.validationInfo.hitList);
		Assert.Equal(new uint[] { 70000 }, clear.validationInfo.damageList);
	}

	/// <summary>
	/// A subclass that the precompiled model has no entry for.
	/// </summary>
	private class DerivedGuildInfo : GuildInfo
	{
	}

	[Fact]
	public void UnexpectedSubtypeIsRefused()
	{
		var message = new GuildDataResult { guildInfos = new List<GuildInfo> { new DerivedGuildInfo() } };
		// Serializing a list that holds the subclass throws instead of writing it as a GuildInfo.
		var error = Assert.Throws<InvalidOperationException>(() => m_model.Serialize(new MemoryStream(), message));
		Assert.Contains("sub-type", error.Message);
	}
}
