/*
 * Runs a list of IProcess objects one after another and then fires one completion callback.
 * AddProcess fills two parallel lists, one of processes and one of times. Process resets the index
 * and calls nextProcess. nextProcess advances the index and hands that entry's time to
 * UpdateTimer; the timer's callback starts the process with nextProcess as its completion action,
 * so each finish starts the next entry. Stop and Pause are forwarded to the current process.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace PelbeLor.Library
{
    public class  BatchProcessSet : IProcess
    {
    private     bool			m_isProcessing;

    /// <summary>
    /// m_processes and m_timeList stay the same length, and index i of one belongs to index i of
    /// the other.
    /// </summary>
    private     List<IProcess>				m_processes;
    private     List<float>						m_timeList;

    private     int												m_index;
    private     IProcess								m_currentProcess;

    private     UpdateTimer							m_timer;

    private     float											m_pauseTime;

    private     Action										m_callback;

    public BatchProcessSet()
    {
        m_isProcessing						= false;

        m_processes							= new List<IProcess> ();
        m_timeList							= new List<float> ();

        m_timer								= new UpdateTimer ();

        m_pauseTime							= 0.0f;
    }

        public void AddProcess(IProcess process, float time = 0.0f)
    {
        // Adds are ignored during a run, so the lists cannot change under nextProcess.
        if ( m_isProcessing == true )
        {
            return;
        }

        // The same process reference is added only once; its time is dropped as well, which keeps
        // both lists aligned.
        if (m_processes.Find(x => x == process) != null)
        {
            return;
        }
        m_processes.Add(process);
        m_timeList.Add(time);
    }

        public void Process(Action callback = null)
    {
        m_isProcessing = true;
        m_callback = callback;

        // The index starts at -1 because nextProcess increments before reading, so the first entry
        // read is index 0.
        m_index = -1;
        nextProcess ();
    }

    private void nextProcess()
    {
        ++m_index;

        // Finishes when the index passes the end. With 3 processes, index 3 gives 3 < 4, so the
        // callback fires. With an empty list, index 0 gives 0 < 1, and the callback fires at once.
        if ( m_processes.Count < m_index + 1)
        {
            m_isProcessing = false;

            if ( m_callback != null )
            {
                m_callback();
            }            

            return;
        }

        m_currentProcess = m_processes [m_index];

        m_timer.Start (m_timeList [m_index], () =>
                       {
                            m_currentProcess.Process (nextProcess);
                       });
    }

        public void Stop()
    {        
        if ( m_isProcessing == false )
        {
            return;
        }

        if ( m_currentProcess != null )
        {
            m_currentProcess.Stop();
        }

        // Both lists are emptied and the callback is not invoked, so the set must be refilled
        // before it runs again.
        m_processes.Clear ();
        m_timeList.Clear ();

        m_isProcessing = false;
    }
        public void Pause(float time)
    {
        // The time is recorded even when no run is active.
        m_pauseTime = time;

        if ( m_isProcessing == false )
        {
            return;
        }

        if ( m_currentProcess != null )
        {
            m_currentProcess.Pause(m_pauseTime);
        }
    }
    };
}
