/*
 * Moves a pooled scene object toward server-given positions with DOTween, on a scene that wraps
 * horizontally. Callers pass a position and a tween time to UpdatePosAndVelocity, which stores
 * both and calls UpdatePostion. UpdatePostion converts the position with the overridable GetPos,
 * then snaps, retargets the running tween, or starts a new one. When the jump is longer than half
 * the scene width, the current position is first shifted by a full scene width so the object
 * travels the short way across the wrap edge. Clear kills the tween and returns renderItem to
 * SimpleObjectPool.
 */
using UnityEngine;
using DG.Tweening;

namespace Assets.Script.battle.common
{
    public class GameItem
    {
        /// <summary>
        /// The scene object that is moved, tweened and finally recycled; every positioning step is
        /// skipped while it is null.
        /// </summary>
        protected GameObject renderItem;

        protected PRO_Vector2D pos;

        /// <summary>
        /// Length in seconds of each move tween; zero makes UpdatePostion snap instead of tweening.
        /// </summary>
        protected float durationTime;

        /// <summary>
        /// The move tween, kept between updates so later positions can retarget it instead of
        /// starting over.
        /// </summary>
        protected Tweener tweener;

        protected string assetName;

        protected float x;
        protected float y;

        public GameObject GameObject
        {
            get { return renderItem; }
            set { renderItem = value; }
        }

        /// <summary>
        /// durationTime must be stored before UpdatePostion runs, because that method reads it to
        /// choose between snapping and tweening.
        /// </summary>
        protected virtual void UpdatePosAndVelocity(PRO_Vector2D pos, float tweenTime)
        {
            this.pos = pos;
            durationTime = tweenTime;

            UpdatePostion(pos);
        }

        public virtual void UpdatePostion(PRO_Vector2D pos)
        {
            if (renderItem != null && pos != null)
            {
                Vector3 _pos = renderItem.transform.localPosition;
                Vector3 _newPos = GetPos(pos);
                // dis is a full 3D distance, so the wrap test below also counts any change in y.
                var dis = Vector3.Distance(_newPos, _pos);
                // A move longer than half the scene width is read as a crossing of the wrap edge
                // rather than a real jump.
                var halfWidth = GameData.inst.sceneSize.x * 0.5f;
                if (durationTime == 0f)
                {
                    renderItem.transform.localPosition = _newPos;
                }
                else 
                if (tweener != null && tweener.IsPlaying())
                {
                    // A tween that reports playing but is no longer active leaves this update
                    // unused.
                    if (tweener.IsActive())
                    {
                        if (dis > halfWidth)
                        {
                            if (_newPos.x > 0)
                            {
                                // ox works out to _pos.x plus the full scene width. With a width
                                // of 100, moving from x -45 to 45 gives dis 90 > 50, so the object
                                // is placed at 55 and the tween covers only the 10 units down to
                                // 45.
                                var ox = (halfWidth + (_pos.x - (-halfWidth)));
                                renderItem.transform.localPosition = new Vector3(ox, _pos.y, _pos.z);
                                // Passing true restarts the tween from the shifted current
                                // position toward the new target.
                                tweener.ChangeEndValue(_newPos, true).SetEase(Ease.Linear);
                            }
                            else if (_newPos.x < 0)
                            {
                                // Mirror case: ox equals _pos.x minus the scene width, so 45
                                // becomes -55 for a target of -45.
                                var ox = ((-halfWidth) - (halfWidth - _pos.x));
                                renderItem.transform.localPosition = new Vector3(ox, _pos.y, _pos.z);
                                tweener.ChangeEndValue(_newPos, true).SetEase(Ease.Linear);
                            }
                            else
                            {
                                Debug.LogError("Unexpcted condition!!");
                            }
                        }
                        else
                        {
                            tweener.ChangeEndValue(_newPos, true).SetEase(Ease.Linear);
                        }
                    }
                }
                else
                {
                    // The same wrap shift is applied directly before a new tween starts; here a
                    // target x of exactly 0 counts as the left side.
                    if (dis > halfWidth)
                    {
                        if (_newPos.x > 0)
                        {
                            _pos.x = GameData.inst.sceneSize.x + _pos.x;
                        }
                        else
                        {
                            _pos.x = -GameData.inst.sceneSize.x + _pos.x;
                        }

                        renderItem.transform.localPosition = _pos;
                    }

                    // AutoKill is off so the tweener stays reusable by ChangeEndValue on later
                    // updates; KillTween must release it, as here once it has ended.
                    KillTween();
                    tweener = renderItem.transform.DOLocalMove(_newPos, durationTime).SetEase(Ease.Linear).SetAutoKill(false);
                    // Each tween step gives subclasses the chance to move attached UI along with
                    // the object.
                    tweener.OnUpdate(() =>
                    {
                        UpdateUIPosition();
                    });
                }
            }
        }


        protected void KillTween()
        {
            if (tweener != null)
            {
                tweener.Kill();
                tweener = null;
            }
        }

        protected virtual void UpdateUIPosition()
        {

        }
        public virtual void Init()
        {

        }
        public virtual void Init(PRO_Physics pp)
        {

        }
        public virtual void Init(PRO_UserInfo user)
        {

        }
        public virtual void Create()
        {
        }
        Vector3 _pos = new Vector3();
        /// <summary>
        /// Returns a copy of the shared _pos field, because Vector3 is a struct, so later calls do
        /// not change earlier results; z is never written here and stays 0.
        /// </summary>
        protected virtual Vector3 GetPos(PRO_Vector2D pos)
        {
            if (pos != null)
            {
                _pos.x = (pos.X / Global.step);
                _pos.y = (pos.Y / Global.step);
            }
            else 
            {
                _pos.x = _pos.y = 0;
            }
            return _pos;
        }

        /// <summary>
        /// 清除
        /// </summary>
        public virtual void Clear()
        {
            // The tween is killed first so it cannot keep moving the object after it goes back to
            // the pool.
            KillTween();

            if (renderItem != null)
            {
                // 先恢复资源
                DBAnimaOpt animaOpt = renderItem.GetComponent<DBAnimaOpt>();
                if (animaOpt != null)
                {
                    GameObject.Destroy(animaOpt);
                }
                // 再回收对象
                SimpleObjectPool.Instance.RecycleObject(renderItem);
                renderItem = null;
            }
        }
    }
}
