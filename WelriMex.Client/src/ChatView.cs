/*
 * Chat panel that collects rich-text messages in one StringBuilder and shows the whole history in
 * a single Text component. Each message is appended with no separator of its own, and the history
 * only grows.
 */
using System.Text;
using UnityEngine;

using UnityEngine.UI;

public class ChatView : MonoBehaviour
{

    #region Field

    [SerializeField] InputField m_input;
    [SerializeField] Text m_textChat;
    [SerializeField] ScrollRect m_scrollView;
    [SerializeField] Button m_submitButton;

    #endregion

    #region Member
    /// <summary>
    /// Whole chat history: every new message re-renders all of it into m_textChat, so each add
    /// costs more as the history grows.
    /// </summary>
    StringBuilder messages = new StringBuilder();
    #endregion

    #region MonoBehaviour

    public void DisplayView(bool display)
    {
        base.gameObject.SetActive(display);
    }

    void Awake()
    {
        // Seeds the panel with one fixed line when the component wakes.
        AddItemMessage("tester", null, "Cug");
    }

    #endregion

    #region PrivateMethod

    public void AddMessage(string sender, string message)
    {
        // Wraps the sender in a white color tag and the text in a black one, using Unity rich-text
        // color syntax.
        addMessage(string.Format("<color=#ffffffff>[{0}]</color><color=#000000ff>: {1}</color>", sender, message));
    }

    public void AddItemMessage(string sender, DCClient.Data.ClientItem item, string message)
    {
        addMessage("\n\n\n<link methodname=OnClickLink linkid=sdkwo><color=red>cug</color></link> 제작에 성공하였습니다제작에 성공하였습니다제작에 성공하였습니다제작에 성공하였습니다제작에 성공하였습니다제작에 성공하였습니다제작에 성공하였습니다");
    }

    void addMessage(string text)
    {
        messages.Append(text);
        m_textChat.text = messages.ToString();
    }
    #endregion

    #region PublicMethod

    public void OnClickLink(string linkID)
    {
    }

    public void OnClickSubmit()
    {
    }

    public void OnClickCloseView()
    {
        DisplayView(false);
    }
    #endregion
}
