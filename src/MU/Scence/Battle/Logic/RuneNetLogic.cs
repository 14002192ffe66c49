/*
 * Keeps the client's rune data in step with the server and sends rune requests. F_InitEvent
 * registers one handler per rune message ID with MessagePool, and no handler runs before that
 * call. Incoming rune records go through CrateRuneDataObj and are written into the RuneModel owned
 * by the RuneMgr singleton. A full list replaces the embed and pack collections, while add, remove
 * and change messages patch single entries. Lottery, upgrade and swallow results are also passed
 * to their windows when those windows exist. The public F_Req methods build request messages and
 * hand them to SocketManager.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Scence.Battle.Model;
using MU.Common;
using MU.UI.rune;
using MU.Define;
using MU.Data;
using Core.Panel;
using MU.UI.RoleInfo;
using MU.UI;
using MU.Scence.Battle.EntityView;
using MU.Entity;

namespace MU.Scence.Battle.Logic
{
    public class RuneNetLogic
    {
        
        /// <summary>
        /// Each registration pairs a message ID with the type its handler casts to using `as`; if
        /// the pairing were wrong the cast would give null.
        /// </summary>
        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register((int)MessageID.RuneList, typeof(ResAllRuneInfoMessage), ResAllRuneInfos);
            MessagePool.GetInstance().F_Register((int)MessageID.RuneEmbedChanged, typeof(ResEmbedRuneChangedMessage), ResEmbedRuneChanged);
            MessagePool.GetInstance().F_Register((int)MessageID.RuneInPackRemove, typeof(ResRuneRemovedMessage), ResPackRuneRemove);
            MessagePool.GetInstance().F_Register((int)MessageID.RuneInPackAdd, typeof(ResRuneAddedMessage), ResPackRuneAdd);
            MessagePool.GetInstance().F_Register((int)MessageID.RuneInMiscChanged, typeof(ResRuneMiscChangedMessage), ResRuneMiscChange);
            MessagePool.GetInstance().F_Register((int)MessageID.MessageID_RuneDrawReqs, typeof(ResRuneLotteryMessage), ResRuneLotteryResult);
            MessagePool.GetInstance().F_Register((int)MessageID.MessageID_ReqSwallow, typeof(ResUpgradeRuneMessage), ResRuneLvUp);
            MessagePool.GetInstance().F_Register((int)MessageID.MessageID_SwallowReMv, typeof(ResSwallowRuneMessage), ResRuneSwallow);
            MessagePool.GetInstance().F_Register((int)MessageID.MessageID_OtherRune, typeof(ResOtherRuneInfosMessage), ResRuneInfos);
        }

        /* ÂàõÂª∫ËØ•‰∫∫Áâ©resÊñá‰ª∂ */
        MU.Base.Rune.CRuneDataObj CrateRuneDataObj(RuneInfo info)
        {
            // The replaced model id is written back into the caller's RuneInfo before copying, so
            // the source record changes too.
            info.modelId = UtilItem.ReplaceRuneId(info.modelId);
            MU.Base.Rune.CRuneDataObj runeObj = new MU.Base.Rune.CRuneDataObj
            {
                V_ID = info.id,
                V_Pos = info.position,
                V_ModelID = info.modelId,
            };
            return runeObj;
        }

        // ÂàùÂßãÂåñÊâÄÊúâÁ¨¶ÊñáÂàóË°®
        void ResAllRuneInfos(Message pInfo)
        {
            ResAllRuneInfoMessage msgBody = pInfo as ResAllRuneInfoMessage;

            // Â∑≤ÁªèÈïåÂÆöÁ¨¶Êñá
            Dictionary<int, MU.Base.Rune.CRuneDataObj> embedInfos = new Dictionary<int, MU.Base.Rune.CRuneDataObj>();
            // Á¨¶ÊñáÂïÜÂ∫óÂàóË°®
            Dictionary<long, MU.Base.Rune.CRuneDataObj> packInfos = new Dictionary<long, MU.Base.Rune.CRuneDataObj>();
            MU.Base.Rune.CRuneDataObj runeObj = null;
            
            // Embedded runes are keyed by slot position, and Dictionary.Add throws if two entries
            // in the message share a position.
            for (int i = 0; i < msgBody.embedInfos.Count; i++)
            {
                runeObj = CrateRuneDataObj(msgBody.embedInfos[i]);
                embedInfos.Add(runeObj.V_Pos, runeObj);
            }
              
            // ËÉåÂåÖÁ¨¶ÊñáÂàóË°®
            RuneModel model = RuneMgr.GetInstance().V_Model;
            // The embed map goes to the model before the pack map is built; both are fresh
            // dictionaries, so earlier contents are replaced.
            model.F_SetEmbedRuns(embedInfos);
            for (int i = 0; i < msgBody.packInfos.Count; i++)
            {
                runeObj = CrateRuneDataObj(msgBody.packInfos[i]);
                // Pack runes are keyed by id, and a repeated id keeps only its first record. For
                // example, ids 5, 7, 5 give two entries.
                if (!packInfos.ContainsKey(runeObj.V_ID))
                {
                    packInfos.Add(runeObj.V_ID, runeObj);
                }
            }
            model.F_SetPackRunes(packInfos);

            // ÂÖ∂‰ªñ‰ø°ÊÅØÂàóË°®
            model.V_RuneCurExp = msgBody.runeExp;
            model.V_CrystalNum = msgBody.crystal;
            model.V_FragmentNum = msgBody.runeFragmentNum;
            model.V_OpenGrooveNum = msgBody.enabledHoles;
            model.V_LotteryCDTime = msgBody.lotteryCd;
        }

        // Á¨¶ÊñáÊèíÂÖ•ÊîπÂèò
        void ResEmbedRuneChanged(Message pInfo)
        {
            ResEmbedRuneChangedMessage msgBody = pInfo as ResEmbedRuneChangedMessage;

            // An id of 0 clears the slot at the given position instead of placing a rune there.
            if (msgBody.id == 0) // 0‰ª£Ë°®ÊèíÂÖ•ÈÖçÁΩÆÂ∑≤ÁªèÊ∏ÖÁ©∫Á¨¶Êñá‰∫Ü
            {
                RuneMgr.GetInstance().V_Model.F_RemoveEmbedRune(msgBody.position);
            }
            else
            {
                // This path applies the same ReplaceRuneId mapping to the model id that
                // CrateRuneDataObj applies.
                MU.Base.Rune.CRuneDataObj runeObj = new MU.Base.Rune.CRuneDataObj
                {
                    V_ID = msgBody.id,
                    V_Pos = msgBody.position,    
                    V_ModelID = UtilItem.ReplaceRuneId(msgBody.modelId),
                };

                // A nonzero id stores a new data object at the message's position.
                RuneMgr.GetInstance().V_Model.F_EmbedRuneChange(msgBody.position, runeObj);
            }
        }

        // Á¨¶ÊñáÁßªÈô§
        void ResPackRuneRemove(Message pInfo)
        {
            ResRuneRemovedMessage msgBody = pInfo as ResRuneRemovedMessage;
            // Passes false as the second argument, whereas ResRuneSwallow passes true for each id
            // it removes.
            RuneMgr.GetInstance().V_Model.F_PackRuneRemove(msgBody.runeId, false);
        }

        // Á¨¶ÊñáÊ∑ªÂä†
        void ResPackRuneAdd(Message pInfo)
        {
            ResRuneAddedMessage msgBody = pInfo as ResRuneAddedMessage;
            MU.Base.Rune.CRuneDataObj runeObj = CrateRuneDataObj(msgBody.info);
            // The added rune is keyed by its id after the model id mapping has been applied.
            RuneMgr.GetInstance().V_Model.F_PackRuneAdd(runeObj.V_ID, runeObj);
        }

        // ÂÖ∂‰ªñ‰ø°ÊÅØÊîπÂèò
        void ResRuneMiscChange(Message pInfo)
        {
            ResRuneMiscChangedMessage msgBody = pInfo as ResRuneMiscChangedMessage;
            RuneModel model = RuneMgr.GetInstance().V_Model;
            model.V_RuneCurExp = msgBody.runeExp;
            model.V_CrystalNum = msgBody.crystal;
            model.V_FragmentNum = msgBody.runeFragmentNum;
            model.V_OpenGrooveNum = msgBody.enabledHoles;
            model.V_LotteryCDTime = msgBody.lotteryCd;
        }

        // Á¨¶ÊñáÊäΩÂèñÁªìÊûú
        void ResRuneLotteryResult(Message pInfo)
        {
            ResRuneLotteryMessage msg = pInfo as ResRuneLotteryMessage;

            // A result with exactly one model id records the event with {false, false}. Any other
            // count, including zero or ten, records it with {false, true}.
            if (msg.runeModelIds.Count == 1)
            {
                VersionManager.AddImportantEvent(ImportantEvent.FindTreasure, new object[] { false, false });
            }
            else
            {
                VersionManager.AddImportantEvent(ImportantEvent.FindTreasure, new object[] { false, true });
            }
            

            // The result window is fed only when `lottery` is false. An open window is reused;
            // otherwise it is opened and fed from the show callback.
            if (msg != null && !msg.lottery)
            {
                WinRuneLotteryResult win = (WinRuneLotteryResult)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRuneLotteryResult);
                if (null != win)
                {
                    win.F_OnRuneLotteryResult(msg, null);
                }
                else
                {
                    // The result is handed over inside the callback because the window object only
                    // exists once F_ShowWin supplies it.
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinRuneLotteryResult, true, (BaseWindow view) =>
                        {
                            WinRuneLotteryResult newWin = view as WinRuneLotteryResult;
                            if (null != newWin)
                            {
                                newWin.F_OnRuneLotteryResult(msg, null);

                            }
                        }, true, false, false);
                }
            }

            // The model is updated and refreshed whatever the `lottery` flag is, so listeners of
            // RuneLotteryResult always see the latest message.
            RuneModel model = RuneMgr.GetInstance().V_Model;
            model.V_IsRefreshPersonalLog = true;
            model.V_RuneLotteryMsg = msg;
            model.Refresh(EM_RuneEventType.RuneLotteryResult);
        }

        // Á¨¶ÊñáÂçáÁ∫ßÁªìÊûú
        void ResRuneLvUp(Message pInfo)
        {
            // The message body is not read; the handler only tells WinRune, if it is open, that an
            // upgrade reply arrived.
            WinRune win = (WinRune)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRune);
            if (null != win)
            {
                win.F_OnRuneLvUp();
            }

        }

        // Á¨¶Êñá‰∫àÂ§∫ÁªìÊûú
        private void ResRuneSwallow(Message pInfo)
        {
            ResSwallowRuneMessage msg = pInfo as ResSwallowRuneMessage;

            // Every swallowed rune leaves the pack before the window is notified with the same id
            // list.
            for (int i = 0; i < msg.runeIds.Count; i++)
            {
                RuneMgr.GetInstance().V_Model.F_PackRuneRemove(msg.runeIds[i], true);
            }

            WinRune win = (WinRune)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRune);
            if (null != win)
            {
                win.F_OnRuneSwallow(msg.runeIds);
            }
        }
        #region Êä•ÈÄÅ
        // ËØ∑Ê±ÇÈïåÂÆöÁ¨¶Êñá
        public void F_ReqEmbedRune(long runeId, int pos)
        {
            ReqEmbedRuneMessage message = new ReqEmbedRuneMessage();

            message.runeId = runeId;
            message.position = pos;

            // Only sends; this method does not change the model.
            SocketManager.GetInstance().F_SendMsg(message);
        }

        // ËØ∑Ê±Ç‰∫àÂ§∫Á¨¶Êñá
        public void F_ReqReqSwallowRune(List<long> lst)
        {
            ReqSwallowRuneMessage message = new ReqSwallowRuneMessage();
            // The caller's list is sent as the message's id list within this method, so it should
            // not be changed before sending.
            message.runeIds = lst;
            SocketManager.GetInstance().F_SendMsg(message);
        }

        //ËØ∑Ê±ÇÂçáÁ∫ßÁ¨¶Êñá
        public void F_ReqLvUpRune(long runeId)
        {
            ReqUpgradeRuneMessage message = new ReqUpgradeRuneMessage();

            message.runeId = runeId;

            SocketManager.GetInstance().F_SendMsg(message);
        }

        //ËØ∑Ê±ÇÂçïÊ¨°ÊäΩÂèñÊàñÂçÅËøûÊäΩÂèñÁöÑÊ¨°Êï∞ÔºàÂÖçË¥πÊàñËÄÖÈúÄË¶ÅÊ∂àËÄó‰ø°Áâ©Ê∞¥Ê™ëÔºâ
        public void F_ReqRuneLottery(bool isSingle)
        {
            ReqRuneLotteryMessage message = new ReqRuneLotteryMessage();
            // True asks for a single draw, false for the multi draw.
            message.isSingleLottery = isSingle;
            SocketManager.GetInstance().F_SendMsg(message);
        }

        //‰ΩøÁî®Âº∫ÂåñÁßØÂàÜÂÖëÊç¢Á¨¶Êñá
        public void F_ReqExchangeRune(int modelId)
        {
            ReqExchangeRuneMessage message = new ReqExchangeRuneMessage();
            message.runeModeId = modelId;
            SocketManager.GetInstance().F_SendMsg(message);
        }
        // ËØ∑Ê±ÇÂÖ∂‰ªñÁé©ÂÆ∂Á¨¶Êñá‰ø°ÊÅØ
        void ResRuneInfos(Message pInfo)
        {
            ReqOtherRuneInfosMessage message = new ReqOtherRuneInfosMessage();
            if (BattleMgr.GetInstance().V_UserModel !=null)
            {
                message.playerId = BattleMgr.GetInstance().V_UserModel.V_ID;
            }
            else
            {
                message.playerId = 323253541;
            }           
            SocketManager.GetInstance().F_SendMsg(message);
        }
        #endregion
    }
}
