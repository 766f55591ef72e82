/*
 * Keeps the user's mailbox in memory and merges posts from three sources: a full fetch, new posts
 * carried on any successful network result, and local removals. Posts are matched by postId;
 * unseen posts go to the front and raise a new-mail event, while known posts are replaced in place
 * of their old copy. Posts with popup text are also queued for display, one per distinct popup
 * value. Claiming posts removes them locally only after the server confirms and the reward has
 * been applied.
 */
using System;
using System.Collections.Generic;
using DCClient.Data;
using WelriMex.Data;
using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;

public class UserPostBag
{
    /// <summary>
    /// Unseen posts are inserted at index 0, while replaced posts are moved to the end.
    /// </summary>
    List<PostInfo> m_postBox;

    /// <summary>
    /// Holds at most one post per distinct popup value; nothing in this class empties it.
    /// </summary>
    public List<PostInfo> ShoudDisplayingPopupPostList;

    public UserPostBag()
    {
        m_postBox = new List<PostInfo>();
        ShoudDisplayingPopupPostList = new List<PostInfo>();
    }

    #region Properties

    public List<PostInfo> PostBox
    {
        set { m_postBox = value; }
        get { return m_postBox; }
    }

    #endregion

    /// <summary>
    /// Calls must be paired; enabling twice subscribes the handler twice, and each new post is then
    /// processed twice.
    /// </summary>
    public void RegisterEvents(bool enable)
    {
        if (enable)
            NetworkManager.OnRequestMessageReceiveSuccessed += newPostData;
        else
            NetworkManager.OnRequestMessageReceiveSuccessed -= newPostData;
    }

    #region New post event handler
    /// <summary>
    /// Handles every successful request. The popup check fires whenever newPosts is non-null, even
    /// when the list is empty.
    /// </summary>
    void newPostData(RequestResult result)
    {
        if (result.newPosts == null)
            return;

        for (int i = 0; i < result.newPosts.Count; i++)
            AddAndUpdatePost(result.newPosts[i], true);

        DCEvent.FireUpCheckPopupMailEvent();
    }

    void checkPostExpiredRoutine()
    {
        List<int> expiredPostIndexList = new List<int>();
        for (int i = 0; i < m_postBox.Count; i++)
        {
            TimeSpan ts = TimeUtility.GetTimeFromTimestamp(m_postBox[i].expireDateTimestamp) - DateTime.UtcNow;

            if (ts.TotalSeconds <= 0)
                expiredPostIndexList.Add(i);
        }

        // Removing in descending index order keeps the indices still to be removed valid; for
        // expired indices [1, 3], index 3 goes first.
        for (int i = expiredPostIndexList.Count - 1; i >= 0; i--)
            RemovePostAt(expiredPostIndexList[i]);
    }

    public void AddAndUpdatePost(PostInfo post, bool sendNewPostEvent = true)
    {
        PostInfo foundPost = m_postBox.Find((postInfo) => postInfo.postId == post.postId);
        if (foundPost == null)
        {
            // Insert at 0 on an empty list gives the same result as Add.
            if (m_postBox.Count > 0)
                m_postBox.Insert(0, post);
            else
                m_postBox.Add(post);

            if (sendNewPostEvent)
            {
                if (!string.IsNullOrEmpty(post.popup))
                {
                    // Deduplicates by the popup string, not by postId.
                    if (ShoudDisplayingPopupPostList.Find((info) => info.popup == post.popup) == null)
                        ShoudDisplayingPopupPostList.Add(post);
                }

                DCEvent.FireUpArrivedNewMailEvent(post);
            }
        }
        else
        {
            m_postBox.Remove(foundPost);
            m_postBox.Add(post);
        }
    }

    #endregion

    public void RemovePost(PostInfo post)
    {
        m_postBox.Remove(post);
    }

    public void RemovePost(ulong postId)
    {
        PostInfo post = m_postBox.Find((postInfo) => postId == postInfo.postId);
        if (post != null)
            m_postBox.Remove(post);
    }

    public void RemovePostAt(int index)
    {
        m_postBox.RemoveAt(index);
    }

    public void RemoveAll()
    {
        m_postBox.Clear();
    }

    #region Network
    /// <summary>
    /// Posts are removed locally only in the success callback; on error the box is left unchanged
    /// and taskDone receives the error text with no reward.
    /// </summary>
    public void ReceivePost(List<ulong> postIds, Action<string, RewardResultInfo> taskDone)
    {
        UIIndicator.Display(true);

        PostBoxReceiveRequest request = new PostBoxReceiveRequest();
        request.posts = postIds;

        TMonoSingleton<NetworkManager>.Instance.RequestMessage<PostBoxReceiveRequest, PostBoxReceiveResult>(request, (postBoxReceiveResult) =>
        {
            for (int i = 0; i < postIds.Count; i++)
                RemovePost(postIds[i]);

            TMonoSingleton<UserManager>.Instance.AddReward(postBoxReceiveResult.rewardResult, false);
            taskDone(string.Empty, postBoxReceiveResult.rewardResult);

            UIIndicator.Display(false);
        }, (error) =>
        {
            taskDone(error.ToString(), null);

            UIIndicator.Display(false);
        });
    }

    public void RequestPostData(Action<string> taskDone)
    {
        UIIndicator.Display(true);

        PostBoxDataRequest request = new PostBoxDataRequest();
        // Merges the fetched list into the box instead of replacing it. Posts the server no longer
        // returns stay, and posts not yet in the box raise new-mail events.
        TMonoSingleton<NetworkManager>.Instance.RequestMessage<PostBoxDataRequest, PostBoxDataResult>(request, postBoxDataResult =>
        {
            if (postBoxDataResult.postList != null)
            {
                for (int i = 0; i < postBoxDataResult.postList.Count; i++)
                    AddAndUpdatePost(postBoxDataResult.postList[i]);
            }

            taskDone(string.Empty);

            UIIndicator.Display(false);
        }, error =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false);
        });
    }
    #endregion
}
