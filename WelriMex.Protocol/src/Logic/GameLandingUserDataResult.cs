/*
 * Bundles a user's full game state into one result message. It covers basic info, characters,
 * items, dungeon clears, posts, monster cards and decks, buffs, tutorials, skills, boards,
 * infinite mode, equipment, card collections, events, purchases and claimed rewards. The 21
 * members use tags 1 to 21 with none skipped, and Encode serializes them all in one call through
 * ProtobuffUtil.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using WelriMex.Network;
using WelriMex.Data;

namespace WelriMex.Logic
{
  [ProtoContract]
  public class GameLandingUserDataResult : IMessage
  {
    public MessageType Type { get { return MessageType.kGameLandingUserDataResult; } }

    [ProtoMember(1)]
    public UserBasicInfo userInfo;


    [ProtoMember(2)]
    public List<CharacterInfo> characterInfos;

    [ProtoMember(3)]
    public List<ItemInfo> itemInfos;

    [ProtoMember(4)]
    public List<DungeonClearInfo> dungeonClearInfos;


    [ProtoMember(5)]
    public List<PostInfo> postInfos;

    [ProtoMember(6)]
    public List<MonsterCardInfo> monsterCardInfos;

    [ProtoMember(7)]
    public List<MonsterCardDeckInfo> monsterCardDeckInfos;

    [ProtoMember(8)]
    public List<BuffInfo> userBuffInfos;

    /// <summary>
    /// The three BuffInfo lists at tags 8, 9 and 10 share one element type. Only their tags tell
    /// them apart, so swapping two tags silently swaps the lists.
    /// </summary>
    [ProtoMember(9)]
    public List<BuffInfo> guildBuffInfos;

    /// <summary>
    /// From tag 11 onward, each member has a numbered comment counting from 1. That count runs ten
    /// below its ProtoMember tag.
    /// </summary>
    [ProtoMember(10)]
    public List<BuffInfo> globalBuffInfos;

    //1 튜토리얼 인포
    [ProtoMember(11)]
    public List<TutorialInfo> tutorialInfos;

    //2 유저 스킬리스트
    [ProtoMember(12)]
    public List<UserSkillInfo> userSkillInfos;

    //3 보드 고유 정보
    [ProtoMember(13)]
    public List<SpinboardInfo> spinboardInfos;

    //4 무한모드 정보
    [ProtoMember(14)]
    public BattleInfiniteInfo battleInfiniteInfo;

    //5 장비 정보
    [ProtoMember(15)]
    public List<EquipmentInfo> equipmentInfos;

    //6 몬스터 카드 개인 도감
    [ProtoMember(16)]
    public List<MonsterCardCollectionInfo> monsterCardCollectionInfos;

    //7 몬스터 카드 개인 도감 레벨
    [ProtoMember(17)]
    public List<MonsterCardCollectionLevelInfo> monsterCardCollectionLevelInfos;

    //8 일반이벤트
    [ProtoMember(18)]
    public List<TimeEventInfo> timeEventInfos;

    //9 구입한 패키지 정보
    [ProtoMember(19)]
    public List<PackagePurchaseInfo> purchasedIAPInfos;

    //10 획득한 에피소드 클리어 보상 정보
    [ProtoMember(20)]
    public List<EpisodeClearRewardInfo> episodeClearRewardInfos;

    //11 WordCollect 이벤트 보상 정보
    [ProtoMember(21)]
    public List<EventWordCollectRewardInfo> eventWordCollectRewardInfos;

    /// <summary>
    /// Every list is written in this one call, so the encoded size grows with the user's item,
    /// card, post and equipment counts.
    /// </summary>
    public byte[] Encode()
    {
      return ProtobuffUtil<GameLandingUserDataResult>.Serialize(this);
    }
  }
}
