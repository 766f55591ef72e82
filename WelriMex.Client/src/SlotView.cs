/*
 * Shows the slot-machine image and switches two event-trigger objects between a spinning phase and
 * a payline-checking phase. OnClickSlot hides all three objects and moves the user to kSpin, while
 * EnableSlotImage and EnableSkip switch between the phases. While the payline trigger is active,
 * Update sets the renderer's payline speed-up mode from where the mouse is held.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;



public class SlotView : MonoBehaviour
{
    [SerializeField]
    private Transform m_slotMachineParent;

    [SerializeField]
    private GameObject m_slotImageObject;

    [SerializeField]
    private GameObject m_spinningEventTrigger;

    [SerializeField]
    private GameObject m_checkingPaylineEventTrigger;

    [SerializeField]
    private EventTrigger m_skipPaylineEventTrigger;

    private Camera m_cam;
    /// <summary>
    /// The camera is looked up once by this object's layer and cached; a destroyed camera compares
    /// equal to null and is looked up again.
    /// </summary>
    private Camera Cam
    {
        get
        {
            if (null == m_cam)
            {
                m_cam = CommonDCUILogic.FindCameraForLayer(gameObject.layer);
            }
            return m_cam;
        }
    }


    public Transform GetSlotMachineParent()
    {
        return m_slotMachineParent;
    }

    private void Update()
    {
        if (m_checkingPaylineEventTrigger.activeSelf)
        {
            Vector3 pos = Vector3.zero;
            // With no button held, pos stays zero and speed-up turns off.
            if (Input.GetMouseButton(0))
            {
                pos = Cam.ScreenToViewportPoint(Input.mousePosition);
            }
            // Viewport y runs from 0 at the bottom to 1 at the top, so speed-up holds only while
            // the press is between 10% and 50% of screen height.
            PelbeLor.Library.TMonoSingleton<RendererManager>.Instance.IsPaylineSpeedUpMode = (pos.y > 0.1f) && (pos.y < 0.5f);
        }
    }

    public void OnClickSlot()
    {
        DisableSlotImage();
        PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().ChangeState(PlayerState.kSpin, false);
    }

    public void DisableSlotImage()
    {
        m_slotImageObject.SetActive(false);
        m_spinningEventTrigger.SetActive(false);
        m_checkingPaylineEventTrigger.SetActive(false);
    }

    public void EnableSlotImage()
    {
        m_slotImageObject.SetActive(true);
        m_spinningEventTrigger.SetActive(true);
        m_checkingPaylineEventTrigger.SetActive(false);
    }

    public void EnableSkip()
    {
        m_spinningEventTrigger.SetActive(false);
        m_checkingPaylineEventTrigger.SetActive(true);
    }
}
