/*
 * Client-side pairing of a mission's info record with its static MissionData and data id. All
 * three are fixed at construction. Only IsNew can change afterwards, and it starts false.
 */
using PelbeLor.Library;
using WelriMex.Logic;

public class ClientMission
{
    readonly MissionInfo missionInfo;
    readonly MissionData data;

    readonly uint dataId;

    readonly int sequence;

    public ClientMission(MissionInfo missionInfo, MissionData data, uint dataId)
    {
        this.missionInfo = missionInfo;
        this.data = data;
        this.dataId = dataId;

        IsNew = false;
    }

    public MissionInfo MissionInfo
    {
        get { return missionInfo; }
    }

    public MissionData Data
    {
        get { return data; }
    }

    public uint DataId
    {
        get { return dataId; }
    }

    public int Sequence
    {
        get { return sequence; }
    }

    public bool IsNew { get; set; }
}
