/*
 * Static helpers for the client UI, grouped around guild levels and names, input validation,
 * localized time, reward and stat text, currency and portrait sprites, scale animations, camera
 * conversion and level or schedule gates for content. Most text comes from LogicDataManager's
 * string bag by key, and most thresholds come from its guild and global value tables. State shared
 * across calls is static: lazily built caches (word filter, regexes, portrait pack), one reusable
 * StringBuilder, and a dictionary that allows one running scale task per RectTransform. Guild name
 * checks combine CheckAllowStringType and the word filter, and the scale animation is driven by a
 * coroutine registered in that dictionary.
 */
using WelriMex.Data;
using WelriMex.Logic;
using DCClient.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using UnityEngine;
using PelbeLor.Library;

public class CommonDCUILogic {
	private static StringBuilder stringBuilder = new StringBuilder();

	/// <summary>
	/// Indexed by grade through GetGradeColor, so valid grades are 0 to 5; any other index throws
	/// IndexOutOfRangeException.
	/// </summary>
	private static Color[] m_gradeColor = {
		Color.gray,
		Color.white,
		new Color(0.2f, 0.3f, 1.0f),
		new Color(0.8f, 1.0f, 0.2f),
		new Color(1.0f, 0.2f, 1.0f),
		new Color(1.0f, 0.2f, 0.35f)
	};

	private static List<int> guildLevelExp;

	/// <summary>
	/// Walks up from level 1, paying each level's exp cost out of the points while a next level
	/// exists in the table. Keys must run without gaps from 1, because the current level is looked
	/// up directly. Example with costs 1:100 and 2:200 and levels 1 to 3: 250 pays 100 to reach
	/// level 2, and the remaining 150 can't pay 200, so the result is 2.
	/// </summary>
	public static int CalculateGuildLevel(uint point) {
		int guildLevel = 1;
		// The uint is reinterpreted as int, so values above int.MaxValue become negative and stay
		// at level 1.
		int tempExp = (int)point;

		// The loop stops at the highest level in the table, and any points still left there are
		// not spent.
		while (LogicDataManager.Instance.GuildDataStorage.GuildLevelDataDict.ContainsKey(guildLevel + 1)) {
			GuildLevelData guildLevelData = LogicDataManager.Instance.GuildDataStorage.GuildLevelDataDict[guildLevel];
			if (tempExp >= guildLevelData.exp) {
				tempExp -= guildLevelData.exp;
				++guildLevel;
			}
			else {
				break;
			}
		}

		return guildLevel;
	}

	/// <summary>
	/// Same walk as the single-argument overload, but it also returns the points left over inside
	/// the reached level. In the 250 example, currentPoint is 150.
	/// </summary>
	public static int CalculateGuildLevel(uint point, out int currentPoint) {
		int guildLevel = 1;
		int tempExp = (int)point;

		while (LogicDataManager.Instance.GuildDataStorage.GuildLevelDataDict.ContainsKey(guildLevel + 1)) {
			GuildLevelData guildLevelData = LogicDataManager.Instance.GuildDataStorage.GuildLevelDataDict[guildLevel];
			if (tempExp >= guildLevelData.exp) {
				tempExp -= guildLevelData.exp;
				++guildLevel;
			} else {
				break;
			}
		}

		currentPoint = tempExp;

		return guildLevel;
	}

	private static BadWordFilter m_badWordFilter = null;
	/// <summary>
	/// Built on first access from the prohibitable word list and reused afterwards, so words loaded
	/// later are not picked up.
	/// </summary>
	public static BadWordFilter BadWordFilter {
		get {
			if (m_badWordFilter == null) {
				m_badWordFilter = new BadWordFilter(LogicDataManager.Instance.WordFilterDataStorage.ProhibitableWords, "*");
			}
			return m_badWordFilter;
		}
	}

	public enum StringTypeError {
		Nothing,
		EmptyString,
		ShortLength,
		LongLength,
		UsingProhibitableWords,
		/// <summary>
		/// Count sits after the real values and can serve as the number of kinds.
		/// CheckAllowStringType never returns UsingProhibitableWords; callers check words
		/// separately.
		/// </summary>
		Count
	}

	/// <summary>
	/// Compares text.Length, which counts UTF-16 chars, against the bounds, and both bounds are
	/// inclusive. Example: "ab" with bounds 2 and 10 gives Nothing. With allowEmptyString set, an
	/// empty string still returns ShortLength whenever the minimum is above 0.
	/// </summary>
	public static StringTypeError CheckAllowStringType(string text, int minimumByteCount, int maximumByteCount, bool allowEmptyString = false) {
		if (!allowEmptyString && string.IsNullOrEmpty(text))
			return StringTypeError.EmptyString;

		int utfLength = text.Length;

		if (utfLength < minimumByteCount)
			return StringTypeError.ShortLength;

		if (utfLength > maximumByteCount)
			return StringTypeError.LongLength;

		return StringTypeError.Nothing;
	}

	/// <summary>
	/// Counts chars with a zero high byte (U+0000 to U+00FF) as 1 and every other char as 2.
	/// Example: "aé가" gives 1 + 1 + 2 = 4.
	/// </summary>
	private static int getStringLength(string values)
	{
		char[] temparr = values.ToCharArray();
		int length = 0;

		for (int i = 0 ; i < temparr.Length ; i++) {
			byte hi = (byte)((int)(temparr[i] & 0xFF00) >> 8);
			byte lo = (byte)((int)temparr[i] & 0x00FF);
			
			if (hi == 0) {
				length = length + 1;
				continue;
			}
			
			length = length + 2;
		}

		return length;
	}

	/// <summary>
	/// All three patterns are anchored and use *, so the whole string must consist of allowed chars
	/// and an empty string matches. In .NET, \w includes letters and digits from any script.
	/// </summary>
	private const string m_kSafeStringPattern = @"^[\w\s\.\?!@#%&=~:/,_-]*$";
	/// <summary>
	/// Compared with the strict pattern, this also allows $ ^ { [ ( | ) * + &lt; &gt;.
	/// </summary>
	private const string m_kSafeStringLoosePattern = @"^[\w\s\.\$\^\{\[\(\|\)\*\+\?!@#%&=~_,<>:/-]*$";
	/// <summary>
	/// Only word chars are allowed, so spaces and punctuation fail.
	/// </summary>
	private const string m_kSafeOneWordStringPattern = @"^\w*$";

	private static Regex ms_safeStringChecker;
	private static Regex ms_safeStringLooseChecker;
	private static Regex ms_safeOneWordStringChecker;

	/// <summary>
	/// Null returns false. The regex is compiled on first use and cached in the static field.
	/// </summary>
	public static bool isSafeString(string queryParameter)
	{
		if (queryParameter == null)
		{
			return false;
		}
		
		if (ms_safeStringChecker == null)
		{
			ms_safeStringChecker = new Regex(m_kSafeStringPattern, RegexOptions.IgnoreCase);
		}
		
		return ms_safeStringChecker.IsMatch(queryParameter);
	}

	public static bool isSafeStringLoose(string queryParameter)  {
		if (queryParameter == null)
		{
			return false;
		}
		
		if (ms_safeStringLooseChecker == null)
		{
			ms_safeStringLooseChecker = new Regex(m_kSafeStringLoosePattern, RegexOptions.IgnoreCase);
		}
		
		return ms_safeStringLooseChecker.IsMatch(queryParameter);
	}

	public static bool isSafeOneWordString(string queryParameter)  {
		if (queryParameter == null)
		{
			return false;
		}
		
		if (ms_safeOneWordStringChecker == null)
		{
			ms_safeOneWordStringChecker = new Regex(m_kSafeOneWordStringPattern, RegexOptions.IgnoreCase);
		}
		
		return ms_safeOneWordStringChecker.IsMatch(queryParameter);
	}


	/// <summary>
	/// Clears the shared builder first so text from an earlier call doesn't carry over. Fractions
	/// of a second are dropped, and at most two units are shown. Example: 90061 seconds gives day
	/// 1, hour 1 and minute 1, which is shown as day and hour only. Zero or negative input yields
	/// "0" with the seconds unit.
	/// </summary>
	public static string GetRemainingTimeString(double seconds) {
		stringBuilder.Remove(0, stringBuilder.Length);
		
		long timeSeconds = (long)seconds;
		
		long day = timeSeconds / (3600 * 24);
		long hour = (timeSeconds % (3600 * 24)) / 3600;
		long minute = (timeSeconds % 3600) / 60;
		
		if (day >= 1) {
			stringBuilder.Append(string.Format("{0}{1}", day, LogicDataManager.Instance.StringBagStorage.GetString("static_time_d")));
			stringBuilder.Append(string.Format(" {0}{1}", hour, LogicDataManager.Instance.StringBagStorage.GetString("static_time_h")));
		} else if (hour >= 1){
			stringBuilder.Append(string.Format("{0}{1}", hour, LogicDataManager.Instance.StringBagStorage.GetString("static_time_h")));
			if (minute >= 1){
				stringBuilder.Append(string.Format(" {0}{1}", minute, LogicDataManager.Instance.StringBagStorage.GetString("static_time_m")));
			}
		} else if (minute >= 1) {
			stringBuilder.Append(string.Format("{0}{1}", minute, LogicDataManager.Instance.StringBagStorage.GetString("static_time_m")));
		} else if (timeSeconds > 0) {
			stringBuilder.Append(string.Format("{0}{1}", timeSeconds, LogicDataManager.Instance.StringBagStorage.GetString("static_time_s")));
		} else {
			stringBuilder.Append(string.Format("0{0}", LogicDataManager.Instance.StringBagStorage.GetString("static_time_s")));
		}
		
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Clears hour, minute and second of UTC now but keeps the milliseconds, then always advances
	/// at least one day. If today is already the requested day, the result is the same day next
	/// week.
	/// </summary>
	public static DateTime GetNextDayOfWeek(DayOfWeek dayOfWeek) {
		DateTime dateTime = DateTime.UtcNow;
		dateTime = dateTime.AddHours(-dateTime.Hour);
		dateTime = dateTime.AddMinutes(-dateTime.Minute);
		dateTime = dateTime.AddSeconds(-dateTime.Second);
		
		do {
			dateTime = dateTime.AddDays(1);
		} while (dateTime.DayOfWeek != dayOfWeek);
		
		return dateTime;
	}

	/// <summary>
	/// Unlisted member types return an empty string.
	/// </summary>
	public static string GetGuildMemberTypeString(GuildMemberType guildMemberType) {
		string guildMemberTypetring = string.Empty;
		switch(guildMemberType) {
		case GuildMemberType.kAdmin:
			guildMemberTypetring = LogicDataManager.Instance.StringBagStorage.GetString("static_guildmaster");
			break;
		case GuildMemberType.kSubAdmin:
			guildMemberTypetring = LogicDataManager.Instance.StringBagStorage.GetString("static_guilddeputymaster");
			break;
		case GuildMemberType.kMember:
			guildMemberTypetring = LogicDataManager.Instance.StringBagStorage.GetString("static_guildmember");
			break;
		}
		return guildMemberTypetring;
	}

	/// <summary>
	/// The word filter runs before the length checks. A name with prohibited words reports those
	/// words, joined with ", ", even if it is also too short or too long. Every failure shows a
	/// message and returns false. The minimum length is 2 chars, and the maximum comes from
	/// guild_name_length.
	/// </summary>
	public static bool CheckAllowGuildName(string guildName) {
		CommonDCUILogic.StringTypeError guildNameError = CheckAllowStringType(guildName, 2, LogicDataManager.Instance.GuildValueDataStorage.GuildValueData.guild_name_length);

		List<string> wordList;
		if (BadWordFilter.CheckUsingProhibitableWord(guildName, out wordList)) {
			StringBuilder stringBuilder = new StringBuilder();
			for (int i=0; i<wordList.Count; ++i) {
				stringBuilder.AppendFormat(wordList[i]);
				if (i != wordList.Count - 1) {
					stringBuilder.Append(", ");
				}
			}
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(string.Format("{0}\n({1})",	LogicDataManager.Instance.StringBagStorage.GetString("message_stringusingprohibitablewords"), stringBuilder.ToString()));
			return false;
		}

		if (guildNameError == CommonDCUILogic.StringTypeError.EmptyString) {
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_foundguildnameemptystring"));
			return false;
		}
		
		if (guildNameError == CommonDCUILogic.StringTypeError.ShortLength) {
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_foundguildnametooshort"));
			return false;
		}
		
		if (guildNameError == CommonDCUILogic.StringTypeError.LongLength) {
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_foundguildnametoolong"));
			return false;
		}

		return true;
	}

	/// <summary>
	/// Only the upper bound is enforced. The EmptyString and ShortLength results are ignored, so an
	/// empty description is accepted.
	/// </summary>
	public static bool CheckAllowGuildDescription(string guildDescription) {
		CommonDCUILogic.StringTypeError guildDescriptionError = CheckAllowStringType(guildDescription, 0, LogicDataManager.Instance.GuildValueDataStorage.GuildValueData.guild_introduce_length);
		if (guildDescriptionError == CommonDCUILogic.StringTypeError.LongLength) {
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_foundguilddescriptiontoolong"));
			return false;
		}
		
		return true;
	}

	private static MonsterCardPortraitSpritePack m_monsterCardPortraitSpritePack = null;
	/// <summary>
	/// Loaded from Resources and initialized once on first access. The component of the loaded
	/// prefab is used directly, without instantiating it.
	/// </summary>
	private static MonsterCardPortraitSpritePack MonsterCardPortraitSpritePack {
		get {
			if (m_monsterCardPortraitSpritePack == null) {
				m_monsterCardPortraitSpritePack = Resources.Load<GameObject>("Prefabs/MonsterCardPortraitSpritePack").GetComponent<MonsterCardPortraitSpritePack>();
				m_monsterCardPortraitSpritePack.Initialize();
			}
			return m_monsterCardPortraitSpritePack;
		}
	}

	/// <summary>
	/// With no bundle name the sprite comes from the built-in portrait pack; otherwise it is
	/// fetched from the named downloaded bundle.
	/// </summary>
	public static Sprite GetMonsterCardPortrait(string name, string assetBundle) {
		if (string.IsNullOrEmpty(assetBundle)) {
			return MonsterCardPortraitSpritePack.GetSprite(name);
		}

		return AssetBundleDownLoader.Instance.GetAsset<Sprite>(assetBundle, name);
	}

	public static Sprite GetGuildEmblemIcon(string name) {
		return AssetBundleDownLoader.Instance.GetAsset<Sprite>("emblem", name);
	}

	/// <summary>
	/// Ability types without a case return an empty string.
	/// </summary>
	public static string GetStatString(EquipmentItem.AbilityType abilityType) {
		string stat = string.Empty;
		switch(abilityType) {
		case EquipmentItem.AbilityType.kAttackPower:
			stat = LogicDataManager.Instance.StringBagStorage.GetString("static_offencepower");
			break;
		case EquipmentItem.AbilityType.kDefencePower: 
			stat = LogicDataManager.Instance.StringBagStorage.GetString("static_defencepower");
			break;
		case EquipmentItem.AbilityType.kHealth:
			stat = LogicDataManager.Instance.StringBagStorage.GetString("static_health");
			break;
		case EquipmentItem.AbilityType.kAttackRate:
			stat = LogicDataManager.Instance.StringBagStorage.GetString("static_attackrate");
			break;
		case EquipmentItem.AbilityType.kDefenceRate:
			stat = LogicDataManager.Instance.StringBagStorage.GetString("static_defencerate");
			break;
		case EquipmentItem.AbilityType.kHealthRate:
			stat = LogicDataManager.Instance.StringBagStorage.GetString("static_healthrate");
			break;
		case EquipmentItem.AbilityType.kHealthStealRate:
			stat = LogicDataManager.Instance.StringBagStorage.GetString("static_healthstealrate");
			break;
		case EquipmentItem.AbilityType.kDodgeRate:
			stat = LogicDataManager.Instance.StringBagStorage.GetString("static_dodgerate");
			break;
		case EquipmentItem.AbilityType.kHealthRegain:
			stat = LogicDataManager.Instance.StringBagStorage.GetString("static_healthregain");
			break;
		}
		return stat;
	}

	/// <summary>
	/// Unmatched cost types return null. Each sprite is loaded from the Sprites/Currency folder by
	/// a fixed file name.
	/// </summary>
	public static Sprite GetCurrencySprite(uint costType, string option = "") {
		Sprite currencySprite = null;

		switch (costType) {
		case (uint)ShopCostType.kExp:
			currencySprite = ResourceManager.Instance.Load<Sprite>(string.Format("Sprites/Currency/{0}", "img_exp"));
			break;

		case (uint)ShopCostType.kGold:
			currencySprite = ResourceManager.Instance.Load<Sprite>(string.Format("Sprites/Currency/{0}", "hud_icon_gold"));
			break;

		case (uint)ShopCostType.kCash:
			currencySprite = ResourceManager.Instance.Load<Sprite>(string.Format("Sprites/Currency/{0}", "hud_icon_dia"));
			break;

		case (uint)ShopCostType.kStamina:
			currencySprite = ResourceManager.Instance.Load<Sprite>(string.Format("Sprites/Currency/{0}", "hud_icon_token"));
			break;

		case (uint)ShopCostType.kFriendPoint:
			currencySprite = ResourceManager.Instance.Load<Sprite>(string.Format("Sprites/Currency/{0}", "ico_friendship"));
			break;

		case (uint)ShopCostType.kRealCash:
			currencySprite = ResourceManager.Instance.Load<Sprite>(string.Format("Sprites/Currency/{0}", "store_won"));
			break;
		}

		return currencySprite;
	}

	/// <summary>
	/// Only gold, cash, stamina and friend points are named here; every other reward type returns
	/// an empty string.
	/// </summary>
	public static string GetCurrencyName(int rewardType) {
		string currencyName = string.Empty;

		switch(rewardType) {
		case (int)RewardType.kGold:
			currencyName = LogicDataManager.Instance.StringBagStorage.GetString("static_gold");
			break;
		case (int)RewardType.kCash:
			currencyName = LogicDataManager.Instance.StringBagStorage.GetString("static_cash");
			break;
		case (int)RewardType.kStamina:
			currencyName = LogicDataManager.Instance.StringBagStorage.GetString("static_stamina");
			break;
		case (int)RewardType.kFriendPoint:
			currencyName = LogicDataManager.Instance.StringBagStorage.GetString("static_friendpoint");
			break;
		}

		return currencyName;
	}

	public static string GetRewardName(RewardInfo rewardInfo) {
		return GetRewardName(rewardInfo.rewardType, rewardInfo.typeId);
	}

	/// <summary>
	/// Item and consumable names come through UserItemBag.GetItemData, and equipment names come
	/// through the equipment dictionary indexer, which throws KeyNotFoundException for an id it
	/// lacks. The table reward kinds return an empty string.
	/// </summary>
	public static string GetRewardName(int rewardId, ulong rewardTypeId)
	{
		RewardType rewardType = (RewardType)rewardId;
		string rewardName = string.Empty;
		switch(rewardType) {
		case RewardType.kPlayerExp: {
				rewardName = LogicDataManager.Instance.StringBagStorage.GetString("static_exp");
				break;
			}
		case (RewardType.kGold): {
				rewardName = LogicDataManager.Instance.StringBagStorage.GetString("static_gold");
				break;
			}
		case (RewardType.kCash): {
				rewardName = LogicDataManager.Instance.StringBagStorage.GetString("static_cash");
				break;
			}
		case (RewardType.kStamina): {
				rewardName = LogicDataManager.Instance.StringBagStorage.GetString("static_stamina");
				break;
			}
		case (RewardType.kMonsterCard): {
				rewardName = LogicDataManager.Instance.StringBagStorage.GetString("static_monstercard");
				break;
			}
		case (RewardType.kFriendPoint): {
				rewardName = LogicDataManager.Instance.StringBagStorage.GetString("static_friendpoint");
				break;
			}
		case (RewardType.kItem):
		case (RewardType.kConsumable): {
			// The ulong id is cast to int before the lookup.
			ItemData itemData = UserItemBag.GetItemData((int)rewardTypeId);
			rewardName = LogicDataManager.Instance.StringBagStorage.GetString(itemData.name);
			break;
		}
		case RewardType.kEquipment: {
			EquipmentData equipmentData = LogicDataManager.Instance.EquipmentDataStorage.EquipmentDataDict[(int)rewardTypeId];
			rewardName = LogicDataManager.Instance.StringBagStorage.GetString(equipmentData.name);
			break;
		}
		case RewardType.kPackageTable:
		case (RewardType.kRandomTable):
		case RewardType.kGeneratedRandomTable:
			break;
		}
		return rewardName;
	}

	/// <summary>
	/// Counted rewards read as "name amount", for example gold name then " 500". Monster cards show
	/// the name only. Equipment and the table kinds have no case here, so they return an empty
	/// string.
	/// </summary>
	public static string GetRewardDescription(RewardInfo rewardInfo)
	{
		RewardType rewardType = (RewardType)rewardInfo.rewardType;
		string rewardDescription = string.Empty;
		switch (rewardType) {
		case RewardType.kPlayerExp:
		case RewardType.kGold:
		case RewardType.kCash:
		case RewardType.kStamina:
		case RewardType.kFriendPoint:
		case (RewardType.kConsumable):
		case (RewardType.kItem):
			rewardDescription = string.Format("{0} {1}", GetRewardName(rewardInfo), rewardInfo.amount);
			break;
		case RewardType.kMonsterCard:
			rewardDescription = GetRewardName(rewardInfo);
			break;
		case RewardType.kPackageTable:
		case (RewardType.kRandomTable):
		case RewardType.kGeneratedRandomTable:
			break;
		}
		return rewardDescription;
	}

	/// <summary>
	/// Any animation already running on the rect is stopped first, which also resets its scale to
	/// one. The new task is then registered under the rect before it starts.
	/// </summary>
	public static void ScaleAnimation(RectTransform rect, 
	                                  float highestRatio, 
	                                  float lowestRatio,
	                                  Vector3 startSize,
	                                  Vector3 endSize,
	                                  float speed = 1, 
	                                  Action taskDone = null,
	                                  Action highestEvent = null, 
	                                  Action lowestEvent = null) {
		StopScaleAnimation(rect);
		Task task = new Task(scaleAnimationTask(rect, highestRatio, lowestRatio, startSize, endSize, speed, highestEvent, lowestEvent));
		m_scaleTasks[rect] = task;
		// The entry is removed only while it still holds this task, so a newer animation on the
		// same rect is not unregistered by an older one finishing. taskDone runs only when the
		// finished flag is false.
		task.Finished += (m) => {
			Task current;
			if (m_scaleTasks.TryGetValue(rect, out current) && current == task) {
				m_scaleTasks.Remove(rect);
			}
			if (taskDone != null && !m) {
				taskDone();
			}
		};
		task.Start();
	}

	/// <summary>
	/// This stops the running scale task for the rect, if any, and resets the scale to one.
	/// </summary>
	public static void StopScaleAnimation(RectTransform rect) {
		// The entry is removed before Stop, so any Finished handler that runs then finds no entry
		// to remove.
		Task running;
		if (m_scaleTasks.TryGetValue(rect, out running)) {
			m_scaleTasks.Remove(rect);
			running.Stop();
		}
		rect.localScale = Vector3.one;
	}

	/// <summary>
	/// Holds at most one task per rect. Entries are removed on stop or when the registered task
	/// finishes.
	/// </summary>
	private static Dictionary<RectTransform, Task> m_scaleTasks = new Dictionary<RectTransform, Task>();

	/// <summary>
	/// Runs three phases: grow to startSize × highestRatio, shrink to startSize × lowestRatio, then
	/// grow back to startSize, and finally snap to endSize. Each phase moves x and y by speed per
	/// second, and only x decides when a phase ends. Example: startSize 1, highest 1.2, lowest 0.9
	/// and speed 1 take about 0.2 + 0.3 + 0.1 = 0.6 seconds.
	/// </summary>
	private static IEnumerator scaleAnimationTask(RectTransform rect, float highestRatio, float lowestRatio, Vector3 startSize, Vector3 endSize, float speed, Action highestEvent, Action lowestEvent) {
		Vector2 defaultSize = startSize;
		rect.localScale = startSize;

		Vector3 targetSize = defaultSize * highestRatio;
		Vector3 adjustSize = Vector3.zero;

		// A destroyed rect compares equal to null in Unity. The loops then end, and the checks
		// after them quit without firing the events.
		while (rect != null && rect.localScale.x < targetSize.x) {
			adjustSize = rect.localScale + (new Vector3(1f, 1f, 0f) * Time.deltaTime * speed);
			// z is forced to 1 on every step so depth scale isn't changed by the x and y offset.
			adjustSize.z = 1f;
			rect.localScale = adjustSize.x < targetSize.x ? adjustSize : targetSize;
			yield return null;
		}
		
		if (null == rect) {
			yield break;
		}

		// Snapping to the target removes any overshoot or shortfall left by the frame-sized steps
		// before highestEvent fires.
		rect.localScale = targetSize;

		if (highestEvent != null) {
			highestEvent();
		}

		targetSize = defaultSize * lowestRatio;

		while (rect != null && rect.localScale.x > targetSize.x) {
			adjustSize = rect.localScale - (new Vector3(1f, 1f, 0f) * Time.deltaTime * speed);
			adjustSize.z = 1f;
			rect.localScale = adjustSize.x > targetSize.x ? adjustSize : targetSize;
			yield return null;
		}
		
		if (null == rect) {
			yield break;
		}

		rect.localScale = targetSize;

		if (lowestEvent != null) {
			lowestEvent();
		}

		targetSize = defaultSize;

		while (rect != null && rect.localScale.x < targetSize.x) {
			adjustSize = rect.localScale + (new Vector3(1f, 1f, 0f) * Time.deltaTime * speed);
			adjustSize.z = 1f;
			rect.localScale = adjustSize.x < targetSize.x ? adjustSize : targetSize;
			yield return null;
		}
		
		if (null == rect) {
			yield break;
		}

		rect.localScale = defaultSize;
		rect.localScale = endSize;
	}

	public static Camera FindCameraForLayer(int layer) 
	{
		// Example: layer 5 becomes mask 32.
		int layerMask = 1 << layer;
		// Finds the camera that is rendering to the give layer.
		Camera camera = null;
		foreach (var current in Camera.allCameras)
		{
			// Destroyed or disabled cameras are skipped. The first match in Camera.allCameras
			// order wins, and null is returned if no camera matches.
			if (!current || !current.enabled) continue;
			if ((current.cullingMask & layerMask) != 0)
			{
				camera = current;
				break;
			}
		}
		return camera;
	}
	
	/// <summary>
	/// Maps a world position seen by the source layer's camera onto the same viewport spot for the
	/// target layer's camera. The viewport z (distance from the first camera) is reused as the
	/// distance from the second camera. Both layers need a rendering camera, because the lookups
	/// are used without a null check.
	/// </summary>
	public static Vector3 ConvertPosition(Vector3 pos, int positionLayer, int targetLayer) 
	{
		var screenPoint = FindCameraForLayer(positionLayer).WorldToViewportPoint(pos);
		var visualPos = FindCameraForLayer(targetLayer).ViewportToWorldPoint(screenPoint);
		return visualPos;
	}

	public static Sprite GetItemResourcePath(string fileName) {
		// Every ".png" in the name is removed, not only a trailing one, and the sprite is fetched
		// from the "item" bundle.
		return AssetBundleDownLoader.Instance.GetAsset<Sprite>("item", fileName.Replace(".png", string.Empty));	
	}

	public static Color GetGradeColor(int grade) {
		return m_gradeColor[grade];
	}

	public static string GetStatTypeIconPath(EquipStatType type) {
		// Uses the enum's numeric value as the file name. Example: value 3 gives
		// "Sprites/ItemStatIcons/3".
		return string.Format("Sprites/ItemStatIcons/{0}", (int)type);
	}

	/// <summary>
	/// Weapon types without a case stay white.
	/// </summary>
	public static Color GetWeaponTypeColor(WeaponType weaponType) {
		Color color = Color.white;

		switch (weaponType) {
		case WeaponType.kHammer:
			color = Color.blue;
			break;
			
		case WeaponType.kSword:
			color = Color.yellow;
			break;
			
		case WeaponType.kBow:
			color = Color.green;
			break;
			
		case WeaponType.kWand:
			color = new Color(1, 0, 1);
			break;
		}

		return color;
	}

	public static void ReLogin() {
		// Dungeon, renderers, effects and tutorial state are cleared only when leaving a game or
		// PvP scene, before auto login starts.
		if ((SceneManager.Instance.CurrentScene == SceneType.kGame) || (SceneManager.Instance.CurrentScene == SceneType.kPvP)) {
			DungeonManager.Instance.ClearDungeon();
			RendererManager.Instance.Clear();
			EffectManager.Instance.Clear();
			TutorialManager.Instance.TutorialReset();
		}

		UserManager.Instance.AutoLogin();
	}

	/// <summary>
	/// Both times are shifted by the same offset, so the offset cancels out in the difference.
	/// Whole days are shown first, then whole hours, and anything under an hour, including a
	/// negative difference, reads as "a minute ago". Example: 27 hours gives TotalDays 1.125, which
	/// is shown as 1 day.
	/// </summary>
	public static string GetLastConnectionInformationString(PlayerInfo playerInfo) {
		int timeOffset = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;

		DateTime lastRequestTimestamp = TimeUtility.GetTimeFromTimestamp(playerInfo.lastRequestTime).AddHours(timeOffset);

		DateTime currentTime = DateTime.UtcNow.AddHours(timeOffset);

		TimeSpan difference = currentTime - lastRequestTimestamp;

		if (difference.TotalDays >= 1) {
			return string.Format("{0} {1}{2}", LogicDataManager.Instance.StringBagStorage.GetString("static_lastconnectiontime"), (long)difference.TotalDays, LogicDataManager.Instance.StringBagStorage.GetString("static_dayago"));
		} else if (difference.TotalHours >= 1) {
			return string.Format("{0} {1}{2}", LogicDataManager.Instance.StringBagStorage.GetString("static_lastconnectiontime"), (long)difference.TotalHours, LogicDataManager.Instance.StringBagStorage.GetString("static_hourago"));
		} else if (difference.TotalHours < 1) {
			return string.Format("{0} {1}", LogicDataManager.Instance.StringBagStorage.GetString("static_lastconnectiontime"), LogicDataManager.Instance.StringBagStorage.GetString("static_aminuteago"));
		}

		return string.Format("{0} {1}{2}", LogicDataManager.Instance.StringBagStorage.GetString("static_lastconnectiontime"), (long)difference.TotalHours, LogicDataManager.Instance.StringBagStorage.GetString("static_hourago"));
	}

#region Open Content Helper Methods
	/// <summary>
	/// Each gate in this region is true when the level is at least the configured open level, with
	/// the threshold included.
	/// </summary>
	public static bool CheckEnableDayOfWeekDungeon(int level) {
		return (level >= LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.open_level_dayofweek);
	}
	
	public static bool CheckEnableFieldRaid(int level) {
		return level >= LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.open_level_fieldraid;
	}
	
	public static bool CheckEnableInfiniteDungeon(int level) {
		return (level >= LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.open_level_infinite);
	}
	
	public static bool CheckEnableWeekDungeon(int level) {
		return (level >= LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.open_level_week);
	}

	/// <summary>
	/// Closed only on the reset day, from reset time minus one hour plus the buffer minutes until
	/// the reset hour begins. Example: reset time 5 and buffer 30 close it from 4:30 through 4:59
	/// in offset time.
	/// </summary>
	public static bool CheckIsClosedInfiniteDungeon() {
		var globalValueData = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData;
		DateTime currentTime = DateTime.UtcNow.AddHours(globalValueData.time_offset);
		// The day index runs from Sunday as 0, which is the scale the reset day is compared on.
		int dayOfWeekIndex = GetDayOfWeekIndex(currentTime.DayOfWeek);

		if (dayOfWeekIndex == globalValueData.infinite_weekly_reset_day
		    && currentTime.Hour + currentTime.Minute / 60.0f >= (globalValueData.infinite_weekly_reset_time - 1) + globalValueData.infinite_reset_buffer_time / 60.0f
		    && currentTime.Hour < globalValueData.infinite_weekly_reset_time) {
			return true;
		}

		return false;
	}
	
	public static bool CheckIsClosedPvP() {
		var globalValueData = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData;
		DateTime currentTime = DateTime.UtcNow.AddHours(globalValueData.time_offset);
		int dayOfWeekIndex = GetDayOfWeekIndex(currentTime.DayOfWeek);
		
		if (dayOfWeekIndex == globalValueData.pvp_weekly_reset_day
		    && currentTime.Hour + currentTime.Minute / 60.0f >= (globalValueData.pvp_weekly_reset_time - 1) + globalValueData.pvp_reset_buffer_time / 60.0f
		    && currentTime.Hour < globalValueData.pvp_weekly_reset_time) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Uses the same infinite dungeon reset day, time and buffer, so this closes in the same window
	/// as CheckIsClosedInfiniteDungeon.
	/// </summary>
	public static bool CheckIsClosedGuildRaid() {
		var globalValueData = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData;
		DateTime currentTime = DateTime.UtcNow.AddHours(globalValueData.time_offset);
		int dayOfWeekIndex = GetDayOfWeekIndex(currentTime.DayOfWeek);
		
		if (dayOfWeekIndex == globalValueData.infinite_weekly_reset_day
		    && currentTime.Hour + currentTime.Minute / 60.0f >= (globalValueData.infinite_weekly_reset_time - 1) + globalValueData.infinite_reset_buffer_time / 60.0f
		    && currentTime.Hour < globalValueData.infinite_weekly_reset_time) {
			return true;
		}
		
		return false;
	}
	
	public static bool CheckEnableGuildContent(int level) {
		return (level >= LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.open_level_guild);
	}
	
	public static bool CheckEnableCaveContent(int level) {
		return (level >= LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.open_level_explore);
	}
	
	public static bool CheckEnablePvP(int level) {
		return (level >= LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.open_level_pvp);
	}
#endregion
	
	/// <summary>
	/// The result matches the numeric value of DayOfWeek, with Sunday 0 through Saturday 6.
	/// </summary>
	public static int GetDayOfWeekIndex(DayOfWeek dayOfWeek) {
		if(DayOfWeek.Sunday == dayOfWeek) {
			return 0;
		} else if(DayOfWeek.Monday == dayOfWeek) {
			return 1;
		} else if(DayOfWeek.Tuesday == dayOfWeek) {
			return 2;
		} else if(DayOfWeek.Wednesday == dayOfWeek) {
			return 3;
		} else if(DayOfWeek.Thursday == dayOfWeek) {
			return 4;
		} else if(DayOfWeek.Friday == dayOfWeek) {
			return 5;
		} else if(DayOfWeek.Saturday == dayOfWeek) {
			return 6;
		}
		// Not Found
		return 0;
	}

	/// <summary>
	/// Divides by growing powers of ten until the quotient drops below one. Example: 1234 passes
	/// 10, 100 and 1000 and fails at 10000, giving 4. Zero and negative values return 1.
	/// </summary>
	public static int GetNumberOfDigit(int value) {
		int numberOfDigit = 1;

		for (int i = 10; i < int.MaxValue; i *= 10) {
			if (value / i >= 1) {
                numberOfDigit++;
            } else {
				break;
			}
		}

		return numberOfDigit;
	}

	/// <summary>
	/// Returns the ratio of card health to enemy attack; for example, 500 and 100 give 5. Zero
	/// health gives 0 and negative health gives float.MaxValue. The int is promoted to float, so
	/// zero attack with positive health gives infinity rather than an exception.
	/// </summary>
	public static float GetDungeonLevel(float userMonsterCardTotalHealthPoint, int stageEnemiesAttackPower) {
		if (userMonsterCardTotalHealthPoint == 0) {
			return 0;
		}

		if (userMonsterCardTotalHealthPoint < 0) {
			return float.MaxValue;
		}

		return userMonsterCardTotalHealthPoint / stageEnemiesAttackPower;
	}

	/// <summary>
	/// Web events open the URL and letter events open the letter UI with linkData; other event
	/// types do nothing.
	/// </summary>
	public static void OpenEventPage(EventType eventType, string url , int linkData) {
		switch (eventType) {
		case EventType.kWeb:
			Application.OpenURL(url);
			break;
		case EventType.kLetter:
			TMonoSingleton<UIManager>.Instance.Open(UIType.kEventLetter, linkData, false);
			break;
		}
	}

	/// <summary>
	/// Copies the pairs, in dictionary enumeration order, into the list form that
	/// RandomUtility.GenerateProbResult takes, and returns its pick.
	/// </summary>
	public static T CalculateRatio<T>(Dictionary<T, int> prob) {
		List<KeyValuePair<T, int>> probList = new List<KeyValuePair<T, int>>();

		foreach (var kvp in prob) {
			probList.Add(kvp);
		}

		return RandomUtility.GenerateProbResult(probList);
	}
	
	/// <summary>
	/// Indexed by the last digit: 0 gives th, 1 st, 2 nd, 3 rd.
	/// </summary>
	private static string[] countingUnit_en = { "th", "st", "nd", "rd" };
	public static string ConvertRankingString(int rank) {
		return ConvertRankingString((long)rank);
	}

	/// <summary>
	/// In English, ranks ending 11 to 13 and last digits above 3 take "th", and the rest use the
	/// last digit as the index. Examples: 22 gives 22nd, 112 gives 112th and 101 gives 101st. Other
	/// languages get the plain number.
	/// </summary>
	public static string ConvertRankingString(long rank) {
		long number = rank % 10;
		
		if (LogicDataManager.Instance.StringBagStorage.CurrentSupportedLanguage == SupportLanguage.kEnglish) {
			if ((rank % 100 > 10 && rank % 100 < 14) || number > 3) {
				return string.Format("{0}{1}", rank, countingUnit_en[0]);
			}
			return string.Format("{0}{1}", rank, countingUnit_en[number]);
		}
		
		return rank.ToString();
	}

	/// <summary>
	/// A card can't be spent as material while it sits in a deck, is out exploring or is the
	/// profile (friend) card; text and color then name the reason for the card slot.
	/// </summary>
	public static bool IsDisableMaterialCard(List<ClientMonsterCard> deckMonsterCards, ClientMonsterCard monsterCard, out string text, out Color color) {
		// The defaults are empty text and white, and these are returned with false when no
		// condition applies.
		text = string.Empty;
		color = Color.white;

		// The deck check comes first, so a card that is both in a deck and exploring is reported
		// as equipped.
		if (deckMonsterCards.Exists(card => ClientMonsterCard.IsEqual(card, monsterCard))) {
			text = LogicDataManager.Instance.StringBagStorage.GetString("monstercardlist_equipped");
			color = new Color(0.0f, 0.5f, 0.7f);
		}
		else if (monsterCard.ExploreId != 0) {
			text = LogicDataManager.Instance.StringBagStorage.GetString("static_inventory_explore");
			color = new Color(0.98f, 0.72f, 0.0f);
		}
		else if (monsterCard.UniqueId == UserManager.Instance.UserProperty.profileMonsterCardId) {
			text = LogicDataManager.Instance.StringBagStorage.GetString("static_inventory_friendcard");
			color = new Color(0.14f, 0.61f, 0.0f);
		}
		else {
			return false;
		}

		return true;
	}
}
