/*
 * Checks that wire messages keep their fields through encoding and decoding: a request packed into
 * a MessagePacket and read back from its payload, a result encoded and decoded, base64url
 * conversions with null and malformed input, and DungeonInfo's DBEncode text. Each test builds a
 * value, encodes it, decodes it and compares it field by field.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;
using WelriMex.Logic;
using WelriMex.Network;
using Xunit;

public class ProtocolTests
{
    [Fact]
    public void RequestAndResultKeepTheirFieldsThroughProtobuffUtil()
    {
        // The instanceId is above the uint range (9000000000 > 4294967295) and treasureBoxKey is
        // negative, so a 64-bit field or a signed field that got narrowed would show up here.
        var request = new DungeonClearRequest { instanceId = 9000000000UL, treasureBoxKey = -3, isSuccess = true, freeRespin = 2 };
        var packet = MessagePacket.packMessage(request);
        // The packet's messageType carries the MessageType value of the request's kind.
        Assert.Equal((int)MessageType.kDungeonClearRequest, packet.messageType);
        var back = ProtobuffUtil<DungeonClearRequest>.Deserialize(packet.payload);
        Assert.Equal(9000000000UL, back.instanceId);
        Assert.Equal(-3, back.treasureBoxKey);
        Assert.True(back.isSuccess);
        Assert.Equal(2u, back.freeRespin);

        var result = new DungeonClearResult
        {
            earnedExp = 120,
            treasureBoxList = new List<RewardBoxInfo> { new RewardBoxInfo { rewardList = new List<RewardInfo> { new RewardInfo { rewardType = 2, typeId = 7, amount = 50, parameter = "p" } } } },
        };
        var decoded = ProtobuffUtil<DungeonClearResult>.Deserialize(result.Encode());
        Assert.Equal(120, decoded.earnedExp);
        var reward = Assert.Single(Assert.Single(decoded.treasureBoxList).rewardList);
        Assert.Equal((2, 7UL, 50, "p"), (reward.rewardType, reward.typeId, reward.amount, reward.parameter));
    }

    [Fact]
    public void Base64UrlRoundTripsAndRejectsBadInput()
    {
        byte[] data = { 0xfb, 0xff, 0x00, 0x10 };
        string url = HttpBinaryEncodingUtility.ToBase64UrlString(data);
        // Standard base64 of fb ff 00 10 is "+/8AEA=="; the url form maps '+' to '-' and '/' to
        // '_' and drops the padding, giving "-_8AEA".
        Assert.Equal("-_8AEA", url);
        Assert.Equal(data, HttpBinaryEncodingUtility.FromBase64UrlString(url));
        // Going back, three characters get one '=' so the length is a multiple of four.
        Assert.Equal("+/8=", HttpBinaryEncodingUtility.Base64FromUrlEncoding("-_8"));
        Assert.Null(HttpBinaryEncodingUtility.ToBase64UrlString(null));
        // Five characters leave one over a group of four, which base64 cannot encode; '*' is in
        // neither alphabet.
        Assert.Throws<FormatException>(() => HttpBinaryEncodingUtility.FromBase64UrlString("abcde"));
        Assert.Throws<FormatException>(() => HttpBinaryEncodingUtility.FromBase64UrlString("a*b="));
    }

    [Fact]
    public void DungeonInfoSurvivesDBEncodeAndBadTextDecodesToNull()
    {
        var info = new DungeonInfo { instanceId = 42, playType = -1, chapter = 3, stage = 5, waveList = new List<WaveInfo> { new WaveInfo { waveOrder = 1 } }, deckId = 2 };
        string text = info.DBEncode();
        // The stored text has no '=' padding.
        Assert.DoesNotContain("=", text);
        var back = DungeonInfo.DBDecode(text);
        Assert.Equal((42UL, -1, 3u, 5u, 2u), (back.instanceId, back.playType, back.chapter, back.stage, back.deckId));
        Assert.Equal(1, Assert.Single(back.waveList).waveOrder);
        // Empty or non-base64 text yields null instead of an exception.
        Assert.Null(DungeonInfo.DBDecode(""));
        Assert.Null(DungeonInfo.DBDecode("!!notbase64"));
    }
}
