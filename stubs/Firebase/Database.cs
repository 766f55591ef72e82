// Stand-in for Firebase Realtime Database (Firebase.Database): one in-process tree of JSON values.
// A value written under a path that held nothing is a child added to its parent, and reaches the
// parent's ChildAdded listeners; a new listener first gets the existing children (the last N under
// LimitToLast). As in the real SDK, listeners are called on the main thread, from the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Database
{
	/// <summary>
	/// Find walks a slash-separated path from the root and creates empty nodes on the way, so a
	/// read also builds the path; SetRawJsonValueAsync fills a node and, on its first value, queues
	/// its parent's ChildAdded handlers through Raise, which calls each one only if it is still
	/// subscribed when the queue runs.
	/// </summary>
	public class DatabaseError
	{
	}

	public class DataSnapshot
	{
		readonly string m_json;

		internal DataSnapshot(DatabaseReference reference, string json)
		{
			Reference = reference;
			m_json = json;
		}

		public DatabaseReference Reference { get; private set; }

		public string GetRawJsonValue()
		{
			return m_json;
		}
	}

	public class ChildChangedEventArgs : EventArgs
	{
		internal ChildChangedEventArgs(DataSnapshot snapshot)
		{
			Snapshot = snapshot;
		}

		public DataSnapshot Snapshot { get; private set; }
		public DatabaseError DatabaseError { get; private set; }
	}

	public class FirebaseDatabase
	{
		static FirebaseDatabase s_default;

		internal class Node
		{
			public string m_json;
			public readonly SortedDictionary<string, Node> m_children = new SortedDictionary<string, Node>(StringComparer.Ordinal);
			public readonly List<EventHandler<ChildChangedEventArgs>> m_childAdded = new List<EventHandler<ChildChangedEventArgs>>();
		}

		readonly Node m_root = new Node();
		long m_pushCount;

		public static FirebaseDatabase DefaultInstance
		{
			get { return s_default ?? (s_default = new FirebaseDatabase()); }
		}

		public DatabaseReference RootReference
		{
			get { return new DatabaseReference(this, ""); }
		}

		/// <summary>
		/// Does nothing here; the real GoOnline reconnects to the database.
		/// </summary>
		public void GoOnline()
		{
		}

		internal Node Find(string path)
		{
			Node node = m_root;
			foreach (string key in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (!node.m_children.TryGetValue(key, out Node child))
				{
					node.m_children[key] = child = new Node();
				}
				node = child;
			}
			return node;
		}

		// Push keys sort in the order they were made, as the real ones do.
		internal string NextPushKey()
		{
			return "-P" + (++m_pushCount).ToString("D18");
		}

		internal static void Raise(Node node, EventHandler<ChildChangedEventArgs> handler, DatabaseReference child, string json)
		{
			Handler.Post(() =>
			{
				if (node.m_childAdded.Contains(handler))
				{
					handler(child, new ChildChangedEventArgs(new DataSnapshot(child, json)));
				}
			});
		}

		// Calls the listeners from the player loop, like the real SDK's handler object.
		class Handler : MonoBehaviour
		{
			static readonly Queue<Action> s_pending = new Queue<Action>();
			static Handler s_instance;

			public static void Post(Action action)
			{
				s_pending.Enqueue(action);
				if (s_instance == null)
				{
					var go = new GameObject("FirebaseHandler");
					DontDestroyOnLoad(go);
					s_instance = go.AddComponent<Handler>();
				}
			}

			void Update()
			{
				while (s_pending.Count > 0)
				{
					s_pending.Dequeue()();
				}
			}
		}
	}

	public class Query
	{
		internal readonly FirebaseDatabase m_database;
		internal readonly string m_path;
		readonly int m_limit;

		internal Query(FirebaseDatabase database, string path, int limit)
		{
			m_database = database;
			m_path = path;
			m_limit = limit;
		}

		public event EventHandler<ChildChangedEventArgs> ChildAdded
		{
			add
			{
				FirebaseDatabase.Node node = m_database.Find(m_path);
				node.m_childAdded.Add(value);
				var existing = node.m_children.Where(c => c.Value.m_json != null).ToList();
				foreach (var child in existing.Skip(Math.Max(0, existing.Count - m_limit)))
				{
					FirebaseDatabase.Raise(node, value, new DatabaseReference(m_database, m_path + "/" + child.Key), child.Value.m_json);
				}
			}
			remove
			{
				m_database.Find(m_path).m_childAdded.Remove(value);
			}
		}

		public Query LimitToLast(int limit)
		{
			return new Query(m_database, m_path, limit);
		}
	}

	public class DatabaseReference : Query
	{
		internal DatabaseReference(FirebaseDatabase database, string path) : base(database, path, int.MaxValue)
		{
		}

		public DatabaseReference Parent
		{
			get { return m_path.Length == 0 ? null : new DatabaseReference(m_database, m_path.Substring(0, m_path.LastIndexOf('/'))); }
		}

		public DatabaseReference Child(string pathString)
		{
			return new DatabaseReference(m_database, m_path + "/" + pathString.Trim('/'));
		}

		public DatabaseReference Push()
		{
			return Child(m_database.NextPushKey());
		}

		/// <summary>
		/// Unlike the real SDK, which parses the value into child nodes, this keeps the raw JSON
		/// string on this one node and returns an already completed task.
		/// </summary>
		public Task SetRawJsonValueAsync(string jsonValue)
		{
			FirebaseDatabase.Node node = m_database.Find(m_path);
			bool added = node.m_json == null;
			node.m_json = jsonValue;
			if (added && Parent != null)
			{
				FirebaseDatabase.Node parent = m_database.Find(Parent.m_path);
				foreach (var handler in parent.m_childAdded.ToArray())
				{
					FirebaseDatabase.Raise(parent, handler, this, jsonValue);
				}
			}
			return Task.CompletedTask;
		}

		public override bool Equals(object obj)
		{
			return obj is DatabaseReference other && other.m_database == m_database && other.m_path == m_path;
		}

		public override int GetHashCode()
		{
			return m_path.GetHashCode();
		}
	}
}
