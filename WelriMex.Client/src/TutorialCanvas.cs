/*
 * Drives a step-by-step tutorial overlay on a Unity UI canvas. DoTutorial loads a TutorialData by
 * type and calls StartTutorial, which puts back whatever the previous step moved, reads the next
 * TutorialContents entry, fills the character speech panel and starts the setObject coroutine.
 * That coroutine finds the step's UI objects by path, records their original placement in
 * m_parentList, and moves them under ActivateParent or CopyParent with their canvas sorting orders
 * raised above this canvas, placing an arrow and optional caption beside them. A tap on the
 * background (OnTouchParent) or on a moved button (OnDelayAction) then hands the step's advance
 * action to m_timer with the step's delay, unless the step has a wait type, in which case it only
 * sets the manager's isWait flag. When the contents run out, OnTutorialSuccess hides the canvas or
 * chains into another tutorial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using PelbeLor.Library;
using WelriMex.Logic;

public class TutorialCanvas : MonoBehaviour
{
    public enum CharacterImageType
    {
        None = 0,
        Bow,      
        Magic
    }

    public enum CharacterFaceImageType
    {
        None = 0,
        Normal,     //보통
        Happy,      //신남
        Angry,      //화남
        Laugh,      //웃음
        Sulk        //삐짐
    }

    public enum CharacterTextPosType
    {
        None = 0,
        Top,      
        Center
    }

    /// <summary>
    /// Values arrive as the integer contents.direction and are cast directly, so the table's
    /// numbers must match this order (Top is 1, BottomLeft is 8); None leaves the arrow unrotated
    /// at offset zero.
    /// </summary>
    public enum ArrowType
    {
        None = 0,
        Top,
        Bottom,
        Left,
        Right,
        TopRight,
        TopLeft,
        BottomRight,
        BottomLeft
    }

    /// <summary>
    /// Cast from contents.message_location; only left and right shift the caption in moveArrowText,
    /// every other value leaves it on the arrow's position.
    /// </summary>
    public enum ArrowTextType
    {
        None = 0,
        center,
        right,
        left,
        top,
        bottom
    }

    /// <summary>
    /// Gates both click handlers: a click is ignored while RemainTime is above zero, so a second
    /// tap during a step's delay does nothing.
    /// </summary>
    UpdateTimer m_timer;
    float m_delayTime;

    TutorialData m_data;       
    GameObject m_activateObject;
    GameObject m_backgroundObject;
    GameObject m_copyObject;
    GameObject m_character;
    Image m_charaterImage_1;
    Image m_charaterFaceImage_1;
    Image m_charaterImage_2;
    Image m_charaterFaceImage_2;
    Text m_characterNameText;
    Text m_characterNameOutLineText;
    Text m_characterText;
    Text m_downArrowText;
    Button m_skipButton;
    GameObject m_followObject;
    GameObject m_downArrow;
    GameObject m_downArrowTextObject;

    /// <summary>
    /// Cleared on the first accepted click of a step and set back to true only when setObject has
    /// finished placing every object of the next step, so clicks during object lookup are dropped.
    /// </summary>
    bool m_canClick = true;
    TutorialType m_currentTutorial;
    int m_tutorialIndex = 0;
    bool m_isIntialized = false;

    /// <summary>
    /// Only one of m_touchAction and m_selectAction is set per step, by setCharacter; StartTutorial
    /// nulls both first, which is what makes the non-chosen handler ignore clicks.
    /// </summary>
    System.Action m_touchAction;
    System.Action m_selectAction;
    /// <summary>
    /// One-shot action for the slot-insert case, run by OnTouchParent on the first click when the
    /// wait type is kFirstClick, then cleared.
    /// </summary>
    System.Action m_addAction;

    TutorialWaitType m_waitType; //0:대기없음 1:첫번째 클릭후 대기(삽입 슬롯) 2:완료후 대기(나머지)
    /// <summary>
    /// Every object lifted during the current step, in the order it was moved; parentListRecover
    /// walks it to undo the moves before the next step.
    /// </summary>
    List<TutorialParent> m_parentList;

    /// <summary>
    /// Snapshot of where a lifted object came from: its parent, its sibling index, the layout group
    /// and size fitter that were disabled, and each nested Canvas with its original sortingOrder.
    /// </summary>
    public struct TutorialParent
    {
        public GameObject me;
        public Transform parent;
        public LayoutGroup layout;
        public int childIndex;
        public ContentSizeFitter contentsSizeFitter;
        public string path;
        public List<System.Tuple<Canvas, int>> sortingOthers;
    }

    /// <summary>
    /// Runs once, on the first DoTutorial call, and caches every child reference by fixed hierarchy
    /// path; a renamed child makes FindChild return null and the following .gameObject or
    /// GetComponent throws. The camera assignment happens only here, so it depends on the type of
    /// the first tutorial shown.
    /// </summary>
    void intialize(TutorialType type)
    {        
        if (type == TutorialType.kTutorial)
        {
            //메인튜토리얼은 Rect가 다르기때문에.
            GetComponent<Canvas>().worldCamera = GameObject.Find("GUICamera").GetComponent<Camera>();
        }

        m_backgroundObject = transform.FindChild("BackGroundParent").gameObject;
        m_activateObject = transform.FindChild("ActivateParent").gameObject;
        m_copyObject = transform.FindChild("CopyParent").gameObject;
        m_downArrowTextObject = transform.FindChild("DownArrowText").gameObject;
        m_downArrowText = transform.FindChild("DownArrowText/Text").GetComponent<Text>();

        m_character = transform.FindChild("Character").gameObject;
        m_charaterImage_1 = transform.FindChild("Character/CharacterImage_1").GetComponent<Image>();
        m_charaterFaceImage_1 = transform.FindChild("Character/CharacterFaceImage_1").GetComponent<Image>();
        m_charaterImage_2 = transform.FindChild("Character/CharacterImage_2").GetComponent<Image>();
        m_charaterFaceImage_2 = transform.FindChild("Character/CharacterFaceImage_2").GetComponent<Image>();
        m_characterText = transform.FindChild("Character/Text").GetComponent<Text>();
        m_characterNameText = transform.FindChild("Character/CharacterNameText").GetComponent<Text>(); 
        m_characterNameOutLineText = transform.FindChild("Character/CharacterNameOutLIneText").GetComponent<Text>();

        // Indexes the dictionary by the enum's integer value; a type with no entry throws
        // KeyNotFoundException.
        m_data = TMonoSingleton<LogicDataManager>.Instance.TutorialDataStorage.TutorialDataDict[(int)type];
        m_downArrow = transform.FindChild("DownArrow").gameObject;
        m_followObject = transform.FindChild("FollowObejct").gameObject;
        m_skipButton = transform.FindChild("Button/SkipButton").GetComponent<Button>();

        m_tutorialIndex = 0;
        m_parentList = new List<TutorialParent>();
        m_timer = new UpdateTimer();
        m_waitType = TutorialWaitType.kNone;
        m_canClick = true;
        m_isIntialized = true;
    }

    /// <summary>
    /// Background tap handler for steps whose contents.type is 2. It logs the step with
    /// m_tutorialIndex, which StartTutorial has already advanced past the shown entry.
    /// </summary>
    public void OnTouchParent()
    {
        if (m_touchAction != null && m_timer.RemainTime <= 0f && m_canClick)
        {
            m_canClick = false;
            m_downArrow.SetActive(false);
            m_downArrowTextObject.SetActive(false);
            GoogleAnalyticsLS.SendTutorialLogEvent(m_currentTutorial, m_tutorialIndex);

            // The overlay is hidden when the step will not advance at once, either because of a
            // delay or because it waits for an outside signal.
            if (m_delayTime > 0f || m_waitType != TutorialWaitType.kNone)
            {
                m_backgroundObject.SetActive(false);
            }

            // With a wait type the touch action is never queued here; the step stays until
            // something calls StartTutorial from outside this handler.
            if (m_waitType != TutorialWaitType.kNone)
            {
                TMonoSingleton<TutorialManager>.Instance.isWait = true;

                // For kFirstClick the tap is forwarded to the slot through m_addAction, which is
                // nulled so a second tap cannot click the slot again.
                if (m_waitType == TutorialWaitType.kFirstClick && m_addAction != null )
                {
                    m_addAction.Invoke();
                    m_addAction = null;
                }
                return;
                
            }
            m_timer.Start(m_delayTime, () =>
            {
                m_touchAction();
            });
        }
    }

    /// <summary>
    /// Added as an onClick listener to every select_UI button with a Button component, so it runs
    /// when the player presses the highlighted button itself rather than the background.
    /// </summary>
    public void OnDelayAction()
    {
        if (m_selectAction != null && m_timer.RemainTime <= 0f && m_canClick)
        {            
            m_canClick = false;
            m_downArrow.SetActive(false);
            m_downArrowTextObject.SetActive(false);
                      
            if (m_delayTime > 0f || m_waitType != TutorialWaitType.kNone)
            {
                m_backgroundObject.SetActive(false);
            }

            GoogleAnalyticsLS.SendTutorialLogEvent(m_currentTutorial, m_tutorialIndex);
            if (m_waitType != TutorialWaitType.kNone)
            {
                TMonoSingleton<TutorialManager>.Instance.isWait = true;
                return;
            }
            // Select objects sit under CopyParent while the step is shown; the click moves them
            // under ActivateParent before the delay starts.
            moveCopyToActivate();

            m_timer.Start(m_delayTime, () =>
            {
                m_selectAction();
            });
        }
    }

    /// <summary>
    /// Coroutine that builds one step's highlight. It waits five frames, then resolves each seen_UI
    /// path and each select_UI path in turn, each lookup blocking until getObject finds a match; a
    /// path that never resolves stalls the coroutine and m_canClick stays false.
    /// </summary>
    IEnumerator setObject(TutorialContents contents)
    {
        List<string> activateNameList = contents.seen_UI;
        List<string> selectNameList = contents.select_UI;

        for (int i = 0; i < 5; ++i)
        {
            yield return null;
        }

        // m_gameObjectCurrentObject is the shared output slot of getObject; it is read right after
        // each yield return StartCoroutine, which waits for that lookup to finish.
        m_gameObjectCurrentObject = null;
        foreach (string activateName in activateNameList)
        {
            yield return StartCoroutine(getObject(activateName));
            if (null == m_gameObjectCurrentObject)
            {
                continue;
            }
            saveParent(m_gameObjectCurrentObject, activateName);
            m_gameObjectCurrentObject.transform.SetParent(m_activateObject.transform);

            // Only an object named exactly SlotView_tutorial gets the arrow and the first-click
            // action; other seen_UI objects are lifted without a pointer.
            if (m_gameObjectCurrentObject.name == "SlotView_tutorial")
            {
                SlotView slot = m_gameObjectCurrentObject.GetComponent<SlotView>();
                m_addAction = () =>
                {
                    slot.OnClickSlot();
                    m_downArrow.SetActive(false);
                    m_downArrowTextObject.SetActive(false);
                };

                m_downArrow.SetActive(true);
                m_followObject.transform.SetParent(m_gameObjectCurrentObject.transform);
                // The extra 270 pushes the arrow's y upward after the direction offset; for Top
                // with interval 50 the follow point ends at (0, 320) relative to the slot.
                lotateArrow((ArrowType)contents.direction, contents.interval, 270f); // y값을 보정함.

                if (string.IsNullOrEmpty(contents.select_message))
                {
                    m_downArrowTextObject.SetActive(false);
                }
                else
                {
                    moveArrowText((ArrowTextType)contents.message_location, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(contents.select_message), contents.direction);
                }
            }
        }
        
        // Each select object re-parents m_followObject and re-aims the arrow, so with several
        // select_UI entries the arrow ends up on the last one.
        foreach (string selectName in selectNameList)
        {
            yield return StartCoroutine(getObject(selectName));
            if (null == m_gameObjectCurrentObject)
            {
                continue;
            }

            // A name must contain both _event and Slot; such objects pass true to saveParent,
            // which enables the parent's Animator, while every other object passes false and
            // disables it.
            if (m_gameObjectCurrentObject.name.Contains("_event") && m_gameObjectCurrentObject.name.Contains("Slot"))
            { //돌발 쓰나미 슬롯인 경우 비활성화해준다.
                saveParent(m_gameObjectCurrentObject, selectName, true);
                m_gameObjectCurrentObject.transform.SetParent(m_copyObject.transform);
            }
            else
            {
                saveParent(m_gameObjectCurrentObject, selectName);
                m_gameObjectCurrentObject.transform.SetParent(m_copyObject.transform);
            }

            m_downArrow.SetActive(true);            
            m_followObject.transform.SetParent(m_gameObjectCurrentObject.transform);
            lotateArrow((ArrowType)contents.direction, contents.interval);

            if (string.IsNullOrEmpty(contents.select_message))
            {
                m_downArrowTextObject.SetActive(false);
            }
            else
            {
                moveArrowText((ArrowTextType)contents.message_location, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(contents.select_message), contents.direction);
            }

            // Buttons get OnDelayAction as a listener; objects without a Button can only be
            // advanced through the background tap.
            if (null != m_gameObjectCurrentObject.GetComponent<Button>())
            {                
                m_gameObjectCurrentObject.GetComponent<Button>().onClick.AddListener(OnDelayAction);                
            }
        }

        m_canClick = true;
    }

    GameObject m_gameObjectCurrentObject;
    /// <summary>
    /// Retries once per frame until a match exists, so it never finishes on a path that stays
    /// missing. For a slash path only the first segment is searched with GameObject.Find, which
    /// returns active objects only, and only the last segment is looked up as a direct child of it;
    /// "A/B/C" searches for C directly under A and ignores B.
    /// </summary>
    IEnumerator getObject(string path)
    {
        m_gameObjectCurrentObject = null;
        while (null == m_gameObjectCurrentObject)
        {
            yield return null;
            if (path.Contains("/"))
            {
                string[] paths = path.Split('/');
                GameObject parent = GameObject.Find(paths[0]);
                if (paths.Length < 2 || parent == null)
                {
                    continue;
                }

                Transform child = parent.transform.FindChild(paths[paths.Length - 1]);
                m_gameObjectCurrentObject = (null != child) ? child.gameObject : null;
            }
            else
            {
                m_gameObjectCurrentObject = GameObject.Find(path);
            }
        }
    }

    /// <summary>
    /// Resets both rotations first so repeated calls do not accumulate, then rotates and offsets
    /// m_followObject, which is parented under the target, by value in the chosen direction.
    /// Diagonals use value on both axes: TopRight with 50 gives (50, 50), then addPosY is added to
    /// y. The arrow copies the follow point's world position and restarts its Idle animation.
    /// </summary>
    void lotateArrow(ArrowType type, float value, float addPosY = 0f)
    { //방향 바꾸기
        m_followObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        m_downArrow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        switch (type)
        {
            case ArrowType.Top:
                m_followObject.GetComponent<RectTransform>().anchoredPosition = Vector2.up * value;
                break;
            case ArrowType.Bottom:
                m_followObject.transform.Rotate(0f, 0f, 180f);
                m_downArrow.transform.Rotate(0f, 0f, 180f);
                m_followObject.GetComponent<RectTransform>().anchoredPosition = Vector2.down * value;
                break;
            case ArrowType.Left:
                m_followObject.transform.Rotate(0f, 0f, 90f);
                //lotateArrow 아래에 있게.
                m_downArrow.transform.Rotate(0f, 0f, 90f);
                m_followObject.GetComponent<RectTransform>().anchoredPosition = Vector2.left * value;
                break;
            case ArrowType.Right:
                m_followObject.transform.Rotate(0f, 0f, -90f);
                //lotateArrow 아래에 있게.
                m_downArrow.transform.Rotate(0f, 0f, -90f);
                m_followObject.GetComponent<RectTransform>().anchoredPosition = Vector2.right * value;
                break;
            case ArrowType.TopRight:
                m_followObject.transform.Rotate(0f, 0f, -45f);
                //lotateArrow 아래에 있게.
                m_downArrow.transform.Rotate(0f, 0f, -45f);
                m_followObject.GetComponent<RectTransform>().anchoredPosition = Vector2.up * value + Vector2.right * value;
                break;
            case ArrowType.TopLeft:
                m_followObject.transform.Rotate(0f, 0f, 45f);
                //lotateArrow 아래에 있게.
                m_downArrow.transform.Rotate(0f, 0f, 45f);
                m_followObject.GetComponent<RectTransform>().anchoredPosition = Vector2.up * value + Vector2.left * value;
                break;
            case ArrowType.BottomRight:
                m_followObject.transform.Rotate(0f, 0f, -135f);
                //lotateArrow 아래에 있게.
                m_downArrow.transform.Rotate(0f, 0f, -135f);
                m_followObject.GetComponent<RectTransform>().anchoredPosition = Vector2.down * value + Vector2.right * value;
                break;
            case ArrowType.BottomLeft:
                m_followObject.transform.Rotate(0f, 0f, 135f);
                //lotateArrow 아래에 있게.
                m_downArrow.transform.Rotate(0f, 0f, 135f);
                m_followObject.GetComponent<RectTransform>().anchoredPosition = Vector2.down * value + Vector2.left * value;
                break;
        }
        // Applied after the switch so the y correction holds for every direction, including None.
        m_followObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(m_followObject.GetComponent<RectTransform>().anchoredPosition.x, m_followObject.GetComponent<RectTransform>().anchoredPosition.y + addPosY);

        m_downArrow.transform.position = m_followObject.transform.position;
        m_downArrow.GetComponent<Animator>().Play("Idle");
    }

    /// <summary>
    /// Starts the caption at the arrow's world position and shifts it in anchored space. For left,
    /// x moves by minus half the caption width and minus 40 more, so a 200-wide caption moves by
    /// -140; right mirrors it to +140. The y shift is -60 only when the arrow direction is Top, and
    /// it is applied only for left and right captions.
    /// </summary>
    void moveArrowText(ArrowTextType type, string text, int direction)
    {
        m_downArrowTextObject.SetActive(true);
        m_downArrowTextObject.transform.position = m_downArrow.transform.position;

        m_downArrowText.text = text;

        float addY = 0f;
        switch ((ArrowType)direction)
        {            
            case ArrowType.Top:
                addY = -60f;
                break;
            case ArrowType.Bottom:
               addY = 0f;
                break;
            default:
                addY = 0f;
                break;
        }

        Vector2 add = Vector2.zero;

        Vector2 addPosition = new Vector2(40f, 0f);
        switch (type)
        {
            case ArrowTextType.left:
                add = Vector2.left * m_downArrowTextObject.GetComponent<RectTransform>().rect.width / 2f - addPosition;
                add.Set(add.x, addY);
                break;
            case ArrowTextType.right:
                add = Vector2.right * m_downArrowTextObject.GetComponent<RectTransform>().rect.width / 2f + addPosition;
                add.Set(add.x, addY);
                break;
        }
        
        Vector2 anchorPosition = m_downArrowTextObject.GetComponent<RectTransform>().anchoredPosition;
        m_downArrowTextObject.GetComponent<RectTransform>().anchoredPosition = anchorPosition + add;
    }

    /// <summary>
    /// Does nothing when the transform has no Animator.
    /// </summary>
    void animatorActive(bool active, Transform trans)
    {
        Animator anim = trans.GetComponent<Animator>();
        if (null != anim)
        {
            anim.enabled = active;
        }
    }

    void animatorActiveObject(bool active, Transform parent)
    {
        if (parent.GetComponent<Animator>() != null)
        {
            animatorActive(active, parent);
        }
    }

    void animatorActivePath(bool active, string path)
    {
        if (path.Contains("/"))
        {
            string[] paths = path.Split('/');
            GameObject parent = GameObject.Find(paths[0]);            
            if (paths.Length < 2 && parent == null)
            {                
                return;
            }
            animatorActive(active, parent.transform);
        }
    }

    /// <summary>
    /// Always takes child 0, because each SetParent removes that child from CopyParent and shifts
    /// the rest down; the loop ends when CopyParent is empty.
    /// </summary>
    void moveCopyToActivate()
    {
        while (m_copyObject.transform.childCount > 0)
        {
            m_copyObject.transform.GetChild(0).SetParent(m_activateObject.transform);
        }
    }

    /// <summary>
    /// Disables the nearest LayoutGroup and ContentSizeFitter found on go or its ancestors so the
    /// remaining layout is left as it was once go is taken out. The sibling index is read relative
    /// to the layout's transform when one exists, otherwise relative to go's own parent;
    /// getChildIndex gives 0 if go is not a direct child there.
    /// </summary>
    void saveParent(GameObject go, string path, bool animatorActive = false)
    { //부모 저장 나중에 다시 부모를 되돌림.
        TutorialParent tp = new TutorialParent();
        LayoutGroup layout = go.GetComponentInParent<LayoutGroup>();
        ContentSizeFitter csf = go.GetComponentInParent<ContentSizeFitter>();
        if (null != csf)
        {
            tp.contentsSizeFitter = csf;
            csf.enabled = false;
        }

        if (null != layout)
        {
            tp.layout = layout;
            layout.enabled = false;
            tp.childIndex = getChildIndex(layout.transform, go);
        }
        else
        {
            tp.childIndex = getChildIndex(go.transform.parent, go);
        }

        tp.me = go;
        tp.parent = go.transform.parent;
        tp.path = path;

        // A fresh list is made per object because setCanvasSortingOtherRecursively appends to this
        // field, and the list is then kept in the TutorialParent for restoring.
        m_tempSortingOthers = new List<System.Tuple<Canvas, int>>();
        setCanvasSortingOtherRecursively(go, GetComponent<Canvas>().sortingOrder + 10);
        tp.sortingOthers = m_tempSortingOthers;
        
        animatorActiveObject(animatorActive, go.transform.parent);
        
        m_parentList.Add(tp);
    }


    List<System.Tuple<Canvas, int>> m_tempSortingOthers;
    /// <summary>
    /// Raises every Canvas in go's subtree, recording each original order. The counter goes up only
    /// for descendants: if this canvas has sortingOrder 5, go's Canvas gets 15, its children get
    /// 16, and siblings all receive the same value.
    /// </summary>
    void setCanvasSortingOtherRecursively(GameObject go, int sortingOther)
    { //캔버스 sortingOrder 전부다 올림
        if (null == go)
            return;
        Canvas canvas = go.GetComponent<Canvas>();
        if (null != canvas)
        {
            m_tempSortingOthers.Add(new System.Tuple<Canvas, int>(canvas, canvas.sortingOrder));
            canvas.sortingOrder = sortingOther++;
        }

        foreach (Transform childTransform in go.transform)
        {
            if (null == childTransform)
            {
                //child가 hierarchy상에서 가끔 null로 잡히는 경우가 있어서 명시적으로 한번 체크해줌(foreach 사용때문에 생겼을 가능성 있음)
                continue;
            }
            setCanvasSortingOtherRecursively(childTransform.gameObject, sortingOther);
        }
    }
    
    /// <summary>
    /// 현재자식의 index를 리턴 (COmponent 순서는 고정이고, 해당 아이템만 Root로 올리기 위해서 사용함)
    /// </summary>
    int getChildIndex(Transform parent, GameObject child)
    {
        // Returns 0 when the child is not found, the same as for the first child.
        int index = 0;
        for (int i = 0, size = parent.childCount; i < size; ++i)
        {
            if (child.transform == parent.GetChild(i))
            {
                index = i;
                break;
            }
        }
        return index;
    }

    void setCharacter(TutorialContents contents)
    {

        // Type 2 steps advance by the background tap; every other type advances only through a
        // button press routed to OnDelayAction.
        if (contents.type == 2)
        {
            m_touchAction = () =>
            {
                StartTutorial();
            };
        }
        else
        {
            m_selectAction = () =>
            {
                StartTutorial();
            };
        }



        // An empty center_message hides the whole speech panel, including portrait and name.
        if (string.IsNullOrEmpty(contents.center_message))
        {
            m_character.SetActive(false);
        }
        else
        {
            m_character.SetActive(true);
            m_characterText.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(contents.center_message);

            m_characterNameText.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(contents.portrait_name);
            m_characterNameOutLineText.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(contents.portrait_name);

            // Any portrait value other than Bow, including None and Magic, shows the second
            // character image.
            if (contents.portrait_character == (int)CharacterImageType.Bow)
            {
                m_charaterImage_1.gameObject.SetActive(true);
                m_charaterImage_2.gameObject.SetActive(false);
                m_charaterFaceImage_2.gameObject.SetActive(false);
                // Normal hides the face overlay and uses the base image; any other face loads a
                // sprite named by its integer, so Angry (3) loads Sprites/Tutorial/cha1_3.
                if (contents.portrait_face != (int)CharacterFaceImageType.Normal)
                {
                    m_charaterFaceImage_1.gameObject.SetActive(true);
                    m_charaterFaceImage_1.sprite = TMonoSingleton<PelbeLor.Library.ResourceManager>.Instance.Load<Sprite>("Sprites/Tutorial/cha1_" + contents.portrait_face);
                }
                else
                {
                    m_charaterFaceImage_1.gameObject.SetActive(false);
                }

            }
            else
            {
                m_charaterImage_1.gameObject.SetActive(false);
                m_charaterImage_2.gameObject.SetActive(true);
                m_charaterFaceImage_1.gameObject.SetActive(false);
                if (contents.portrait_face != (int)CharacterFaceImageType.Normal)
                {
                    m_charaterFaceImage_2.gameObject.SetActive(true);
                    m_charaterFaceImage_2.sprite = TMonoSingleton<PelbeLor.Library.ResourceManager>.Instance.Load<Sprite>("Sprites/Tutorial/cha2_" + contents.portrait_face);
                }
                else
                {
                    m_charaterFaceImage_2.gameObject.SetActive(false);
                }
            }

        }
    }

    /// <summary>
    /// Entry point for showing a tutorial. A repeated call reloads the data and resets the step
    /// index but keeps the cached child references and m_parentList, which StartTutorial then
    /// restores.
    /// </summary>
    public void DoTutorial(TutorialType tutorialType)
    {
        if (!m_isIntialized)
        {
            intialize(tutorialType);
        }
        else
        {
            m_data = TMonoSingleton<LogicDataManager>.Instance.TutorialDataStorage.TutorialDataDict[(int)tutorialType];
            m_tutorialIndex = 0;
        }
        m_currentTutorial = tutorialType;
        gameObject.SetActive(true);

        // The skip button's parent is hidden here and again on every later step, so no step shown
        // through this code leaves it visible.
        m_skipButton.transform.parent.gameObject.SetActive(false);
        prevCheck();
        StartTutorial();
                
    }

    /// <summary>
    /// When skill_charge is nonzero, applies it as the tutorial cooldown to each slot of the
    /// current deck plus the friend card, looked up through the in-game UI's card view.
    /// </summary>
    void prevCheck()
    {//필요한 부분 어느정도 해줌.
        //스킬 쿨타임 셋팅
        if(m_data.skill_charge != 0)
        {
            List<ClientMonsterCard> cards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
            cards.Add(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);
            UIInGame uiInGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
            foreach(ClientMonsterCard card in cards)
            {
                MonsterCardSlot slot = uiInGame.GetMonsterCardView().GetMonsterSlotForMonsterCard(card);
                slot.TutorialCoolTimeSet(m_data.skill_charge);
            }
        }

    }

    /// <summary>
    /// Advances one step. It restores the previous step's lifted objects before checking for the
    /// end, so the last step's objects are put back even when the tutorial finishes.
    /// m_tutorialIndex is post-incremented: with three contents the calls read entries 0, 1 and 2,
    /// and the fourth call goes to OnTutorialSuccess.
    /// </summary>
    public void StartTutorial()
    {
        if (m_tutorialIndex != 0)
        {
            m_skipButton.transform.parent.gameObject.SetActive(false);
        }

        m_backgroundObject.SetActive(true);
        m_downArrow.SetActive(false);
        m_downArrowTextObject.SetActive(false);
        m_touchAction = null;
        m_selectAction = null;
        parentListRecover();
        if (m_tutorialIndex >= m_data.contents.Count)
        {
            OnTutorialSuccess();
            return;
        }

        TutorialContents contents = m_data.contents[m_tutorialIndex++];

        // The result request is sent when a step flagged end_flag starts, before its objects are
        // shown, not when the tutorial completes.
        if (contents.end_flag == 1)
        {
            TMonoSingleton<TutorialManager>.Instance.RequestTutorialResult();
        }

        m_waitType = (TutorialWaitType)contents.wait_type;
        // isWait is cleared for each new step; the click handlers set it again only for steps with
        // a wait type.
        TMonoSingleton<TutorialManager>.Instance.isWait = false;
        m_delayTime = contents.delay_time;

        setCharacter(contents);
        StartCoroutine(setObject(contents));
    }

    /// <summary>
    /// Undoes saveParent for every entry in the order they were saved: re-parenting before
    /// SetSiblingIndex, because the index is relative to the restored parent. The size fitter is
    /// re-enabled only when a layout group was also recorded, and the parent Animator is always
    /// enabled whatever flag was used when saving.
    /// </summary>
    void parentListRecover()
    {
        for (int i = 0; i < m_parentList.Count; ++i)
        {
            TutorialParent tempTp = m_parentList[i];
            tempTp.me.transform.SetParent(tempTp.parent);
            if (null != tempTp.layout)
            {
                tempTp.layout.enabled = true;
                if (null != tempTp.contentsSizeFitter)
                    tempTp.contentsSizeFitter.enabled = true;
            }

            if (tempTp.sortingOthers != null)
            {
                for (int j = 0; j < tempTp.sortingOthers.Count; ++j)
                {
                    tempTp.sortingOthers[j].Item1.sortingOrder = tempTp.sortingOthers[j].Item2;
                }
            }

            tempTp.me.transform.SetSiblingIndex(tempTp.childIndex);

            animatorActiveObject(true, tempTp.parent);
        }

        m_parentList.Clear();
        m_parentList = new List<TutorialParent>();
        LoopScrollRect.FireRefresh();        
    }

    /// <summary>
    /// Ends the current tutorial. With next_tutorial set to 1 it asks the manager which main
    /// tutorial applies and starts it, leaving this canvas active; otherwise it hides the canvas.
    /// Either way it then clears isPlayingTutorial and turns ESC handling back on.
    /// </summary>
    public void OnTutorialSuccess()
    {
        if (m_data.next_tutorial == 1)
        {
            TutorialType currentType = TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial();
            TMonoSingleton<TutorialManager>.Instance.DoTutorial(currentType);
        }
        else
        {
            gameObject.SetActive(false);
        }
        TMonoSingleton<TutorialManager>.Instance.isPlayingTutorial = false;
        TMonoSingleton<SystemManager>.Instance.UseESCKey = true;
    }

    public TutorialWaitType GetWaitType()
    {
        return m_waitType;
    }

    public TutorialType GetTutorialType()
    {
        return m_currentTutorial;
    }
}
