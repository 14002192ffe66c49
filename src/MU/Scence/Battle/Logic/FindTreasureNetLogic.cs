/*
 * Connects the treasure-hunt feature to the network in both directions. F_InitEvent registers a
 * callback for each response message id with MessagePool. Each callback casts the incoming message
 * and pushes its fields into the model held by FindTreasureMgr; the time response also updates
 * RuneMgr's model. Several responses write the same model state: score comes from the exchange,
 * info and score responses, and the whole warehouse is rebuilt by both the storage-info and tidy
 * responses. The Send methods only build a request and hand it to SocketManager, so any reply
 * comes back through these registered callbacks.
 */
namespace MU.Scence.Battle.Logic
{
    using MU.Data.Net;
    using MU.Define;
    using MU.Manager;
    using MU.UI.FindTreasure;
    using Core.Net;
    using Core.Net.Sockets;

    public class FindTreasureNetLogic
    {
        /// <summary>
        /// The callbacks below are private and are reached only through these registrations, so
        /// this must run before any of these responses arrive.
        /// </summary>
        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(0x80F51, typeof(ResFindTreasureInfoMessage), new MessagePool.NetMessageCallback(ReceiveResFindTreasureInfoMessage));
            MessagePool.GetInstance().F_Register(0x80F52, typeof(ResFindTreasureMessage), new MessagePool.NetMessageCallback(ReceiveResFindTreasureMessage));
            MessagePool.GetInstance().F_Register(0x80F53, typeof(ResStorageInfoMessage), new MessagePool.NetMessageCallback(ReceiveResStorageInfoMessage));
            MessagePool.GetInstance().F_Register(0x80F54, typeof(ResGetItemMessage), new MessagePool.NetMessageCallback(ReceiveResGetItemMessage));
            MessagePool.GetInstance().F_Register(0x80F55, typeof(ResExchangeMessage), new MessagePool.NetMessageCallback(ReceiveResExchangeMessage));
            MessagePool.GetInstance().F_Register(0x80F56, typeof(ResTidyStorageMessage), new MessagePool.NetMessageCallback(ReceiveResTidyStorageMessage));
            MessagePool.GetInstance().F_Register(0x80F57, typeof(ResFindTreasureLogMessage), new MessagePool.NetMessageCallback(ReceiveResFindTreasureLogMessage));
            MessagePool.GetInstance().F_Register(0x80F50, typeof(ResScoreMessage), new MessagePool.NetMessageCallback(ReceiveResScoreMessage));
            MessagePool.GetInstance().F_Register(0x80F59, typeof(ResFindTreasurePersonalLogMessage), new MessagePool.NetMessageCallback(ReceiveResFindTreasurePersonalLogMessage));
            // This id is routed to ResFindTreasureTimeChange, which also feeds the rune manager
            // and not only the treasure model.
            MessagePool.GetInstance().F_Register(0x80F5A, typeof(ResFindTreasureTime), new MessagePool.NetMessageCallback(ResFindTreasureTimeChange));
        }

        /// <summary>
        /// The score is stored before F_ExchangeResult is called, so anything that call triggers
        /// reads the new score.
        /// </summary>
        private void ReceiveResExchangeMessage(Message pInfo)
        {
            ResExchangeMessage message = pInfo as ResExchangeMessage;
            FindTreasureMgr.GetInstance().v_model.F_UpdateScore(message.score);
            FindTreasureMgr.GetInstance().v_model.F_ExchangeResult();
        }

        /// <summary>
        /// One info response refreshes both the score and the shared log list in a single pass.
        /// </summary>
        private void ReceiveResFindTreasureInfoMessage(Message pInfo)
        {
            ResFindTreasureInfoMessage message = pInfo as ResFindTreasureInfoMessage;
            FindTreasureMgr.GetInstance().v_model.F_UpdateScore(message.score);
            FindTreasureMgr.GetInstance().v_model.F_Updatelogs(message.logs);
        }

        private void ReceiveResFindTreasureLogMessage(Message pInfo)
        {
            ResFindTreasureLogMessage message = pInfo as ResFindTreasureLogMessage;
            FindTreasureMgr.GetInstance().v_model.F_Updatelogs(message.logs);
        }

        /// <summary>
        /// Grids are added to the warehouse before the result call, so the result handling sees the
        /// new items already stored.
        /// </summary>
        private void ReceiveResFindTreasureMessage(Message pInfo)
        {
            ResFindTreasureMessage message = pInfo as ResFindTreasureMessage;
            FindTreasureMgr.GetInstance().v_model.F_AddWarehouseItem(message.grids);
            FindTreasureMgr.GetInstance().v_model.F_FindTreasureResult(message.storageItems, message.mailItems, message.score);
        }

        /// <summary>
        /// Type 0 selects the personal log list; any other value, for example 1, goes to the rune
        /// log list instead.
        /// </summary>
        private void ReceiveResFindTreasurePersonalLogMessage(Message pInfo)
        {
            ResFindTreasurePersonalLogMessage message = pInfo as ResFindTreasurePersonalLogMessage;
            if (message.type == 0)
            {
                FindTreasureMgr.GetInstance().v_model.F_UpdatePersonalLogs(message.logs);
            }
            else
            {
                FindTreasureMgr.GetInstance().v_model.F_UpdatePersonalRuneLogs(message.logs);
            }
        }

        /// <summary>
        /// Removes the listed warehouse indices rather than rebuilding the warehouse.
        /// </summary>
        private void ReceiveResGetItemMessage(Message pInfo)
        {
            ResGetItemMessage message = pInfo as ResGetItemMessage;
            FindTreasureMgr.GetInstance().v_model.F_RemoveWarehouseItem(message.idxs);
        }

        private void ReceiveResScoreMessage(Message pInfo)
        {
            ResScoreMessage message = pInfo as ResScoreMessage;
            FindTreasureMgr.GetInstance().v_model.F_UpdateScore(message.score);
        }

        /// <summary>
        /// Replaces the whole warehouse from the grid list, where ReceiveResFindTreasureMessage
        /// only adds to it.
        /// </summary>
        private void ReceiveResStorageInfoMessage(Message pInfo)
        {
            ResStorageInfoMessage message = pInfo as ResStorageInfoMessage;
            FindTreasureMgr.GetInstance().v_model.F_InitWarehouseItem(message.grids);
        }

        /// <summary>
        /// Tidying is handled as a full rebuild with the same F_InitWarehouseItem call as the
        /// storage-info response.
        /// </summary>
        private void ReceiveResTidyStorageMessage(Message pInfo)
        {
            ResTidyStorageMessage message = pInfo as ResTidyStorageMessage;
            FindTreasureMgr.GetInstance().v_model.F_InitWarehouseItem(message.grids);
        }

        /// <summary>
        /// Only this callback checks the cast result; it does nothing if the message is not a
        /// ResFindTreasureTime. The equip count goes to the treasure model and the rune count to
        /// RuneMgr.
        /// </summary>
        private void ResFindTreasureTimeChange(Message pInfo)
        {
            ResFindTreasureTime time = pInfo as ResFindTreasureTime;
            if (time != null)
            {
                FindTreasureMgr.GetInstance().v_model.F_UpdateCount(time.equipFindTime);
                RuneMgr.GetInstance().V_Model.F_UpdateCount(time.runeFindTime);
            }
        }

        /// <summary>
        /// Send methods return nothing; the exchange outcome is known only when a response reaches
        /// one of the callbacks.
        /// </summary>
        public void SendReqExchangeMessage(int id)
        {
            ReqExchangeMessage message = new ReqExchangeMessage {
                itemId = id
            };
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(message);
        }

        public void SendReqFindTreasureInfoMessage()
        {
            ReqFindTreasureInfoMessage message = new ReqFindTreasureInfoMessage();
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(message);
        }

        /// <summary>
        /// The type byte is forwarded unchanged; this class sets no range for it.
        /// </summary>
        public void SendReqFindTreasureMessage(byte type)
        {
            ReqFindTreasureMessage message = new ReqFindTreasureMessage {
                type = type
            };
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(message);
        }

        /// <summary>
        /// The same byte the personal-log response later reports in its type field, which decides
        /// between personal and rune logs on receipt.
        /// </summary>
        public void SendReqFindTreasurePersonalLogMessage(byte type)
        {
            ReqFindTreasurePersonalLogMessage message = new ReqFindTreasurePersonalLogMessage {
                type = type
            };
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(message);
        }

        /// <summary>
        /// The index is passed as given, with no check against the local warehouse.
        /// </summary>
        public void SendReqGetItemMessage(int idx)
        {
            ReqGetItemMessage message = new ReqGetItemMessage {
                idx = idx
            };
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(message);
        }

        public void SendReqStorageInfoMessage()
        {
            ReqStorageInfoMessage message = new ReqStorageInfoMessage();
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(message);
        }

        public void SendReqTidyStorageMessage()
        {
            ReqTidyStorageMessage message = new ReqTidyStorageMessage();
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(message);
        }
    }
}
