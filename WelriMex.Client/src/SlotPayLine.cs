/*
 * Animates three pay line images (Up, Middle, Down) by growing their fill from 0 to 1 in
 * Task-driven coroutines, and shows a combo count. Initialize must run first because it caches the
 * lines that Reset and DrawPayLine index. Reset stops every running draw and empties all lines.
 */
using System.Collections;
using System.Collections.Generic;

using PelbeLor.Library;

using UnityEngine;
using UnityEngine.UI;

public class SlotPayLine : MonoBehaviour
{
    private List<Task> m_drawTasks = new List<Task>();

    public enum PayLineType { Up = 0, Middle, Down }

    private List<Image> m_lines;
    private Text m_comboNumber;

    public void Initialize()
    {
        cachingComponents();
        Reset();
    }

    private void cachingComponents()
    {
        m_comboNumber = transform.FindChild("Image Border/Text Combo Number").GetComponent<Text>();

        m_lines = new List<Image>();
        m_lines.Add(transform.FindChild("Line_0").GetComponent<Image>());
        m_lines.Add(transform.FindChild("Line_1").GetComponent<Image>());
        m_lines.Add(transform.FindChild("Line_2").GetComponent<Image>());
    }

    public void Reset()
    {
        clearTasks();
        clearLines();
    }

    private void clearTasks()
    {
        for (int i = 0; i < m_drawTasks.Count; ++i)
        {
            m_drawTasks[i].Stop();
        }

        m_drawTasks.Clear();
    }

    private void clearLines()
    {
        for (int i = 0; i < m_lines.Count; ++i)
        {
            m_lines[i].fillAmount = 0;
        }
    }

    public void DrawPayLine(PayLineType type, int comboNumber, System.Action callback)
    {
        // The enum value is the index into m_lines, so Up draws Line_0, Middle draws Line_1 and
        // Down draws Line_2.
        int index = (int)type;

        Task drawTask = new Task(Draw(m_lines[index]), false);
        m_drawTasks.Add(drawTask);
        // Only a draw that ends on its own removes the task and fires the callback; a manual
        // stop leaves the task list to clearTasks and never calls back.
        drawTask.Finished += (bool manual) =>
        {
            if(manual == false)
            {
                m_drawTasks.Remove(drawTask);
                callback();
            }
        };
        drawTask.Start();
        
        // The combo number is shown at once, not when the draw ends.
        m_comboNumber.text = comboNumber.ToString();
    }

    /// <summary>
    /// Fill rises by the elapsed seconds each frame, so an empty line becomes full in about one
    /// second; a line that is already full ends at once.
    /// </summary>
    IEnumerator Draw(Image line)
    {
        while (line.fillAmount < 1)
        {
            line.fillAmount += Time.deltaTime;
            yield return null;
        }
    }
}
