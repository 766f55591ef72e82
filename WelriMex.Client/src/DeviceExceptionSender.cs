/*
 * Stores Unity log messages in a bounded in-memory history. When an error or exception is logged,
 * it emails that history with device details over SMTP. The component survives scene loads and
 * creates the history in Awake. It attaches the log hook in OnEnable and removes it in OnDisable.
 * Each logged message is stored before any send starts, so the mail built by getLogHistoriesString
 * ends with the entry that triggered it. The mail is sent from and to the same configured address.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Net.Mail;
using UnityEngine.UI;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System;

public class DeviceExceptionSender : MonoBehaviour
{
    [SerializeField]
    private string m_email = string.Empty;
    [SerializeField]
    private string m_password = string.Empty;
    [SerializeField]
    private string m_smtpServerHost = "smtp.gmail.com";
    [SerializeField]
    private int m_smtpServerPort = 587;
    [SerializeField]
    private int m_logMaximumNumberOfStore = 30;

    private List<string> m_logHistories;

    void Awake()
    {
        // Keeps the GameObject alive across scene loads, so the history and the log hook persist.
        DontDestroyOnLoad(this);

        initializeLogHistories();
    }

    private void initializeLogHistories()
    {
        m_logHistories = new List<string>();
    }

    private void CreateUI()
    {
    }

    private Canvas generateCanvas(Transform parent)
    {
        var gameObject = new GameObject("Canvas");
        gameObject.transform.SetParent(parent);

        var canvas = gameObject.AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceOverlay;
        canvas.sortingOrder = int.MaxValue;

        return canvas;
    }

    private Text generateNotificationText(Transform parent)
    {
        var gameObject = new GameObject("Text");
        gameObject.transform.SetParent(parent);

        var text = gameObject.AddComponent<Text>();
        gameObject.AddComponent<Outline>();

        text.text = string.Empty;
        Font ArialFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf");
        text.font = ArialFont;
        text.fontSize = 20;
        text.fontStyle = FontStyle.Normal;
        text.alignment = TextAnchor.MiddleCenter;
        text.horizontalOverflow = HorizontalWrapMode.Overflow;
        text.verticalOverflow = VerticalWrapMode.Overflow;
        text.raycastTarget = false;

        return text;
    }

    private void OnEnable()
    {
        // Unity runs OnEnable after Awake on the same object, so m_logHistories already exists
        // when the first message arrives here.
        Application.logMessageReceived += logMessageReceived;
    }

    private void OnDisable()
    {
        // Unsubscribes with the same method it subscribed in OnEnable, so a disabled component
        // stops recording and sending.
        Application.logMessageReceived -= logMessageReceived;
    }

    private void logMessageReceived(string condition, string stackTrace, LogType logType)
    {
        // Each entry holds the device's local time, the log type, the message and the stack trace,
        // padded with blank lines so entries stay apart in the mail body.
        string log = string.Format(
                "\n\n DeviceTime : {0}\n\n{1} \n{2}\nStackTrace :\n{3}\n",
                System.DateTime.Now.ToString(), logType.ToString(), condition, stackTrace);
        addLogHistory(log);

        // Warnings, plain logs and asserts are only stored. Error and Exception also start a mail,
        // which carries the stored history as context.
        if (logType == LogType.Error || logType == LogType.Exception)
        {
            SendEmail();
        }
    }

    private void addLogHistory(string log)
    {
        m_logHistories.Add(log);

        // Keeps at most m_logMaximumNumberOfStore entries by dropping the oldest. With the default
        // of 30, the 31st add removes index 0 and leaves 30.
        if (m_logHistories.Count > m_logMaximumNumberOfStore)
        {
            m_logHistories.RemoveAt(0);
        }
    }

    private void SendEmail()
    {
        var client = new SmtpClient(m_smtpServerHost);
        client.Port = m_smtpServerPort;
        client.Credentials = new NetworkCredential(m_email, m_password);
        client.EnableSsl = true;
        // Replaces the process-wide certificate validation callback on every send. The callback
        // accepts a server certificate only when no SSL policy errors are reported.
        ServicePointManager.ServerCertificateValidationCallback =
            delegate(object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
            { return sslPolicyErrors == SslPolicyErrors.None; };

        client.SendCompleted += sendCompleted;
        // SendAsync starts the send without blocking the frame. The body is built here from the
        // history as it stands at this moment.
        client.SendAsync(getMailMessage(), null);
    }

    private void sendCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
    {
    }

    private MailMessage getMailMessage()
    {
        var out_message = new MailMessage();
        out_message.From = new MailAddress(m_email);
        out_message.To.Add(m_email);
        out_message.Subject = string.Format("ClientLogError : {0} v{1}", Application.productName, ApplicationMain.ClientVersion);
        out_message.Body = getLogHistoriesString();
        return out_message;
    }

    private string getLogHistoriesString()
    {
        string deviceInfo
            = string.Format(
                "deviceName - {0}\n" +
                "deviceUniqueIdentifier - {1}\n" +
                "deviceModel - {2}\n" +
                "deviceType - {3}\n" +
                "operatingSystem - {4}\n" +
                "systemMemorySize - {5}",
                SystemInfo.deviceName,
                SystemInfo.deviceUniqueIdentifier,
                SystemInfo.deviceModel,
                SystemInfo.deviceType,
                SystemInfo.operatingSystem,
                SystemInfo.systemMemorySize);

        var stringBuilder = new StringBuilder();
        stringBuilder.AppendLine(deviceInfo);
        // The newest entry, which is the one that triggered the send, is repeated at the top under
        // an ERROR marker. This needs the list to be non-empty, which holds when
        // m_logMaximumNumberOfStore is at least 1.
        stringBuilder.AppendFormat("<<<ERROR>>>\n{0}\n\n\n", m_logHistories[m_logHistories.Count - 1]);

        // After the marker, the whole history follows, oldest first.
        for (int i = 0; i < m_logHistories.Count; i++)
        {
            stringBuilder.AppendLine(m_logHistories[i]);
            stringBuilder.AppendLine();
        }

        return stringBuilder.ToString();
    }

    private void setNotificationText(string text)
    {
    }

    private System.Collections.IEnumerator clearNotificationTextAfter3Seconds()
    {
        yield return new WaitForSeconds(3.0f);
    }
}
