using System;
using WelriMex.Logic;

/// <summary>
/// One post as the mailbox shows it: texts already resolved, expiry in UTC, and whether the player
/// has not seen it yet.
/// </summary>
public class ClientMail
{
    public ClientMail(ulong id, string title, string message, string attr, DateTime expireDateTime, RewardInfo rewardInfo, bool isNew)
    {
        Id = id;
        Title = title;
        Message = message;
        Attr = attr;
        ExpireDateTime = expireDateTime;
        RewardInfo = rewardInfo;
        IsNew = isNew;
    }

    public ulong Id { private set; get; }
    public string Title { private set; get; }
    public string Message { private set; get; }
    public string Attr { private set; get; }
    public DateTime ExpireDateTime { private set; get; }
    public RewardInfo RewardInfo { private set; get; }
    public bool IsNew { private set; get; }

    public void Read()
    {
        IsNew = false;
    }
}
