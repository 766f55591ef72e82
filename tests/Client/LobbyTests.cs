using System;
using System.Collections.Generic;
using DCClient.Data;
using WelriMex.Data;
using WelriMex.Logic;
using Xunit;

/// <summary>
/// The user-state bags the lobby screens read, filled the way UserManager fills them from the
/// landing data the server sends (decoded with the client's own serializer), over small item,
/// equipment and monster card tables in a data folder.
/// </summary>
[Collection("EnginePlayer")]
public class LobbyTests
{
    static string i(string key, int value) { return "<key>" + key + "</key><integer>" + value + "</integer>"; }
    static string s(string key, string value = "") { return "<key>" + key + "</key><string>" + value + "</string>"; }
    static string d(string key, string body) { return "<key>" + key + "</key><dict>" + body + "</dict>"; }

    static string item(int use, int showInven) { return s("name", "item") + i("use", use) + s("resource") + s("desc") + i("price", 1) + i("stack", 99) + i("show_inven", showInven) + i("effect_ID", 0) + i("from", 0); }

    static string equipment(int grade)
    {
        return i("parts", 1) + i("grade", grade) + s("name", "sword") + s("resource") + i("enhance", 0) + i("upgrade", 0) + i("enhance_ID", 0)
            + i("enhance_level_max", 10) + i("craft_ID", 0) + i("sell_price", 30) + i("ability1_ID", 0) + i("ability2_ID", 0) + i("ability3_ID", 0) + i("ability4_ID", 0);
    }

    static string monsterCard(int monsterId)
    {
        string grade = "<dict>" + i("grade", 1) + i("max_level", 10) + i("exp_table", 1) + i("atk_table", 1) + i("def_table", 1) + i("life_table", 1) + i("cost", 1)
            + i("grade_up_gold", 0) + i("leader_skill", 0) + i("passive_skill", 0) + i("active_skill", 0) + i("skill_level_max", 1) + i("feed_exp", 0)
            + i("feed_exp_inc", 0) + i("feed_gold", 0) + i("sell_price", 0) + i("equipment_table", 0) + "</dict>";
        return s("name", "card") + i("show_in_guide", 1) + i("symbol", 1) + i("base_grade", 1) + i("max_grade", 1) + s("texture") + s("portrait")
            + i("monster_id", monsterId) + i("base_equipment", 0) + s("assetname") + s("portraitassetname") + "<key>monster_card_grade</key><array>" + grade + "</array>";
    }

    // Items: 1 a consumable and 2 a material, both shown in the inventory; 3 a hidden plain item.
    static readonly Dictionary<string, string> s_tables = new Dictionary<string, string>
    {
        { "item", d("1", item(2, 1)) + d("2", item(3, 1)) + d("3", item(1, 0)) },
        { "equipment", d("50", equipment(1)) + d("51", equipment(2)) },
        { "monster_card", d("10", monsterCard(101)) + d("11", monsterCard(102)) },
    };

    static readonly object s_lock = new object();
    static bool s_loaded;

    /// <summary>
    /// Points the player at the test tables while the storages the bags read are built, once.
    /// </summary>
    static void loadTables()
    {
        lock (s_lock)
        {
            if (!s_loaded)
            {
                LogicDataFolder.Load("WelriMexLobbyTests", s_tables, () =>
                {
                    LogicDataManager manager = LogicDataManager.Instance;
                    Assert.NotNull(manager.ItemDataStorage.ItemDataDict);
                    Assert.NotNull(manager.EquipmentDataStorage.EquipmentDataDict);
                    Assert.NotNull(manager.MonsterCardDataStorage.MonsterCardDataDict);
                });
                s_loaded = true;
            }
        }
    }

    /// <summary>
    /// The landing data as it arrives: encoded by the server's model and decoded by the client's.
    /// </summary>
    static GameLandingUserDataResult landing(GameLandingUserDataResult sent)
    {
        return ProtobuffUtil<GameLandingUserDataResult>.Deserialize(ProtobuffUtil<GameLandingUserDataResult>.Serialize(sent));
    }

    static long timestamp(DateTime time) { return TimeUtility.GetUnixTimestamp(time); }

    [Fact]
    public void ItemBagStacksItemsAndKeepsEquipmentOrder()
    {
        loadTables();
        GameLandingUserDataResult data = landing(new GameLandingUserDataResult
        {
            itemInfos = new List<ItemInfo> { new ItemInfo { dataId = 2, count = 4 }, new ItemInfo { dataId = 1, count = 2 }, new ItemInfo { dataId = 2, count = 3 }, new ItemInfo { dataId = 3, count = 1 } },
            equipmentInfos = new List<EquipmentInfo> { new EquipmentInfo { equipId = 900, dataId = 50, level = 1 }, new EquipmentInfo { equipId = 901, dataId = 51, level = 2, equiped = true } },
        });

        UserItemBag bag = new UserItemBag();
        foreach (ItemInfo itemInfo in data.itemInfos)
        {
            bag.AddItem(itemInfo, false, false);
        }
        bag.AddUserEquipments(data.equipmentInfos);

        // One entry per data id: the two material stacks merge into 7.
        Assert.Equal(3, bag.Items.Count);
        Assert.Equal(7, bag.GetItemCount(2));
        Assert.IsType<MaterialItem>(bag.Items.Find(item => item.DataId == 2));
        Assert.IsType<ConsumableItem>(bag.Items.Find(item => item.DataId == 1));
        Assert.Equal(2, bag.InventoryItems.Count);
        Assert.True(bag.IsEnoughMaterials(new List<Tuple<int, int>> { Tuple.Create(2, 3), Tuple.Create(0, 99) }, 2));

        // Equipped gear is not in the inventory; an upgraded piece keeps its place in the order.
        Assert.Single(bag.InventoryEquipments);
        bag.AddAndUpdateEquipment(new EquipmentInfo { equipId = 900, dataId = 50, level = 5 });
        Assert.Equal(new ulong[] { 900, 901 }, bag.Equipments.ConvertAll(equipment => equipment.EquipmentId).ToArray());
        Assert.Equal(5, bag.FindEquipment(900).Level);

        // Spending more material than the stack holds empties it, and it is no longer enough.
        bag.RemoveItem(2, 10);
        Assert.Equal(0, bag.GetItemCount(2));
        Assert.False(bag.EnoughItems(2, 1));
        Assert.Null(bag.FindEquipment(12345));
    }

    [Fact]
    public void MonsterCardBagPutsDeckCardsFirstAndLeavesUnknownSlotsEmpty()
    {
        loadTables();
        GameLandingUserDataResult data = landing(new GameLandingUserDataResult
        {
            monsterCardInfos = new List<MonsterCardInfo>
            {
                new MonsterCardInfo { cardId = 1, dataId = 10, grade = 1, level = 1 },
                new MonsterCardInfo { cardId = 2, dataId = 11, grade = 1, level = 3, explore = 77 },
                new MonsterCardInfo { cardId = 3, dataId = 10, grade = 1, level = 10 },
            },
            monsterCardDeckInfos = new List<MonsterCardDeckInfo>
            {
                new MonsterCardDeckInfo { deckId = 1, symbol = 1, cardId = 3 },
                new MonsterCardDeckInfo { deckId = 1, symbol = 2, cardId = 0 },
                new MonsterCardDeckInfo { deckId = 1, symbol = 3, cardId = 999 },
            },
        });

        UserMonsterCardBag bag = new UserMonsterCardBag();
        bag.InitializeMonsterCards();
        bag.AddMonsterCardList(data.monsterCardInfos, false);
        bag.InitializeMonsterCardDeck(data.monsterCardDeckInfos);

        // The card in a deck moves to the front; the others keep the server's order.
        Assert.Equal(new ulong[] { 3, 1, 2 }, bag.MonsterCards.ConvertAll(card => card.UniqueId).ToArray());
        Assert.Equal(2, bag.MonsterCardCollectionInfoList.Count);
        // Every slot is listed, empty ones as null.
        Assert.Equal(3UL, Assert.Single(bag.GetMonsterCardsInAllDecks().FindAll(card => card != null)).UniqueId);
        Assert.Equal(2UL, Assert.Single(bag.FindExploreMonsterCards(77)).UniqueId);
        Assert.True(bag.FindMonsterCard(3).IsMaxLevel());

        // A card sent again is replaced but keeps its sequence.
        int sequence = bag.FindMonsterCard(1).Sequence;
        bag.AddMonsterCard(new MonsterCardInfo { cardId = 1, dataId = 10, grade = 1, level = 4 }, false);
        Assert.Equal((4, sequence), (bag.FindMonsterCard(1).Level, bag.FindMonsterCard(1).Sequence));

        // A deck slot naming a card the player doesn't own stays empty; unknown ids answer 0.
        Assert.Null(bag.MonsterCardDecks[1][3]);
        Assert.Equal(0, bag.GetMonsterCardDataId(999));

        // A card whose grade has no skills is set to a grade: its level and exp start again.
        ClientMonsterCard regraded = bag.FindMonsterCard(2);
        regraded.ChangeGrade(1);
        Assert.Equal((1, 0), (regraded.Level, regraded.Exp));
    }

    [Fact]
    public void PostBagListsNewestFirstAndReplacesPostsSentAgain()
    {
        DateTime now = DateTime.UtcNow;
        GameLandingUserDataResult data = landing(new GameLandingUserDataResult
        {
            postInfos = new List<PostInfo>
            {
                new PostInfo { postId = 1, title = "old", expireDateTimestamp = timestamp(now.AddDays(3)), reward = new RewardInfo { rewardType = 2, amount = 100 } },
                new PostInfo { postId = 3, title = "new", expireDateTimestamp = timestamp(now.AddDays(1)), reward = new RewardInfo { rewardType = 11, typeId = 2, amount = 1 } },
            },
        });

        UserPostBag bag = new UserPostBag();
        foreach (PostInfo post in data.postInfos)
        {
            bag.AddAndUpdatePost(post, false);
        }
        Assert.Equal(new ulong[] { 3, 1 }, bag.PostBox.ConvertAll(post => post.postId).ToArray());

        // A post sent again replaces the stored one instead of doubling it.
        bag.AddAndUpdatePost(new PostInfo { postId = 3, title = "new again", expireDateTimestamp = timestamp(now.AddDays(1)) }, false);
        Assert.Equal(2, bag.PostBox.Count);
        Assert.Equal("new again", bag.PostBox.Find(post => post.postId == 3).title);

        // Removing a post the box doesn't hold changes nothing.
        bag.RemovePost(42);
        Assert.Equal(2, bag.PostBox.Count);
    }
}
