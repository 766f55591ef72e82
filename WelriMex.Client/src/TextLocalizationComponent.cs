/*
 * Fills a Text with a format string whose placeholders are localized strings looked up by key. The
 * text is rebuilt on enable and on each language change while enabled. The rebuild coroutine waits
 * frame by frame until the data manager and its string storage exist, then formats m_message with
 * one value per key, in order.
 */
using PelbeLor;
using PelbeLor.Library;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using WelriMex.Logic;

[RequireComponent(typeof(Text))]
public class TextLocalizationComponent : MonoBehaviour {
    private Text m_text;
    [SerializeField]
    private List<string> m_keys;
    [SerializeField]
    private string m_message = "{0}";

    void Awake() {
        cachingTextComponent();
    }

    private void cachingTextComponent() {
        m_text = GetComponent<Text>();
    }

    void OnEnable() {
        updateTextRoutine();
        StringBagStorage.LanguageChanged += LanguageChanged;
    }

    void OnDisable() {
        StringBagStorage.LanguageChanged -= LanguageChanged;
    }

    void LanguageChanged(SupportLanguage language) {
        updateTextRoutine();
    }

    private void updateTextRoutine() {
        // Restarting by name keeps only the latest rebuild running when a language change arrives
        // while an earlier one is still waiting.
        StopCoroutine("updateText");
        StartCoroutine("updateText");
    }

    IEnumerator updateText() {
        while (null == TMonoSingleton<LogicDataManager>.Instance || null == TMonoSingleton<LogicDataManager>.Instance.StringBagStorage) {
            yield return null;
        }

        // Keys map to placeholders by position, e.g. keys [a, b] with "{0} / {1}" fill {0} from a
        // and {1} from b.
        string[] values = new string[m_keys.Count];
        for (int i = 0; i < m_keys.Count; i++) {
            values[i] = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_keys[i]);
        }

        m_text.text = string.Format(m_message, values);
    }
}
