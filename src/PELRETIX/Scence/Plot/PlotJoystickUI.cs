/*
 * An on-screen joystick for plot scenes. A press on its own collider opens it, drags move a knob
 * kept inside a circle around a center, and release returns the knob and fades it. OnPress and
 * OnDrag store the touch point and clamp the knob through checkPosition. Update raises
 * On_JoystickMove every frame the touch differs from the center. Each event carries a
 * JoystickMoving built from the knob's offset, whose GetDirection gives a ground-plane direction.
 * The events are static, so listeners receive moves from every instance.
 */
using UnityEngine;
using Core.Panel;

namespace MU.Scence.Plot
{
    [RequireComponent(typeof(BoxCollider))]
    public class PlotJoystickUI : BaseTabPanel
    {
        public UISprite texArea;
        public UISprite texTouch;

        /// <summary>
        /// Knob radius before scaling; Start multiplies it by the UIRoot's x scale to get a
        /// world-space radius.
        /// </summary>
        public float radiusPixel = 0.03f;

        /// 摇杆回弹的时间
        public float tweenDelay = 1.5f;
        /// 摇杆回弹过程的时间
        public float tweenDuration = 1.0f;
        /// <summary>
        /// When true, the center stays at the joystick's own position; otherwise it is placed where
        /// the press hit.
        /// </summary>
        public bool staticPostion = true;

        /// <summary>
        /// Touch finger that owns the stick. It is -1 when no touch matched the press, and OnDrag
        /// then uses the mouse position.
        /// </summary>
        private int fingerId = -1;
        private bool openController;
        private float touchRadius;
        private Vector3 joystickPosition;
        private Vector3 touchPosition;
        private Vector3 touchButtonPosition;
        private Camera uiCamera;
        private Vector3 initPos;

        public delegate void JoystickMoveStartHandler(JoystickMoving move);
        public delegate void JoystickMoveHandler(JoystickMoving move);
        public delegate void JoystickMoveEndHandler(JoystickMoving move);

        public static event JoystickMoveStartHandler On_JoystickMoveStart;
        public static event JoystickMoveHandler On_JoystickMove;
        public static event JoystickMoveEndHandler On_JoystickMoveEnd;

        void Start()
        {
            touchRadius = radiusPixel * GetComponentInParent<UIRoot>().transform.localScale.x;
            uiCamera = UICamera.mainCamera;
            initPos = transform.position;
        }

        private bool m_bVisible = false;
        public bool V_bVisible
        {
            set
            {
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
            }
            get
            {
                return m_bVisible;
            }
        }
        /// <summary>
        /// While the stick is idle, initPos follows the transform, so a moved panel still centers
        /// correctly.
        /// </summary>
        void Update()
        {
            if (openController && (touchPosition != joystickPosition))
            {
                if (On_JoystickMove != null)
                    On_JoystickMove(createJoystickMoving());
            }
            else
            {
                initPos = transform.position;
            }
        }

        void OnEnable()
        {
            // Reset sends OnPress(false) to this object, so enabling it closes any open stick and
            // raises On_JoystickMoveEnd.
            Reset();
        }

        void OnPress(bool state)
        {
            if (state)
            {
                RaycastHit hit;
                Ray ray = uiCamera.ScreenPointToRay(Input.mousePosition);
                // Only a hit on the UI layer within 100 units, and only on this object's own
                // collider, opens the stick.
                if (Physics.Raycast(ray, out hit, 100, 1 << LayerMask.NameToLayer("UI")))
                {
                    if (hit.collider == GetComponent<Collider>())
                    {
                        // 获取当前点击摇杆的手指id
                        foreach (Touch t in Input.touches)
                            if (t.position == new Vector2(Input.mousePosition.x, Input.mousePosition.y))
                                fingerId = t.fingerId;

                        if (staticPostion)
                            joystickPosition = initPos;
                        else
                            joystickPosition = hit.point;
                        touchPosition = hit.point;
                        openController = true;
                        showJoystick(hit.point);
                        if (On_JoystickMoveStart != null)
                            On_JoystickMoveStart(createJoystickMoving());
                        checkPosition();
                    }
                }
            }
            else
            {
                // Release puts the touch and the knob back at the center, so the end event carries
                // a zero axis.
                fingerId = -1; touchPosition = initPos;
                touchButtonPosition = initPos;
                openController = false;
                dismissJoystick(initPos);
                if (On_JoystickMoveEnd != null)
                    On_JoystickMoveEnd(createJoystickMoving());
            }
        }

        void OnDrag(Vector2 delta)
        {
            if (!openController)
                return;
            Vector3 pos = new Vector3(0, 0, -1f);
            foreach (Touch t in Input.touches)
                if (t.fingerId == fingerId)
                    pos = new Vector3(t.position.x, t.position.y, 0);
            if (pos.z == -1)
                pos = Input.mousePosition;
            // Converts the screen point to world space so it can be compared with the world-space
            // center.
            touchPosition = uiCamera.ScreenToWorldPoint(pos);
            if (staticPostion)
                joystickPosition = initPos;
            checkPosition();
        }

        private void checkPosition()
        {

            // Example: with radius 0.03 and a touch 0.05 right of the center, the knob sits 0.03
            // to the right, giving an axis of (1, 0).
            if (Vector3.Distance(joystickPosition, touchPosition) < touchRadius)
            {
                touchButtonPosition = touchPosition;
                texTouch.transform.localPosition = transform.InverseTransformPoint(touchButtonPosition);
            }
            else
            {
                touchButtonPosition = joystickPosition + (touchPosition - joystickPosition).normalized * touchRadius;
                texTouch.transform.localPosition = transform.InverseTransformPoint(touchButtonPosition);
            }
        }

        private void showJoystick(Vector2 position) { texTouch.alpha = 1.0f; }

        /// <summary>
        /// Callers pass initPos, which converts to a Vector2 and drops its z. The knob then fades
        /// from 1 to 0.6 after tweenDelay, over tweenDuration.
        /// </summary>
        private void dismissJoystick(Vector2 position)
        {
            texTouch.transform.localPosition = transform.InverseTransformPoint(position);

            TweenAlpha twAlpha = texTouch.GetComponent<TweenAlpha>();

            if (twAlpha == null)
                twAlpha = texTouch.gameObject.AddComponent<TweenAlpha>();

            twAlpha.from = 1.0f;
            twAlpha.to = 0.6f;
            twAlpha.delay = tweenDelay;
            twAlpha.duration = tweenDuration;
            twAlpha.enabled = true;
        }

        private JoystickMoving createJoystickMoving()
        {
            if (staticPostion)
            {
                joystickPosition = initPos;
            }
            // Axis in knob radii, each part in -1..1; zero until Start has set the radius.
            Vector2 joystickAxis = touchRadius > 0 ? new Vector2((touchButtonPosition.x - joystickPosition.x) / touchRadius, (touchButtonPosition.y - joystickPosition.y) / touchRadius) : Vector2.zero;
            JoystickMoving joy = new JoystickMoving(name, joystickAxis);
            return joy;
        }

        public void Reset() { SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver); texTouch.transform.localPosition = Vector3.zero; }

        public Vector3 GetDirection()
        {
            return createJoystickMoving().GetDirection();
        }
    }

    public class JoystickMoving
    {

        public string joystickName;
        public Vector2 joystickAxis;

        public JoystickMoving(string name, Vector2 axis)
        {
            joystickName = name;
            joystickAxis = axis;
        }

        /// <summary>
        /// Maps the axis onto the XZ plane and normalizes it. (0.6, 0.8) gives (0.6, 0, 0.8), (1,
        /// 0.5) gives about (0.89, 0, 0.45), and a zero axis gives a zero vector.
        /// </summary>
        public Vector3 GetDirection()
        {
            float skewX = joystickAxis.x;
            float skewY = joystickAxis.y;
            Vector3 direction = new Vector3(skewX, 0, skewY).normalized;

            return direction;
        }
    }
}
