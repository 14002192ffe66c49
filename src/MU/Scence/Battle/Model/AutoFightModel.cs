/*
 * Holds auto-fight settings, packs them into six bytes and reads them back, and tracks item
 * cooldowns. AutoFightModel owns three flag-set config objects. F_ToBytes writes the fight type,
 * HP scale, MP scale and then one byte per config, and F_ParseBytes reads the same positions back.
 * Each config class turns its bools into one byte through the static helpers F_BytesToByte and
 * F_ByteToBytes, with its first flag in the highest bit. CooldownItem keeps a server-time deadline
 * and a locally ticking countdown that draws a progress fraction.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using MU;
using MU.Define;
using MU.Manager;

namespace MU.Scence.Battle.Model
{
    public class AutoFightModel : Core.MVC.Model
    {
        public AUTOFIGHT_TYPE V_FightType = AUTOFIGHT_TYPE.TYPE_RANGE;
        public AutoPickUpConfig V_PickUpConfig = new AutoPickUpConfig();
        public AutoTemperConfig V_TemperConfig = new AutoTemperConfig();
        public AutoFunctionConfig V_FunctionConfig = new AutoFunctionConfig();
        private byte m_HPScale;
        public byte V_HPScale
        {
            get
            {
                // A stored 0 means "not loaded yet": the getter then reads global config 375 and
                // truncates it to a byte. Setting 0 therefore brings the configured value back on
                // the next read.
                if (m_HPScale == 0)
                {
                    m_HPScale = (byte)DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(375).q_int_value;
                }
                return m_HPScale;
            }
            set
            {
                m_HPScale = value;
            }
        }
        private byte m_MPScale;
        public byte V_MPScale
        {
            get
            {
                // Same lazy rule as V_HPScale, using the same global config entry.
                if (m_MPScale == 0)
                {
                    m_MPScale = (byte)DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(375).q_int_value;
                }
                return m_MPScale;
            }
            set
            {
                m_MPScale = value;
            }
        }
        public Dictionary<int, int> V_PerfectHPMedicLevel = new Dictionary<int, int>();
        public Dictionary<int, int> V_PerfectMPMedicLevel = new Dictionary<int, int>();
        public AutoFightModel()
        {
            InitMedicConfig();
        }
        private void InitMedicConfig()
        { }
        public void F_RefreshAutoFunction()
        {
            Refresh(EM_AutoFight.RefreshAutoFunction);
        }
        public void F_RefreshAutoPickUp()
        {
            Refresh(EM_AutoFight.RefreshAutoPickUp);
        }
        public void F_RefreshUIByConfig()
        {
            Refresh(EM_AutoFight.RefreshAllUI);
        }
        /// <summary>
        /// The byte order here is the wire layout; F_ParseBytes must read the same indexes. Reading
        /// V_HPScale and V_MPScale may load the config defaults first.
        /// </summary>
        public List<byte> F_ToBytes()
        {
            return new List<byte>()
            {
                (byte)V_FightType,
                V_HPScale,
                V_MPScale,
                V_PickUpConfig.F_ToByte(),
                V_TemperConfig.F_ToByte(),
                V_FunctionConfig.F_ToByte(),
            };
        }
        /// <summary>
        /// Needs at least six entries; a shorter list throws on indexing. A 0 in slot 1 or 2 makes
        /// the matching scale getter fall back to the config value.
        /// </summary>
        public void F_ParseBytes(List<byte> bytes)
        {
            V_FightType = (AUTOFIGHT_TYPE)bytes[0];
            V_HPScale = bytes[1];
            V_MPScale = bytes[2];
            V_PickUpConfig.F_ParseByte(bytes[3]);
            V_TemperConfig.F_ParseByte(bytes[4]);
            V_FunctionConfig.F_ParseByte(bytes[5]);
        }
        /// <summary>
        /// Expands a byte into eight 0/1 entries, most significant bit first. For example, 160
        /// (0xA0) gives [1,0,1,0,0,0,0,0].
        /// </summary>
        public static List<byte> F_ByteToBytes(byte pByte)
        {
            List<byte> bytes = new List<byte>();
            for (byte i = 0; i < 8; i++)
            {
                bytes.Add((byte)((pByte >> (7 - i)) & 1));
            }
            return bytes;
        }
        /// <summary>
        /// Inverse of F_ByteToBytes: entry i lands on bit 7-i, and entries past the eighth are
        /// ignored. A shorter list fills only the high bits, so [1,1,0,0,0] gives 192. Entries are
        /// assumed to be 0 or 1, since they are added rather than masked.
        /// </summary>
        public static byte F_BytesToByte(List<byte> pBytes)
        {
            byte result = 0;
            for (int i = 0; i < pBytes.Count && i < 8; i++)
            {
                result += (byte)(pBytes[i] << (7 - i));
            }
            return result;
        }
    }
    public class AutoPickUpConfig
    {
        public bool m_PickWhite = true;
        public bool m_PickBlue = true;
        public bool m_PickYellow = true;
        public bool m_PickStone = true;
        public bool m_PickMedic = true;
        public bool m_PickGold = true;
        public bool m_PickJewelry = true;
        public bool m_PickOther = true;
        /// <summary>
        /// Flags map to bits 7 down to 0 in field order, so m_PickWhite is the highest bit and
        /// m_PickOther the lowest. With all defaults true, the result is 255.
        /// </summary>
        public byte F_ToByte()
        {
            List<byte> bytes = new List<byte>()
            {
                Convert.ToByte(m_PickWhite),
                Convert.ToByte(m_PickBlue),
                Convert.ToByte(m_PickYellow),
                Convert.ToByte(m_PickStone),
                Convert.ToByte(m_PickMedic),
                Convert.ToByte(m_PickGold),
                Convert.ToByte(m_PickJewelry),
                Convert.ToByte(m_PickOther),
            };
            return AutoFightModel.F_BytesToByte(bytes);
        }
        public void F_ParseByte(byte pByte)
        {
            List<byte> bytes = AutoFightModel.F_ByteToBytes(pByte);
            m_PickWhite = Convert.ToBoolean(bytes[0]);
            m_PickBlue = Convert.ToBoolean(bytes[1]);
            m_PickYellow = Convert.ToBoolean(bytes[2]);
            m_PickStone = Convert.ToBoolean(bytes[3]);
            m_PickMedic = Convert.ToBoolean(bytes[4]);
            m_PickGold = Convert.ToBoolean(bytes[5]);
            m_PickJewelry = Convert.ToBoolean(bytes[6]);
            m_PickOther = Convert.ToBoolean(bytes[7]);
        }
        public void F_AllSelect()
        {
            // 255 has every bit set, so all eight pick-up flags become true.
            F_ParseByte(255);
        }
    }
    public class AutoTemperConfig
    {
        public bool m_TemperWhite = true;
        public bool m_TemperBlue = true;
        public bool m_TemperYellow = true;
        public bool m_TemperPurple = true;
        public bool m_TemperOrange = true;
        public byte F_ToByte()
        {
            // Only five flags, so they fill bits 7 to 3 and the low three bits are always 0. With
            // all defaults true, the result is 248 (0xF8).
            List<byte> bytes = new List<byte>()
            {
                Convert.ToByte(m_TemperWhite),
                Convert.ToByte(m_TemperBlue),
                Convert.ToByte(m_TemperYellow),
                Convert.ToByte(m_TemperPurple),
                Convert.ToByte(m_TemperOrange),
            };
            return AutoFightModel.F_BytesToByte(bytes);
        }
        public void F_ParseByte(byte pByte)
        {
            // The low three bits of pByte are ignored because only the first five entries are
            // read.
            List<byte> bytes = AutoFightModel.F_ByteToBytes(pByte);
            m_TemperWhite = Convert.ToBoolean(bytes[0]);
            m_TemperBlue = Convert.ToBoolean(bytes[1]);
            m_TemperYellow = Convert.ToBoolean(bytes[2]);
            m_TemperPurple = Convert.ToBoolean(bytes[3]);
            m_TemperOrange = Convert.ToBoolean(bytes[4]);
        }
        public void F_AllSelect()
        {
            // 255 turns all five temper flags on; the unused low bits do not matter.
            F_ParseByte(255);
        }
    }
    public class AutoFunctionConfig
    {
        public bool m_AutoPickUp = true;
        public bool m_AutoBuyMedic = false;
        public bool m_AutoSell = false;
        public bool m_AutoTemper = false;
        public bool m_AutoLoopFight = false;
        public bool m_AutoTeam = false;
        public bool m_AutoSwallow = false;
        public bool m_AutoRevive = false;

        public byte F_ToByte()
        {
            // Same bit layout as the pick-up config. With the defaults (only m_AutoPickUp true),
            // this yields 128.
            List<byte> bytes = new List<byte>()
            {
                Convert.ToByte(m_AutoPickUp),
                Convert.ToByte(m_AutoBuyMedic),
                Convert.ToByte(m_AutoSell),
                Convert.ToByte(m_AutoTemper),
                Convert.ToByte(m_AutoLoopFight),
                Convert.ToByte(m_AutoTeam),
                Convert.ToByte(m_AutoSwallow),
                Convert.ToByte(m_AutoRevive),
            };
            return AutoFightModel.F_BytesToByte(bytes);
        }
        public void F_ParseByte(byte pByte)
        {
            List<byte> bytes = AutoFightModel.F_ByteToBytes(pByte);
            m_AutoPickUp = Convert.ToBoolean(bytes[0]);
            m_AutoBuyMedic = Convert.ToBoolean(bytes[1]);
            m_AutoSell = Convert.ToBoolean(bytes[2]);
            m_AutoTemper = Convert.ToBoolean(bytes[3]);
            m_AutoLoopFight = Convert.ToBoolean(bytes[4]);
            m_AutoTeam = Convert.ToBoolean(bytes[5]);
            m_AutoSwallow = Convert.ToBoolean(bytes[6]);
            m_AutoRevive = Convert.ToBoolean(bytes[7]);
        }
        public void F_AllSelect()
        {
            F_ParseByte(255);
        }
    }
    public class UseLimitInfo
    {
        public int V_ModelId;
        public int V_Num;
    }
    /// <summary>
    /// m_CoolDownTime holds an absolute deadline in BattleMgr.V_ServerTime terms. m_CurTime is a
    /// local remaining count that is decreased per frame and is used for smooth progress.
    /// </summary>
    public class CooldownItem
    {
        private int m_CoolDownTime;
        private int m_CoolDownTotalTime;
        private float m_CurTime;
        public int V_CoolDownTime
        {
            get
            {
                if (m_CoolDownTime <= 0)
                {
                    return 0;
                }
                // Remaining time is the deadline minus the current server time, clamped at 0. For
                // example, a deadline of 105 at server time 100 gives 5.
                int time = m_CoolDownTime - BattleMgr.V_ServerTime;
                if (time < 0)
                { 
                    time = 0;
                }
                return time;
            }
            set
            {
                // The value is a duration, not a deadline. The setter stores now plus duration and
                // seeds the local countdown with it. V_CoolDownTotalTime must be set separately
                // for V_Percentage and F_UpdateCoolDown to work.
                int time = value;
                m_CurTime = time;
                m_CoolDownTime = BattleMgr.V_ServerTime + time;
            }
        }
        public int V_CoolDownTotalTime
        {
            get
            {
                return m_CoolDownTotalTime;
            }
            set
            {
                m_CoolDownTotalTime = value;
            }
        }
        public float V_Percentage
        {
            get
            {
                // The fraction runs from 1 when the cooldown starts down to 0. It returns 0 when
                // no total time is set, which also avoids dividing by zero.
                if (m_CoolDownTotalTime > 0)
                {
                    return m_CurTime / m_CoolDownTotalTime;
                }
                return 0;
            }
        }
        /// <summary>
        /// Meant to be called every frame. It does nothing once the local countdown has reached 0.
        /// </summary>
        public void F_UpdateCoolDown()
        {
            if (m_CurTime > 0)
            {
                if (V_CoolDownTime > 0 && V_CoolDownTotalTime > 0)
                {
                    // Resyncs to the server-derived value when the local count drifts by at least
                    // 1. For example, a server value of 5 against a local 3.4 resets the local
                    // count to 5 before subtracting deltaTime.
                    if (Mathf.Abs(V_CoolDownTime - m_CurTime) >= 1)
                    {
                        m_CurTime = V_CoolDownTime;
                    }
                    m_CurTime -= Time.deltaTime;
                    if (m_CurTime < 0)
                    {
                        m_CurTime = 0;
                    }
                }
                else
                {
                    // Once the server deadline has passed, or there is no total, the local
                    // countdown is zeroed so the progress shows as finished.
                    m_CurTime = 0;
                }
            }
        }

    }
}
