/*
 * Creates the resource and logic data singletons and waits for the logic data to load. It then
 * wraps each monster card info in a ClientMonsterCard and builds a rich-text message with one bold
 * blue link per card, named from the string bag, followed by an Action2 link. The finished message
 * is passed to setMessage.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class TestLinkText : MonoBehaviour
{
    private List<ClientMonsterCard> m_monsterCards;

    private List<UIChatText> m_chatText;

    private void Start()
    {
        // The coroutine is started by its method name, so this string must match that name
        // exactly.
        StartCoroutine("testRoutine");
    }

    IEnumerator testRoutine()
    {
        TMonoSingleton<ResourceManager>.Create();
        TMonoSingleton<LogicDataManager>.Create();
        // The routine waits here until the load coroutine finishes; its progress callback does
        // nothing.
        yield return StartCoroutine(TMonoSingleton<LogicDataManager>.Instance.LoadLogicDataRoutine((i1, i2) => { }));

        List<MonsterCardInfo> monsterCardInfos = new List<MonsterCardInfo>();

        m_monsterCards = new List<ClientMonsterCard>();
        for (int i = 0; i < monsterCardInfos.Count; i++)
            m_monsterCards.Add(ConvertMonsterCardInfoToClientMonsterCard(i, monsterCardInfos[i]));

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < m_monsterCards.Count; ++i)
            sb.AppendLine(string.Format("<a href={0}><b><color=blue>[{1}]</color></b></a>", "Action1", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_monsterCards[i].Data.name)));

        setMessage("%#^$&*^$%$#!@@#TYUTYTTHEWQEGHTJ^   " + sb.ToString() + "%^&^*@$TETHRYTTERETY$Y$GY$%YG$%YG$%Y$%YB$%YB"
            + "[<a href=Action2>Action2!!</a>]");

    }

    public void Action1()
    {
    }

    public void Action2()
    {
    }

    public ClientMonsterCard ConvertMonsterCardInfoToClientMonsterCard(int sequence, MonsterCardInfo monsterCardInfo)
    {
        return new ClientMonsterCard(sequence, monsterCardInfo);
    }

    private void setMessage(string message)
    {
    }

    private void Update()
    {

    }
}
