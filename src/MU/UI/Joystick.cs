/*
 * Turns a pointer press and drag on this object's collider into a virtual joystick whose knob
 * sprite is held within a circle around a center point. A press starts a gesture, a drag moves the
 * touch point, and checkPosition clamps it into the knob position. Update then fires the move
 * event each frame until the touch point returns to the center. The start, move and end events are
 * static and carry an axis with each component between -1 and 1. WASD keys can drive the same
 * state through CheckKeyBoardDir, and OnPress ignores input while a key is held.
 */
namespace MU.UI
{
    using UnityEngine;

    /// <summary>
    /// 虚拟摇杆
    /// </summary>
    [RequireComponent(typeof(BoxCollider))]
    public class Joystick : Core.Panel.BaseTabPanel
    {
        public static Joystick Instance;

        /// <summary>
        /// Not read by any code here; only texTouch is moved and faded.
        /// </summary>
        public UISprite texArea;

        /// <summary>
        /// The current tex as touch UI.
        /// </summary>
        public UISprite texTouch;

        /// <summary>
        /// 摇杆拖动的有效半径比例(相对于UIRoot的缩放)
        /// </summary>
        public float radiusPixel = 0.03f;

        /// <summary>
        /// The radius touch pixel.
        /// </summary>
        private float touchRadius;

        /// <summary>
        /// 摇杆处位置
        /// </summary>
        private Vector3 joystickPosition;

        /// <summary>
        /// 显示触点位置
        /// </summary>
        private Vector3 touchPosition;

        /// <summary>
        /// 触点位置
        /// </summary>
        private Vector3 touchButtonPosition;

        /// <summary>
        /// 有淡入淡出效果时间 包括一开始的等待时间
        /// </summary>
        public float tweenDelay = 1.5f;

        /// <summary>
        /// 有淡入淡出效果时间 淡入淡出的时间
        /// </summary>
        public float tweenDuration = 1f;

        /// <summary>
        /// 静态摇杆位置，如果设为false则摇杆会以按下的位置为中心
        /// </summary>
        public bool staticPostion = true;

        /// <summary>
        /// The current finger identifier.
        /// </summary>
        private int fingerId = -1;

        /// <summary>
        /// The current UICamera.
        /// </summary>
        private Camera uiCamera;

        /// <summary>
        /// 初始摇杆位置
        /// </summary>
        private Vector3 initPos;

        /// <summary>
        /// Filled on first use so the raycasts can test whether the hit collider is this joystick's
        /// own.
        /// </summary>
        private Collider mCacheCollier;

        public delegate void JoystickMoveStartHandler(JoystickMoving move);

        public static event JoystickMoveStartHandler On_JoystickMoveStart;

        public delegate void JoystickMoveHandler(JoystickMoving move);

        public static event JoystickMoveHandler On_JoystickMove;

        public delegate void JoystickMoveEndHandler(JoystickMoving move);

        public static event JoystickMoveEndHandler On_JoystickMoveEnd;

        /// <summary>
        /// True while WASD input is held and the ray test passes; it blocks pointer presses and
        /// lets the release be seen as a change from true to false.
        /// </summary>
        private bool mIsKeyBoardDown;

        // Use this for initialization
        void Start()
        {
            // The knob's travel limit is in world units, so it is scaled by the UI root; with
            // radiusPixel 0.03 and a root scale of 2 the radius is 0.06.
            this.touchRadius = this.radiusPixel * this.GetComponentInParent<UIRoot>().transform.localScale.x;

            this.uiCamera = UICamera.mainCamera;

            // The rest center; Update refreshes it while idle, so moving the object between
            // gestures moves the center.
            this.initPos = this.transform.position;
        }

        // Update is called once per frame
        void Update()
        {
            // The touch point differs from the center only between press and release, so this
            // fires the move event every frame of a gesture, even when the finger is still.
            if (this.touchPosition != this.joystickPosition)
            {
                if (Joystick.On_JoystickMove != null)
                {
                    Joystick.On_JoystickMove(this.createJoystickMoving());
                }
            }
            else
            {
                this.initPos = this.transform.position;
            }
        }

        private void CheckKeyBoardDir()
        {
            if (mCacheCollier == null)
            {
                mCacheCollier = GetComponent<Collider>();
            }
            // Opposite keys cancel, so A+D gives zero, and diagonals sum to a vector of length
            // about 1.41 before clamping.
            Vector2 dir = Vector2.zero;
            if (Input.GetKey(KeyCode.A))
            {
                dir += Vector2.left;
            }
            if (Input.GetKey(KeyCode.D))
            {
                dir += Vector2.right;
            }
            if (Input.GetKey(KeyCode.S))
            {
                dir += Vector2.down;
            }
            if (Input.GetKey(KeyCode.W))
            {
                dir += Vector2.up;
            }

            bool isActive = dir != Vector2.zero;
            if (isActive)
            {
                RaycastHit hit;
                // Casts from the center's screen point, so keys count only when this collider is
                // the first UI-layer hit there.
                Ray ray = uiCamera.ScreenPointToRay(uiCamera.WorldToScreenPoint(initPos));
                if (Physics.Raycast(ray, out hit, 100f, 1 << LayerMask.NameToLayer("UI")))
                {
                    if (hit.collider == mCacheCollier)
                    {
                        // Offsets the touch point by the key direction in world units;
                        // checkPosition then clamps it to touchRadius.
                        touchPosition = joystickPosition + new Vector3(dir.x, dir.y, 0);

                        this.checkPosition();
                    }
                    else
                    {
                        isActive = false;
                    }
                }
            }

            if (!isActive)
            {
                // Runs once on the frame the keys are released, recentering the knob and firing
                // the end event.
                if (mIsKeyBoardDown)
                {
                    //当键盘按下变抬起
                    touchPosition = joystickPosition;
                    this.checkPosition();

                    if (Joystick.On_JoystickMoveEnd != null)
                    {
                        Joystick.On_JoystickMoveEnd(this.createJoystickMoving());
                    }
                }
            }
            mIsKeyBoardDown = isActive;
        }

        /// <summary>
        /// 按下摇杆
        /// </summary>
        /// <param name="state">If set to <c>true</c> state.</param>
        void OnPress(bool state)
        {
            if (mIsKeyBoardDown)
            {
                return;
            }

            if (this.mCacheCollier == null)
            {
                this.mCacheCollier = this.GetComponent<Collider>();
            }

            if (state)
            {
                RaycastHit hit;
                Ray ray = uiCamera.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 100f, 1 << LayerMask.NameToLayer("UI")))
                {
                    if (hit.collider == this.mCacheCollier)
                    {
                        // Ties the gesture to the touch whose screen position exactly equals the
                        // mouse position; if none matches, fingerId stays -1 and OnDrag follows
                        // the mouse.
                        foreach (Touch touch in Input.touches)
                        {
                            if (touch.position == new Vector2(Input.mousePosition.x, Input.mousePosition.y))
                            {
                                this.fingerId = touch.fingerId;
                                break;
                            }
                        }

                        // A static joystick keeps its fixed center; otherwise the pressed point
                        // becomes the center.
                        if (this.staticPostion)
                        {
                            this.joystickPosition = this.initPos;
                        }
                        else
                        {
                            this.joystickPosition = hit.point;
                        }

                        this.touchPosition = hit.point;

                        this.showJoystick(hit.point);

                        if (Joystick.On_JoystickMoveStart != null)
                        {
                            Joystick.On_JoystickMoveStart(this.createJoystickMoving());
                        }

                        this.checkPosition();
                    }
                }
            }
            else
            {
                // Release puts the center, touch and knob back at the rest center, so the end
                // event's axis is zero.
                this.fingerId = -1;
                this.joystickPosition = this.initPos;
                this.touchPosition = this.initPos;
                this.touchButtonPosition = this.initPos;

                this.dismissJoystick(this.initPos);

                if (Joystick.On_JoystickMoveEnd != null)
                {
                    Joystick.On_JoystickMoveEnd(this.createJoystickMoving());
                }
            }
        }

        /// <summary>
        /// 拖动摇杆
        /// </summary>
        /// <param name="delta">Delta.</param>
        void OnDrag(Vector2 delta)
        {
            // A z of -1 marks that no touch with the stored finger was found this frame.
            var pointerPosition = new Vector3(0, 0, -1);
            foreach (Touch touch in Input.touches)
            {
                if (touch.fingerId == this.fingerId)
                {
                    pointerPosition = new Vector3(touch.position.x, touch.position.y, 0);
                }
            }

            if (pointerPosition.z == -1)
            {
                pointerPosition = Input.mousePosition;
            }

            // The pointer keeps z 0 before conversion, so the world point is taken at the camera's
            // near plane.
            this.touchPosition = uiCamera.ScreenToWorldPoint(pointerPosition);

            if (this.staticPostion)
            {
                this.joystickPosition = this.initPos;
            }

            this.checkPosition();
        }


        #region Private Methods

        /// <summary>
        /// 检查触点位置
        /// </summary>
        private void checkPosition()
        {
            // Inside the radius the knob follows the touch; outside it is placed on the circle in
            // the touch direction, so center (0,0), touch (3,4) and radius 1 give a knob at
            // (0.6,0.8).
            if (Vector3.Distance(this.joystickPosition, this.touchPosition) < this.touchRadius)
            {
                this.touchButtonPosition = this.touchPosition;
                this.texTouch.transform.localPosition = this.transform.InverseTransformPoint(this.touchButtonPosition);
            }
            else
            {
                this.touchButtonPosition = this.joystickPosition + (this.touchPosition - this.joystickPosition).normalized * this.touchRadius;
                this.texTouch.transform.localPosition = this.transform.InverseTransformPoint(this.touchButtonPosition);
            }


        }

        private void showJoystick(Vector2 position)
        {
            this.texTouch.alpha = 1f;
        }

        /// <summary>
        /// The Vector2 parameter drops z from the passed position before it is converted to local
        /// space.
        /// </summary>
        private void dismissJoystick(Vector2 position)
        {
            this.texTouch.transform.localPosition = this.transform.InverseTransformPoint(position);

            // Reuses an existing TweenAlpha so repeated releases do not stack components.
            var tween = this.texTouch.GetComponent<TweenAlpha>();
            if (tween == null)
            {
                tween = this.texTouch.gameObject.AddComponent<TweenAlpha>();
            }

            // Fades the knob from full to 0.6 alpha after tweenDelay seconds; showJoystick snaps
            // it back to 1 on the next press.
            tween.from = 1f;
            tween.to = 0.6f;
            tween.delay = this.tweenDelay;
            tween.duration = this.tweenDuration;
            tween.enabled = true;
        }

        /// <summary>
        /// 创建摇杆运动
        /// </summary>
        /// <returns>The joystick carry.</returns>
        private JoystickMoving createJoystickMoving()
        {
            if (this.staticPostion)
            {
                this.joystickPosition = this.initPos;
            }

            // The clamped knob offset divided by the radius gives components in -1..1, so the knob
            // at (0.6,0.8) with radius 1 yields axis (0.6,0.8).
            Vector2 axis = new Vector2((this.touchButtonPosition.x - this.joystickPosition.x) / this.touchRadius, (this.touchButtonPosition.y - this.joystickPosition.y) / this.touchRadius);

            JoystickMoving carry = new JoystickMoving(this.name, axis);

            return carry;
        }
        #endregion


        public void Reset()
        {
            // Sends OnPress(false) to the collider's GameObject, which runs this component's
            // release path and fires the end event.
            GetComponent<Collider>().SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);

            texTouch.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Reads the current axis without firing an event and returns it as a unit direction on the
        /// XZ plane.
        /// </summary>
        public Vector3 GetDirection()
        {
            JoystickMoving m = createJoystickMoving();
            return m.GetDirection();
        }
    }
}
