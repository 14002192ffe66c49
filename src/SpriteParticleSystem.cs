/*
 * Runs a small particle effect made of NGUI UISprite objects cloned from m_prefab. Each Update
 * calls Sample, which applies the start and auto-disable delays and returns expired particles to a
 * pool. It then emits new rounds by elapsed time and by distance moved, and positions, scales,
 * rotates and tints every live particle from its normalized age. Get takes a particle from the
 * pool or instantiates one and rolls its start values, while Put hides it and queues it for reuse.
 * OnEnable fills the pool from matching children and clears running particles, and OnDisable
 * clears them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;

public class SpriteParticleSystem : MonoBehaviour
{
    /// <summary>
    /// A scalar rolled once per particle from startRange, then offset over its life by a
    /// curve-driven value between lifetimeRange.x and lifetimeRange.y.
    /// </summary>
    [System.Serializable]
    public class LifeTimeValue
    {
        public Vector2 startRange = new Vector2(1, 1);
        public Vector2 lifetimeRange = new Vector2(0, 0);
        public AnimationCurve changeOverLifetime = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));

        public float value
        {
            // An equal or reversed range returns x instead of a random pick, so (3, 1) always
            // gives 3.
            get { return startRange.x >= startRange.y ? startRange.x : UnityEngine.Random.Range(startRange.x, startRange.y); }
        }
        public float Lerp(float startValue, float t)
        {
            // The offset is added, not multiplied: start 1, lifetimeRange (0, 2) and a curve value
            // of 0.5 give 1 + 1 = 2; with the default fields the offset is 0 throughout.
            return startValue + Mathf.Lerp(lifetimeRange.x, lifetimeRange.y, changeOverLifetime.Evaluate(t));
        }
    }
    [System.Serializable]
    public class LifeTimeColor
    {
        public Color startMin = Color.white;
        public Color startMax = Color.white;
        public Gradient changeOverLifetime = new Gradient();

        public Color value
        {
            // One random blend factor for all channels, so the result lies on the line between the
            // two colors.
            get { return Color.Lerp(startMin, startMax, UnityEngine.Random.value); }
        }
        public Color Lerp(Color startValue, float t)
        {
            // Component-wise product, so a white gradient keeps the start color and a gradient
            // alpha of 0 makes the particle fully transparent.
            return startValue * changeOverLifetime.Evaluate(t);
        }
    }
    [System.Serializable]
    public class LifeTimeRotate
    {
        public Vector3 startMin = Vector3.zero;
        public Vector3 startMax = Vector3.zero;
        public Vector3 lifetimeMin = Vector3.zero;
        public Vector3 lifetimeMax = Vector3.zero;
        public AnimationCurve changeOverLifetime = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
        public Quaternion value
        {
            // One random point on the blend between the two Euler rotations.
            get { return Quaternion.Lerp(Quaternion.Euler(startMin), Quaternion.Euler(startMax), UnityEngine.Random.value); }
        }
        public Quaternion Lerp(Quaternion startValue, float t)
        {
            // The lifetime rotation is applied on top of the start rotation, so with all-zero
            // lifetime angles the start rotation stays unchanged.
            return startValue * Quaternion.Lerp(Quaternion.Euler(lifetimeMin), Quaternion.Euler(lifetimeMax), changeOverLifetime.Evaluate(t));
        }
    }
    /// <summary>
    /// Per-particle start values set by Get; Sample works out size, rotation and color from these
    /// and the age each frame, while position is added to frame by frame.
    /// </summary>
    public class Particle
    {
        public UISprite sprite;
        public float timeLife;
        public float startTime;
        public float startSize;
        public float startDir;
        public float startSpeed;
        public Quaternion startRotate;
        public Color startColor;
    }

    [Header("整体控制")]
    [Tooltip("程序调试用，设置为true会把所有粒子的游戏对象显示出来")]
    public bool m_debug = false;
    [Tooltip("作为样板的粒子对象，创建一个带UISprite的游戏对象并放到本对象下面然后拖进来")]
    public UISprite m_prefab;
    [Tooltip("显示出来多久之后才开始发射粒子")]
    public float m_startDelay = 0;
    /// <summary>
    /// Zero or below turns auto-disable off.
    /// </summary>
    [Tooltip("显示出来多久之后隐藏本游戏对象")]
    public float m_autoDisableDelay = -1;
    [Tooltip("true的话本游戏对象运动的话粒子会同步。false的话则粒子停留在原地")]
    public bool m_local = true;
    /// <summary>
    /// Degrees about the z axis applied to Vector3.down: 0 pulls downward and 90 turns the pull
    /// toward Vector3.right.
    /// </summary>
    [Tooltip("重力方向")]
    public float m_gravityDir = 270;
    [Tooltip("重力速度，初始为0，随时间呈平方增长")]
    public float m_gravityForce = 0;

    [Header("发射控制")]
    [Tooltip("设置为true,并给本对象添加一个UIWidget组件可以设置发射区域的大小(2d)。否则发射位置为当前点")]
    public bool m_widgetShape = true;
    [Tooltip("本游戏对象每运动多少单位发射一波粒子，0则不发射")]
    public float m_distanceOfRound = -1;
    [Tooltip("每间隔多少秒发射一波粒子，可以为小数，0则不发射")]
    public float m_intervalOfRound = 0.1f;
    [Tooltip("每波粒子的数量，区间内随机")]
    public Vector2 m_numOfRound = new Vector2(5, 10);
    [Tooltip("发射波数超过此值则不再发射，-1则不限制")]
    public int m_maxRound = -1;
    [Tooltip("发射粒子数超过此值则不再发射，-1则不限制")]
    public int m_maxParticles = 1000;

    [Header("粒子变化")]
    [Tooltip("粒子的生存时间，超过生存时间则消失")]
    public Vector2 m_lifeTime = new Vector2(5, 10);
    [Tooltip("大小变化")]
    public LifeTimeValue m_size = new LifeTimeValue();
    [Tooltip("移动方向变化")]
    public LifeTimeValue m_moveDir = new LifeTimeValue();
    [Tooltip("移动速度变化")]
    public LifeTimeValue m_moveSpeed = new LifeTimeValue();
    [Tooltip("旋转变化")]
    public LifeTimeRotate m_rotation = new LifeTimeRotate();
    [Tooltip("颜色变化，注意初始颜色和颜色渐变是乘的关系")]
    public LifeTimeColor m_color = new LifeTimeColor();

    //粒子管理
    private LinkedList<Particle> m_runingParticles = new LinkedList<Particle>();
    /// <summary>
    /// Idle particles whose sprites are inactive children of this object, waiting for Get.
    /// </summary>
    private Queue<Particle> m_cacheParticles = new Queue<Particle>();
    /// <summary>
    /// Set by Cache so matching children are adopted into the pool only on the first enable.
    /// </summary>
    private bool m_cache = false;
    //当前发射波次
    private float m_lastRoundTime = -1;
    /// <summary>
    /// Counts rounds only when m_maxRound is positive; it starts at -1, so the first round brings
    /// it to 0.
    /// </summary>
    private float m_curRound = -1;
    /// <summary>
    /// Time of the last OnEnable, from which both delays are measured.
    /// </summary>
    private float m_beginTime = -1;
    /// <summary>
    /// Local position at the last distance-triggered round.
    /// </summary>
    private Vector3 m_lastRoundPos;

    void OnEnable()
    {
        // Without a template nothing is pooled or reset.
        if (m_prefab == null) return;
        Cache();
        Clear();
        m_beginTime = Time.time;
        m_lastRoundPos = transform.localPosition;
    }
    void OnDisable()
    {
        Clear();
    }
    void Update()
    {
        Sample();
    }

    void Cache()
    {
        if (m_prefab == null || m_cache) return;
        m_cache = true;
        // The template itself is hidden so that only its clones show.
        m_prefab.gameObject.SetActive(false);
        m_cacheParticles.Clear();
        UISprite[] sps = GetComponentsInChildren<UISprite>(true);
        foreach (var sp in sps)
        {
            if (sp == m_prefab) continue;
            // Only children showing the same atlas and sprite as the template are taken as pooled
            // particles; any others are left alone.
            if (sp.atlas != m_prefab.atlas || sp.spriteName != m_prefab.spriteName) continue;
            Put(new Particle { sprite = sp });
        }
    }
    //清除
    [ContextMenu("清空")]
    void Clear()
    {
        m_lastRoundTime = -1;
        m_curRound = -1;
        var n = m_runingParticles.First;
        while (n != null)
        {
            var op = n;
            n = n.Next;
            // In play mode particles go back to the pool; run from the context menu outside play
            // mode, they are destroyed outright.
            if (Application.isPlaying) Put(op.Value);
            else GameObject.DestroyImmediate(op.Value.sprite.gameObject);
            m_runingParticles.Remove(op);
        }
    }
    void Put(Particle p)
    {
        if (p.sprite == null) return;
        // Sprites created by Get are hidden with HideAndDontSave unless debugging; in debug mode
        // the flag is cleared so they show in the hierarchy.
        if (m_debug && p.sprite.gameObject.hideFlags == HideFlags.HideAndDontSave) p.sprite.gameObject.hideFlags = HideFlags.None;
        p.sprite.gameObject.SetActive(false);
        // Moving the sprite back under this object undoes the move Get makes when m_local is
        // false.
        p.sprite.transform.SetParent(transform);
        m_cacheParticles.Enqueue(p);
    }

    //采样
    public void Sample()
    {
        // All timing uses Time.time, so it follows scaled game time.
        float cur = Time.time;
        float deltaTime = Time.deltaTime;
        if (m_autoDisableDelay > 0 && cur - m_beginTime >= m_autoDisableDelay)
        {
            // Deactivating triggers OnDisable, which returns all live particles to the pool.
            gameObject.SetActive(false);
            return;
        }
        if (m_startDelay > 0 && cur - m_beginTime < m_startDelay) return;
        //回收和调整过期的粒子
        LinkedListNode<Particle> node = m_runingParticles.First;
        while (node != null)
        {
            var op = node;
            // The next node is read before the current one may be unlinked, so removing it does
            // not break the walk.
            node = node.Next;
            var p = op.Value;
            if (cur >= p.startTime + p.timeLife)//过时
            {
                Put(op.Value);
                m_runingParticles.Remove(op);
            }
        }
        //检测是否需要增加新的粒子
        while ((m_maxParticles < 0 || m_runingParticles.Count < m_maxParticles) && (m_maxRound <= 0 || m_curRound < m_maxRound - 1) && m_intervalOfRound > 0 && (m_lastRoundTime <= 0 || m_lastRoundTime + m_intervalOfRound <= cur))
        {
            // After the first round the stored time is set one interval ahead: with interval 0.1
            // and a first round at 1.0 it holds 1.1, and the next round waits for 1.2. If a later
            // frame jumps to 1.45, the loop runs twice more and leaves 1.4, so long frames catch
            // up on missed rounds.
            DoRound();
            // With m_maxRound 3 the counter goes -1, 0, 1, 2, and the test m_curRound < 2 stops it
            // after exactly three rounds.
            if (m_maxRound > 0) ++m_curRound;
            if (m_lastRoundTime <= 0) m_lastRoundTime = Time.time;
            m_lastRoundTime += m_intervalOfRound;
        }
        if ((m_maxParticles < 0 || m_runingParticles.Count < m_maxParticles) && (m_maxRound <= 0 || m_curRound < m_maxRound - 1) && m_distanceOfRound > 0 && Vector3.Distance(m_lastRoundPos, transform.localPosition) > m_distanceOfRound)
        {
            // Distance rounds fire at most once per frame and use local position, so moving a
            // parent does not count as movement.
            DoRound();
            if (m_maxRound > 0) ++m_curRound;
            m_lastRoundPos = transform.localPosition;
        }
        //采样粒子
        node = m_runingParticles.First;
        while (node != null)
        {
            var p = node.Value;
            var trans = p.sprite.transform;
            // Age as a fraction of the particle's life, clamped to 0..1.
            float t = Mathf.Clamp01((cur - p.startTime) / p.timeLife);
            float size = m_size.Lerp(p.startSize, t);
            trans.localScale = new Vector3(size, size, size);
            // An angle of 0 points along Vector3.down, the same convention used for m_gravityDir.
            Vector3 dir = Quaternion.Euler(0, 0, m_moveDir.Lerp(p.startDir, t)) * Vector3.down;
            float speed = m_moveSpeed.Lerp(p.startSpeed, t);
            Vector3 gdir = Quaternion.Euler(0, 0, m_gravityDir) * Vector3.down;
            // Gravity speed grows linearly with normalized age, from 0 at birth to m_gravityForce
            // at the end of life, and is added to position each frame along with the particle's
            // own velocity.
            float gtf = m_gravityForce * t;
            trans.localPosition += speed * deltaTime * dir + gtf * deltaTime * gdir;
            trans.localRotation = m_rotation.Lerp(p.startRotate, t);
            p.sprite.color = m_color.Lerp(p.startColor, t);
            node = node.Next;
        }
    }
    //获取粒子
    Particle Get()
    {
        Particle p;
        Transform trans;
        // An empty pool grows by one sprite; Put never destroys sprites, so in play mode the pool
        // keeps its largest size.
        if (m_cacheParticles.Count == 0)
        {
            GameObject go = Instantiate(m_prefab.gameObject);
            if (!m_debug) go.hideFlags = HideFlags.HideAndDontSave;
            trans = go.transform;
            p = new Particle { sprite = trans.GetComponent<UISprite>() };
        }
        else
        {
            p = m_cacheParticles.Dequeue();
        }
        p.sprite.gameObject.SetActive(true);
        trans = p.sprite.transform;
        // Local particles stay children of the emitter and move with it; otherwise they go under
        // the emitter's parent, and if there is none they keep their current parent.
        if (m_local) trans.SetParent(transform);
        else if (transform.parent != null) trans.SetParent(transform.parent);
        trans.localEulerAngles = Vector3.zero;
        trans.localScale = Vector3.one;
        float l = 0, r = 0, d = 0, t = 0;
        // Emission rectangle in local units from the widget's size and pivot: width 100, height 50
        // and pivot offset (0.5, 0.5) give x in -50..50 and y in -25..25. Without a widget the
        // offsets stay 0 and particles start at the emitter's position.
        if (m_widgetShape)
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null)
            {
                Vector2 off = widget.pivotOffset;
                l = -off.x * widget.width;
                d = -off.y * widget.height;
                r = l + widget.width;
                t = d + widget.height;
            }
        }
        trans.position = transform.position;
        trans.localPosition += new Vector3(UnityEngine.Random.Range(l, r), UnityEngine.Random.Range(d, t));
        p.startTime = Time.time;
        // Same equal-or-reversed range rule as LifeTimeValue.value.
        p.timeLife = m_lifeTime.x >= m_lifeTime.y ? m_lifeTime.x : UnityEngine.Random.Range(m_lifeTime.x, m_lifeTime.y);
        p.startSize = m_size.value;
        p.startDir = m_moveDir.value;
        p.startSpeed = m_moveSpeed.value;
        p.startRotate = m_rotation.value;
        p.startColor = m_color.value;
        return p;
    }
    //发射一波
    [ContextMenu("发射一波")]
    void DoRound()
    {
        // The count is a float and the loop runs while i is below it, so 5.3 gives six particles
        // and 5.0 gives five.
        float particleCount = m_numOfRound.x >= m_numOfRound.y ? m_numOfRound.x : UnityEngine.Random.Range(m_numOfRound.x, m_numOfRound.y);
        for (int i = 0; i < particleCount; i++)
        {
            // The particle cap can cut a round short partway through.
            if (m_maxParticles >= 0 && m_runingParticles.Count >= m_maxParticles) return;
            Particle p = Get();
            m_runingParticles.AddLast(p);
        }
    }
}
