/*
 * Drives an Animator through a loop: walk for two seconds, stop for two seconds, repeat. The
 * MonoBehaviour builds a TStateController in Awake, registers the walk and stop processors,
 * switches to walk and feeds Time.deltaTime to the controller every frame. Each processor resets a
 * countdown and plays its animation in Begin, counts the countdown down in Update, and asks the
 * parent's controller to change state when it runs out. A jump processor follows the same pattern
 * and leads to stop.
 */
using PelbeLor.Library;
using UnityEngine;

public class StateControllerExample : MonoBehaviour
{
    public enum State
    {
        /// <summary>
        /// A value of 0 makes the default State distinct from both registered states.
        /// </summary>
        kInvalid	= 0,

        kWalk,
        kStop,
    };

    private TStateController<State>	m_stateController;

    public TStateController<State> StateController
    {
        get
        {
            return m_stateController;
        }
    }

    void Awake()
    {
        // Built in Awake, so the controller exists before the first Update uses it.
        m_stateController = new TStateController<State>();
        m_stateController.AddState (State.kWalk, new StateControllerExampleWalkProcessor(this));
        m_stateController.AddState (State.kStop, new StateControllerExampleStopProcessor(this));

        // Switched only after both states are registered.
        m_stateController.ChangeState (State.kWalk);
    }

    void Update()
    {
        m_stateController.Update (Time.deltaTime);
    }
};

public class StateControllerExampleWalkProcessor : IStateProcessor
{
    private float m_walkTime;

    /// <summary>
    /// Measured in seconds, since Update receives Time.deltaTime.
    /// </summary>
    private const float m_kWalkTime = 2.0f;
    private const string m_kWalkAnimationString = "StateControllerExampleWalk";

    private StateControllerExample m_parent;
    private Animator m_animator;

    public StateControllerExampleWalkProcessor(StateControllerExample parent)
    {
        m_parent = parent;
        // Read once here; Begin needs an Animator on the same GameObject, because GetComponent
        // otherwise returns null.
        m_animator = m_parent.GetComponent<Animator>();
    }

    public void Begin()
    {
        // Reset on every entry, so each walk lasts the full two seconds.
        m_walkTime = m_kWalkTime;
        m_animator.Play (m_kWalkAnimationString);
    }

    public void Update(float dt)
    {
        m_walkTime -= dt;

        // Uses <= so that overshooting zero still switches. At 60 fps, with dt about 0.0167, this
        // takes about 120 frames.
        if (m_walkTime <= 0.0f)
        {
            m_parent.StateController.ChangeState (StateControllerExample.State.kStop);
        }
    }

    public void End()
    {

    }

    public bool IsInterruptable()
    {
        return true;
    }

    public void Pause(float time)
    {

    }
};

public class StateControllerExampleJumpProcessor : IStateProcessor
{
    private float m_jumpTime;

    private const float m_kJumpTime = 2.0f;
    private const string m_kJumpAnimationString = "StateControllerExampleJump";

    private StateControllerExample m_parent;
    private Animator m_animator;

    public StateControllerExampleJumpProcessor(StateControllerExample parent)
    {
        m_parent = parent;
        m_animator = m_parent.GetComponent<Animator>();
    }

    public void Begin()
    {
        // Reset on every entry, as in the walk processor.
        m_jumpTime = m_kJumpTime;
        m_animator.Play (m_kJumpAnimationString);
    }

    public void Update(float dt)
    {
        m_jumpTime -= dt;

        if (m_jumpTime <= 0.0f)
        {
            // A finished jump goes to stop.
            m_parent.StateController.ChangeState (StateControllerExample.State.kStop);
        }
    }

    public void End()
    {

    }

    public bool IsInterruptable()
    {
        return true;
    }

    public void Pause(float time)
    {

    }
};

public class StateControllerExampleStopProcessor : IStateProcessor
{
    private float m_stopTime;

    private const float m_kStopTime = 2.0f;
    private const string m_kStopAnimationString = "StateControllerExampleStop";

    private StateControllerExample m_parent;
    private Animator m_animator;

    public StateControllerExampleStopProcessor(StateControllerExample parent)
    {
        m_parent = parent;
        m_animator = m_parent.GetComponent<Animator>();
    }

    public void Begin()
    {
        m_stopTime = m_kStopTime;
        m_animator.Play (m_kStopAnimationString);
    }

    public void Update(float dt)
    {
        m_stopTime -= dt;

        if (m_stopTime <= 0.0f)
        {
            // A finished stop returns to walk, which closes the loop with the walk processor.
            m_parent.StateController.ChangeState (StateControllerExample.State.kWalk);
        }
    }

    public void End()
    {

    }

    public bool IsInterruptable()
    {
        return true;
    }

    public void Pause(float time)
    {

    }
};
