/*
 * Sends and listens for chat messages of type T in Firebase Realtime Database, under "chat"
 * followed by the given hierarchy segments. sendChat pushes T as JSON to a new child.
 * registerListening attaches a ChildAdded handler to a last-child query and raises OnChatReceived
 * for each message it accepts. Both dictionaries are keyed by the listened path, and disconnect
 * and disconnectAll detach the handlers and remove the entries from both together.
 */
using System;
using System.Collections.Generic;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;
using UnityEngine;
using WelriMex.Data;

public class ChatBase
{
    public long timeStamp;
}

public class FirebaseChatting<T>
{
    public event Action<T> OnChatReceived;
    string m_serverURL = "https://chat-global.example/";
    /// <summary>
    /// For each listened path, this holds the ChildAdded handler, kept so it can be detached later,
    /// and the timestamp taken when listening began, which is used to filter out older messages.
    /// </summary>
    Dictionary<DatabaseReference, Tuple<EventHandler<ChildChangedEventArgs>, long>> m_listeningDBRefs = new Dictionary<DatabaseReference, Tuple<EventHandler<ChildChangedEventArgs>, long>>();
    /// <summary>
    /// Keyed by the listened path. Holds the limited query the handler is attached to.
    /// </summary>
    Dictionary<DatabaseReference, Query> m_listeningQueries = new Dictionary<DatabaseReference, Query>();

    public bool sendChat(List<string> hierarchy, T data)
    {
        FirebaseDatabase.DefaultInstance.GoOnline();
        DatabaseReference rootRef = FirebaseDatabase.DefaultInstance.RootReference;
        rootRef = rootRef.Child("chat");
        foreach (string item in hierarchy)
        {
            rootRef = rootRef.Child(item);
        }

        if (rootRef == null)
        {
            return false;
        }

        string jsonData = JsonUtility.ToJson(data);
        // Push creates a child with a generated key, so every message becomes a new child. The
        // write task is not awaited, so true only means the write was started.
        rootRef.Push().SetRawJsonValueAsync(jsonData);

        return true;
    }

    
    
    public bool registerListening(List<string> hierarchy)
    {
        
        try
        {
            FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, m_serverURL);
            
            FirebaseDatabase.DefaultInstance.GoOnline();
            DatabaseReference rootRef = FirebaseDatabase.DefaultInstance.RootReference;
            rootRef = rootRef.Child("chat");
            foreach (string item in hierarchy)
            {
                rootRef = rootRef.Child(item);
            }

            if (rootRef == null)
            {
                return false;
            }
            // A path can be listened to only once, and a second call returns false without adding
            // another handler.
            if (m_listeningDBRefs.ContainsKey(rootRef))
            {
                return false;
            }

            EventHandler<ChildChangedEventArgs> childChanged = delegate (object sender, ChildChangedEventArgs args)
            {
                if (args.DatabaseError != null)
                {
                    return;
                }
                T dataJson = JsonUtility.FromJson<T>(args.Snapshot.GetRawJsonValue());

                // The added child's parent is the listened path, which is the key its registration
                // timestamp was stored under.
                DatabaseReference parentRef = args.Snapshot.Reference.Parent;

                if (dataJson.GetType().GetProperty("gettimestamp")!=null)
                {
                    // The as conversion gives null when the property is not a long, and such
                    // messages are then not delivered.
                    long? dateTime = dataJson.GetType().GetProperty("gettimestamp").GetValue(dataJson,null) as Nullable<long>;
                    long standardTimestamp = m_listeningDBRefs[parentRef].Item2;

                    // Only messages newer than the registration time are delivered. With a stored
                    // timestamp of 1000, a message stamped 1005 is raised, while one stamped 900,
                    // such as the existing child reported when the query attaches, is dropped.
                    // Types without gettimestamp skip this filter.
                    if (dateTime.HasValue && standardTimestamp < dateTime.Value)
                    {
                        if (dateTime.GetValueOrDefault() != 0 || !dateTime.HasValue)
                        {
                            OnChatReceived(dataJson);
                        }
                    }
                }
                else
                {
                    OnChatReceived(dataJson);
                }

            };
            // LimitToLast(1) limits the initial sync to at most one existing child rather than the
            // whole history.
            Query limitedQuery = rootRef.LimitToLast(1);
            limitedQuery.ChildAdded += childChanged;
            m_listeningQueries[rootRef] = limitedQuery;
            m_listeningDBRefs.Add(rootRef, new Tuple<EventHandler<ChildChangedEventArgs>, long>(childChanged, TimeUtility.GetUnixTimestamp(DateTime.UtcNow)));
        }
        catch
        {
            // Any exception during setup returns false. Before returning, analytics settings are
            // applied if dependencies are available, and a default app is created if none exists.
            if (Firebase.FirebaseApp.CheckDependencies() == Firebase.DependencyStatus.Available)
            {
                Firebase.Analytics.FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
                Firebase.Analytics.FirebaseAnalytics.SetUserProperty(Firebase.Analytics.FirebaseAnalytics.UserPropertySignUpMethod, "google");
                Firebase.Analytics.FirebaseAnalytics.SetUserId(SystemInfo.deviceUniqueIdentifier);
            }
            if(Firebase.FirebaseApp.DefaultInstance == null)
            {
                Firebase.FirebaseApp.Create();
            }

            return false;
        }

        return true;
    }

    public void disconnectAll()
    {
        foreach (var item in m_listeningDBRefs)
        {
            // Handlers are detached from the stored query, because that query is the object they
            // were added to.
            m_listeningQueries[item.Key].ChildAdded -= item.Value.Item1;
        }
        m_listeningDBRefs.Clear();
        m_listeningQueries.Clear();
    }

    public void disconnect(List<string> hierarchy)
    {
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, m_serverURL);

        DatabaseReference rootRef = FirebaseDatabase.DefaultInstance.RootReference;
        rootRef = rootRef.Child("chat");
        foreach (string item in hierarchy)
        {
            rootRef = rootRef.Child(item);
        }

        if (m_listeningDBRefs.ContainsKey(rootRef))
        {
            m_listeningQueries[rootRef].ChildAdded -= m_listeningDBRefs[rootRef].Item1;
            m_listeningDBRefs.Remove(rootRef);
            m_listeningQueries.Remove(rootRef);
        }
        
    }
}
