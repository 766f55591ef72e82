/*
 * Tracks running IProcess objects by integer ids, each paired with an optional callback for when
 * it ends. Starting a process stores the pair first and then calls its Process with a closure that
 * reports back through onProcessEnded, which runs the callback and drops the entry. Initialize
 * must run before any start, because it creates the table and resets the counter. Stop and pause
 * calls reach the stored processes, and stopped entries are removed so their callbacks no longer
 * run.
 */
using System;
using System.Collections.Generic;

namespace PelbeLor.Library
{

    public class ProcessManager : TMonoSingleton<ProcessManager>
    {
        /// <summary>
        /// Maps each id to its process and to the callback to run when that process ends.
        /// </summary>
        private Dictionary<int, KeyValuePair<IProcess, Action>>				m_processList;
        private int m_lastProcessId;

        public ProcessManager()
        {
        }

        public override void	Initialize()
    {
        m_lastProcessId = 0;
        m_processList = new Dictionary<int, KeyValuePair<IProcess, Action>> ();
    }
        public override void Destroy()
    {
    }

        public int StartProcess(IProcess process, Action callback = null)
    {        
        int processId = generateProcessId ();
        // The entry is stored before Process is called, so a process that completes synchronously
        // still finds it in onProcessEnded.
        m_processList.Add (processId, new KeyValuePair<IProcess, Action> (process, callback));
        process.Process (() =>
                         {
                             onProcessEnded (processId);
                         });

        // Returns the counter. It equals this call's processId as long as no other id was
        // generated while Process ran.
        return m_lastProcessId;
    }

        public int StartProcessList(List<IProcess> processList, Action callback = null)
    {
        foreach (var process in processList)
        {
            int processId = generateProcessId ();
            m_processList.Add (processId, new KeyValuePair<IProcess, Action> (process, callback));
            // Here the callback runs once per process, from the stored pair, so
            // a list of n processes fires it n times.
            process.Process (() =>
                             {
                                 onProcessEnded (processId);
                             });
            
        }

        // Returns the id of the last process in the list. For an empty list, no id is generated
        // and the previous counter value is returned.
        return m_lastProcessId;
    }

        public void PauseProcess(float time)
    {
        foreach (var pair in m_processList)
        {
            pair.Value.Key.Pause (time);
        }
    }

        public void StopProcess(int processId)
    {
        if ( m_processList.ContainsKey (processId) == true )
        {
            m_processList [processId].Key.Stop ();
            // After removal, a later completion of this process finds no entry, so its callback is
            // skipped.
            m_processList.Remove (processId);
        }
    }

        public void StopAllProcess()
    {
        foreach (var pair in m_processList)
        {    
            pair.Value.Key.Stop ();
        }

        // Clearing means none of the stopped processes will fire a callback afterwards.
        m_processList.Clear ();
    }

    /// <summary>
    /// Ids that are no longer present, such as stopped ones, are ignored. Otherwise the stored
    /// callback runs before the entry is removed.
    /// </summary>
    private void onProcessEnded(int processId, Action endAction = null)
    {
        if ( m_processList.ContainsKey (processId) == true )
        {
            var pair = m_processList [processId];

            if ( pair.Value != null )
            {
                pair.Value ();
            }

            m_processList.Remove (processId);

            if ( endAction != null )
            {
				endAction();
            }
        }
    }

    private int generateProcessId()
    {
        // Pre-incremented, so the first id after Initialize is 1.
        ++m_lastProcessId;

        return m_lastProcessId;
    }
    };
}
