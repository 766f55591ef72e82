namespace WelriMex.Logic
{
    /// <summary>
    /// These numbers match BuffEffectType one for one. For example, 203 is the story gold bonus in
    /// both, so keep the two enums in step.
    /// </summary>
    public enum ConditionEffectType
    {
        CharacterExp = 101,        // 캐릭터 경험치
        CharacterAttackPower = 102,   // 캐릭터 공격력
        CharacterHealthPoint = 103,   // 캐릭터 체력

        StoryModeReward_UserExp = 201,           // 반복스토리 user 경험치 증가
        StoryModeReward_CharacterExp = 202,   // 반복스토리 character 경험치 증가
        StoryModeReward_Gold = 203,                // 반복스토리 gold 증가
        StoryModeReward_EquipmentDropRate = 204,     // 반복스토리 장비 드랍 증가
        StoryModeReward_MonsterCardDropDate = 205,   // 반복스토리 몬스터 카드 드랍 증가

        Currency_Stamina_AllRecovery = 301, // 스테미나 전부 회복

        VIP_Effect = 401,
    }

    /// <summary>
    /// Absolute is 1 and Percent is 2, the same numbering as EffectValueType.
    /// </summary>
    public enum ConditionEffectValueType
    {
        Invalid = 0,
        Absolute,   // 절대치
        Percent,    // 확률
    }
}
