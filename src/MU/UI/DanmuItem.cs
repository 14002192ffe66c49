/*
 * Moves one scrolling comment leftward each frame until its local x reaches a destination, then
 * hands itself back through a callback or destroys itself. F_SetDest must run before F_Init,
 * because F_Init divides the middle distance stored by F_SetDest to get the first-stage speed.
 * Move type 0 scrolls at one random constant speed; move type 1 goes through three timed stages.
 * Speed and time ranges are parsed from two global config strings the first time an instance
 * initializes, and the instance keeps them for later reuse.
 */
using MU.Data.Config;
using MU.Manager;
using UnityEngine;

namespace MU.UI
{

    public class DanmuItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel titleLb;

        [SerializeField]
        private UILabel contentLb;
        protected float normalSpeed;
        protected float fSpeed;
        protected float sSpeed;
        protected float tSpeed;
        protected int m_Type;
        protected int m_MoveType;
        protected float destX;
        protected System.Action<DanmuItem> reach;
        protected float m_MidX;
        protected float fTimer;
        protected float sTimer;
        protected float totalTimer;

        public enum MoveStage{
            First,
            Second,
            Third
        }

        protected MoveStage CurStage;
        protected float m_delay;
        protected float delayTimer;

        /// <summary>
        /// Resets the item for a new run. It picks a title color tag by type (0 versus any other),
        /// stores the optional start delay and rolls this run's random speeds and stage durations
        /// from the cached ranges.
        /// </summary>
        public void F_Init(int type, string title, string content, int moveType, float delay = 0)
        {
            // Configs load once per instance, so a pooled item reused later skips this. The first
            // string is 'min_max' divided by 100: '50_80' gives a 0.5 to 0.8 speed range.
            // float.Parse throws on non-numeric parts.
            if(config2==null||config3==null){
                config2 = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1826);
                config3 = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1827);
                string[] res1 = config2.q_string_value.Split('_');
                normalSpeed1 = float.Parse(res1[0]) / 100;
                normalSpeed2 = float.Parse(res1[1])/100;
                // Up to four '|'-separated 'min_max' pairs are read in fixed order: stage-one
                // time, stage-two speed (divided by 100), stage-two time and stage-three time.
                // Pairs past the fourth are ignored.
                string[] res = config3.q_string_value.Split('|');
                for (int i = 0; i < res.Length; i++)
                {
                    string[] temp = res[i].Split('_');
                    if (i == 0)
                    {
                        ctime1 = float.Parse(temp[0]);
                        ctime2 = float.Parse(temp[1]);
                    }
                    else if (i == 1)
                    {
                        speed1 = float.Parse(temp[0]) / 100;
                        speed2 = float.Parse(temp[1])/100;
                    }
                    else if (i == 2)
                    {
                        speed1_t = float.Parse(temp[0]);
                        speed2_t = float.Parse(temp[1]);
                    }
                    else if (i == 3)
                    {
                        yunsu1 = float.Parse(temp[0]);
                        yunsu2 = float.Parse(temp[1]);
                    }
                }
            }
            m_delay = delay;
            var color = type == 0 ? "[00c0ff]" : "[1eff00]";
            titleLb.text = color + title;
            contentLb.text = content;
            m_Type = type;
            m_MoveType = moveType;
            if (m_MoveType == 0)
            {
                normalSpeed = Random.Range(normalSpeed1, normalSpeed2);
            }
            else
            {
                fTimer = Random.Range(ctime1, ctime2);
                // Stage one covers the middle distance in fTimer seconds; for example, midX 400
                // over 2 s gives 200 per second.
                fSpeed = m_MidX/ fTimer;
                sSpeed = Random.Range(speed1, speed2);
                sTimer = Random.Range(speed1_t, speed2_t);
                // totalTimer is reset here, so a reused item starts its stage timing from zero.
                totalTimer = 0;
                CurStage = MoveStage.First;
            }   
        }

        private CGlobal config2;
        private CGlobal config3;
        private float normalSpeed1;
        private float normalSpeed2;
        private float ctime1;
        private float ctime2;
        private float speed1;
        private float speed2;
        private float speed1_t;
        private float speed2_t;
        private float yunsu1;
        private float yunsu2;

        public void F_SetDest(float dest, float midX,System.Action<DanmuItem> reacheCallBack = null)
        {
            destX = dest;
            reach = reacheCallBack;
            m_MidX = midX;
        }
        public void F_SetSpeed(float speed1,float speed2,float speed3)
        {

        }

        private void Update()
        {
            if (m_delay != 0 && delayTimer < m_delay)
            {
                delayTimer += Time.deltaTime;
                return;
            }
            if (m_MoveType == 0)
            {
                transform.Translate(Vector3.left*normalSpeed*Time.deltaTime);
            }
            else if (m_MoveType == 1)
            {
                if (CurStage == MoveStage.First)
                {
                    transform.Translate(Vector3.left*fSpeed*Time.deltaTime);
                    // totalTimer is added after the move and checked before it, so each stage
                    // switch happens on the first frame after its duration has passed.
                    if (totalTimer >= fTimer)
                    {
                        totalTimer = 0;
                        CurStage = MoveStage.Second;
                    }
                }
                else if (CurStage == MoveStage.Second)
                {
                    transform.Translate(Vector3.left*sSpeed*Time.deltaTime);
                    if (totalTimer >= sTimer)
                    {
                        totalTimer = 0;
                        CurStage = MoveStage.Third;
                        // Stage three's speed makes the item land on destX after a random time;
                        // for example, 300 units left and 3 s rolled gives 100 per second.
                        var dis = Mathf.Abs(destX - transform.localPosition.x);
                        var time = Random.Range(yunsu1, yunsu2);
                        tSpeed = dis/ time;
                    }
                }
                else
                {
                    transform.Translate(Vector3.left*tSpeed*Time.deltaTime);
                }
                totalTimer += Time.deltaTime;
            }
            // Checked for both move types after moving. The callback form leaves the object alive
            // for pooling; without a callback the object is destroyed.
            if (transform.localPosition.x <= destX)
            {
                if (reach != null)
                {
                    reach(this);
                }
                else
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
