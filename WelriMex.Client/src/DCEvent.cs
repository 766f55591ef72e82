/*
 * Acts as a static hub of client-wide notifications. Code anywhere subscribes to an event with +=,
 * and the code that sees a change calls the matching FireUp method, which runs every attached
 * handler in turn on the calling thread. A FireUp call with no subscribers does nothing, because
 * each method checks its event for null first. Payloads such as an item, a mission and its clear
 * result, or a mail post are handed to the handlers unchanged. Because the events are static, a
 * handler stays attached across scenes until it is removed with -=, so subscribers must detach
 * themselves when they go away.
 */
using System;

using DCClient.Data;

using WelriMex.Logic;

public class DCEvent {
    public static event Action ChangedCharacterEquipItemEvent;
    public static event Action ChangedCharacterLevelEvent;

    public static event Action<ClientItem> ReceivedItemEvent;

    public static event Action SoldItemEvent;

    // 거래소 갱신
    public static event Action UpdateTradingPostListEvent;

    public static event Action ReceivedMissionEvent;
    public static event Action<MissionInfo> ShouldMissionClearEvent;
    public static event Action<MissionInfo, MissionClearResult> MissionClearedEvent;

    public static event Action ReceivedNewProductionEvent;

    public static event Action DidLevelUpEvent;

    public static event Action<PostInfo> ArrivedNewMailEvent;
    public static event Action CheckPopupMailEvent;

    /// <summary>
    /// If one handler throws, the later handlers in the multicast list are skipped and the
    /// exception reaches the caller of this method. The same holds for every FireUp method below.
    /// </summary>
    public static void FireUpChangedCharacterEquipmentsEvent() {
        if ( null != ChangedCharacterEquipItemEvent ) {
            ChangedCharacterEquipItemEvent();
        }
    }

    public static void FireUpChangedCharacterLevelEvent() {
        if ( null != ChangedCharacterLevelEvent) {
            ChangedCharacterLevelEvent();
        }
    }

    public static void FireUpReceivedItemEvent( ClientItem item ) {
        if ( null != ReceivedItemEvent ) {
            ReceivedItemEvent( item );
        }
    }

    public static void FireUpSoldItemEvent() {
        if ( null != SoldItemEvent ) {
            SoldItemEvent();
        }
    }

    public static void FireUpUpdateTradingPostListEvent () {
        if ( null != UpdateTradingPostListEvent) {
            UpdateTradingPostListEvent();
        }
    }

    public static void FireUpReceivedMissionEvent() {
        if ( null != ReceivedMissionEvent ) {
            ReceivedMissionEvent();
        }
    }

    public static void FireUpShouldMissionClearEvent( MissionInfo missionInfo ) {
        if ( null != ShouldMissionClearEvent ) {
            ShouldMissionClearEvent( missionInfo );
        }
    }

    /// <summary>
    /// Handlers get both the MissionInfo and the MissionClearResult in one call, in that order.
    /// </summary>
    public static void FireUpMissionClearedEvent(MissionInfo clearedMissionInfo, MissionClearResult clearResult) {
        if ( null != MissionClearedEvent ) {
            MissionClearedEvent( clearedMissionInfo, clearResult );
        }
    }

    public static void FireUpReceivedNewProductionEvent() {
        if ( null != ReceivedNewProductionEvent ) {
            ReceivedNewProductionEvent();
        }
    }

    public static void FireUpDidLevelUpEvent() {
        if ( null != DidLevelUpEvent) {
            DidLevelUpEvent();
        }
    }

    public static void FireUpArrivedNewMailEvent( PostInfo post ) {
        if ( null != ArrivedNewMailEvent ) {
            ArrivedNewMailEvent( post );
        }
    }

    public static void FireUpCheckPopupMailEvent() {
        if ( null != CheckPopupMailEvent ) {
            CheckPopupMailEvent();
        }
    }
}
