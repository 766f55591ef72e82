/*
 * Moves a Transform from its current position to a target over a set time, in a straight line or
 * along an arc, and holds it there for a margin time. It then runs an end action and unregisters.
 * The constructor computes the path and registers the instance through UpdateManager.AddUpdate,
 * and each Update(dt) call advances the motion. Dispose unregisters once; it is reached on
 * completion, when the Transform is gone, or from the finalizer. Pause holds progress until the
 * given time has been used up by later updates.
 */
using System;
using UnityEngine;

namespace PelbeLor.Library
{
    /// <summary>
    /// 指定した座標に移動するアクションを実行する。
    /// 指定したカーブなどの微調整を可能に。
    /// 生成して移動完了後は自動でクラスを返却（削除）する。
    /// </summary>
    public class MovePositionComponent : IDisposable, IProcess, IUpdatable
    {
        private Transform m_ownTransform;
        private Vector3 m_ownInitPos;
        private Vector3 m_targetPos;
        private Vector3 m_offset;
        private Vector3 m_center;
        private float m_moveTime;
        private float m_marginTime;
        private float m_updateTime;
        private Action m_moveEndAction;
        private Vector3 m_accel;
        private float m_pauseTime;

        /// <summary>
        /// true:曲線移動.
        /// </summary>
        private bool m_slerp;

        private bool m_isDispose = false;

        private MovePositionComponent() { }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_own">移動するオブジェクトのTransform.</param>
        /// <param name="_targetPos">目標位置.</param>
        /// <param name="_offset">目標位置に対するオフセット(=victim位置が優先される).</param>
        /// <param name="_moveTime">移動時間.</param>
        /// <param name="_marginTime">移動後→削除までの時間.</param>
        /// <param name="slerp">曲線移動.</param>
        /// <param name="_func">移動終了後実行メソッド.</param>
        public MovePositionComponent(Transform _own, Vector3 _targetPos,
            Vector2 _offset = default(Vector2), float _moveTime = 0.2f,
            float _marginTime = 0.2f, bool slerp = false, bool slerpUp = true, Action _func = null)
        {
            m_isDispose = false;

            setActionValues(_own, _targetPos, _offset, _moveTime, _marginTime, slerp, slerpUp, _func);
            // Registration follows setActionValues, so the path is fully computed before any
            // update can run.
            TMonoSingleton<UpdateManager>.Instance.AddUpdate(this);
            m_pauseTime = 0;
        }

        ~MovePositionComponent()
        {
            Dispose();
        }

        public void Stop()
        {
        }

        public void Process(Action callback = null)
        {
            // Only runs the given callback right away; it plays no part in the movement.
            if (callback != null) callback();
        }

        public void Dispose()
        {
            if (m_isDispose)
            {
                return;
            }

            // m_isDispose makes repeated Dispose calls, from completion, a lost Transform or the
            // finalizer, unregister only once.
            TMonoSingleton<UpdateManager>.Instance.RemoveUpdate(this);
            m_isDispose = true;
        }

        private void setActionValues(Transform _own, Vector3 _targetPos,
            Vector2 _offset = default(Vector2), float _moveTime = 0.2f,
            float _marginTime = 0.2f, bool slerp = false, bool slerpUp = true, Action _func = null)
        {
            m_ownTransform = _own;
            // The start point is the position at construction time, not when the first update
            // runs.
            m_ownInitPos = m_ownTransform.position;

            // The offset is mirrored when the target lies to the right of the start. For example,
            // offset (1,0), start x 0 and target x 5 give a final x of 4. The offset is a Vector2,
            // so the target's z is kept.
            if (_targetPos.x - m_ownInitPos.x > 0)
            {
                _offset = -_offset;
            }

            // with victim
            m_targetPos = new Vector3(_targetPos.x + _offset.x,
                _targetPos.y + _offset.y, _targetPos.z);

            m_moveTime = _moveTime;
            m_marginTime = _marginTime;
            m_moveEndAction = _func;
            m_updateTime = 0;

            //slerp時、曲線の真ん中に動く物体の中心
            m_slerp = slerp;

            if (m_slerp)
            {
                // makeArc reads m_targetPos, so it has to run after the offset target is computed.
                makeArc(slerpUp);
            }

            // 加速度
            m_accel = (m_targetPos - m_ownInitPos) / (m_moveTime * m_moveTime);
        }

        /// <summary>
        /// 終了時コールバックメソッドの登録
        /// </summary>
        /// <param name="act">Act.</param>
        public void SetEndAction(Action act)
        {
            m_moveEndAction = act;
        }

        /// <summary>
        /// 現在位置からターゲット位置につながるように、円の中心を決める.
        /// </summary>
        public void makeArc(bool up)
        {
            //円の中心は今の位置とターゲットの中心なので
            m_center = (m_ownTransform.position + m_targetPos) * 0.5f;

            Vector3 diff = Vector3.zero;
            // Reversing diff flips the sign of the cross product below, which moves the arc centre
            // to the opposite side of the straight path.
            if (up)
            {
                diff = m_targetPos - m_ownTransform.position;
            }
            else
            {
                diff = m_ownTransform.position - m_targetPos;
            }

            // 求めた差分ベクトルと最初の位置ベクトル外積を求める
            Vector3 cross = Vector3.Cross(m_center, diff);
            cross.Normalize();

            // Shifts the midpoint by a quarter of its own coordinates, weighted by the normalized
            // cross product. The z term uses the x components.
            Vector3 vRad = new Vector3(cross.x * m_center.x / 4f,
                cross.y * m_center.y / 4f,
                cross.x * m_center.x / 4f);

            m_center = vRad + m_center;
        }

        /// <summary>
        /// 指定秒数だけMoveを停止する。主にpublic.
        /// </summary>
        /// <param name="_time">Time.</param>
        public void Pause(float _time)
        {
            // Replaces any remaining pause instead of adding to it.
            m_pauseTime = _time;
        }

        public void Update(float _dt)
        {
            // 一時停止処理
            m_pauseTime -= _dt;

            // m_updateTime does not advance while paused, so the move ends later by the paused
            // time. For example, Pause(0.5) with 0.1 steps skips about five updates.
            if (m_pauseTime > 0)
            {
                return;
            }

            // A destroyed Transform compares equal to null in Unity, so the component unregisters
            // instead of touching it.
            if (null == m_ownTransform)
            {
                Dispose();
                return;
            }

            m_updateTime += _dt;

            if (m_updateTime < m_moveTime + m_marginTime)
            {
                if (m_updateTime < m_moveTime)
                {
                    if (!m_slerp)
                    {
                        // Linear interpolation from the start point. With a moveTime of 0.2 and an
                        // m_updateTime of 0.05, the object is a quarter of the way.
                        m_ownTransform.position = m_ownInitPos +
                            (m_targetPos - m_ownInitPos) * m_updateTime / m_moveTime;
                    }
                    else
                    {
                        // Slerps from the current offset from the arc centre, not the starting
                        // one, with the fraction m_updateTime/m_moveTime. The remaining arc
                        // shrinks each frame, and the snap below places the object exactly on the
                        // target.
                        Vector3 v = Vector3.Slerp(m_ownTransform.position - m_center,
                            m_targetPos - m_center, m_updateTime / m_moveTime);
                        m_ownTransform.position = v + m_center;
                    }
                }
                else if (m_updateTime > m_moveTime)
                {
                    // During the margin the position is held at the target. On a frame where
                    // m_updateTime equals m_moveTime exactly, the position is left unchanged.
                    m_ownTransform.position = m_targetPos;
                }
            }
            else
            {
                // 移動と待機終了後
                m_ownTransform.position = m_targetPos;

                // The end action runs after the final snap and before Dispose unregisters the
                // component.
                if (m_moveEndAction != null)
                {
                    m_moveEndAction();
                }

                this.Dispose();
            }
        }
    }
}
