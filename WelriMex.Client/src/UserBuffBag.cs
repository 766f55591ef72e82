using System.Collections.Generic;
using WelriMex.Logic;

/// <summary>
/// The buffs on the player (user, guild and global ones), as the landing data sends them.
/// </summary>
public class UserBuffBag
{
    public UserBuffBag()
    {
        BuffList = new List<BuffInfo>();
    }

    public List<BuffInfo> BuffList { private set; get; }

    public void AddBuffList(List<BuffInfo> buffInfos)
    {
        BuffList.AddRange(buffInfos);
    }

    public void Clear()
    {
        BuffList.Clear();
    }
}
