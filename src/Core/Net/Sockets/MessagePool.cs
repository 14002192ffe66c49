/*
 * Maps integer message ids to a message type and a handler callback, so that received data can
 * become a Message by id and then be dispatched. F_Register fills both dictionaries together.
 * F_GetMessage builds a new instance of the registered type by reflection, and F_SendHandler
 * invokes the matching callback. One shared instance is created lazily by GetInstance.
 */
using System;
using System.Collections.Generic;

namespace Core.Net.Sockets
{
    public class MessagePool
    {
        // 远程消息事件id及远程消息事件类型缓存
        private Dictionary<int, Type> messages = new Dictionary<int, Type>();

        // 远程消息事件id及远程消息事件处理函数缓存
        private Dictionary<int, NetMessageCallback> handlers = new Dictionary<int, NetMessageCallback>();

        public delegate void NetMessageCallback(Message pInfo);

        public MessagePool()
        {
            InitAllMsgHandles();
        }

        private static MessagePool _instance;
        public static MessagePool GetInstance()
        {
            if (_instance == null)
            {
                _instance = new MessagePool();
            }
            return _instance;
        }

        // 注册远程消息事件
        public void F_Register(int id, Type messageClass, NetMessageCallback handlerClass)
        {
            // A duplicate id is logged and skipped, so the first registration wins and both
            // dictionaries always hold the same ids.
            if (messages.ContainsKey(id))
            {
                Debuger.LogError("已经存在相同id的事件了，id为：" + id);
            }
            else
            {
                messages.Add(id, messageClass);
                handlers.Add(id, handlerClass);
            }
        }

        // 初始化所有远程消息事件
        private void InitAllMsgHandles()
        {
        }

        // 通过消息id得到消息类型
        public Message F_GetMessage(int pId)
        {
            if (messages.ContainsKey(pId))
            {
                // Activator.CreateInstance needs a public parameterless constructor on the
                // registered type, and the cast throws if that type is not a Message.
                return (Message)Activator.CreateInstance(messages[pId]);
            }
            else
            {
                // An unknown id yields null, so callers must check before using the result.
                return null;
            }
        }

        // 发送远程消息处理事件
        public void F_SendHandler(int pId, Message pInfo)
        {
            if (handlers.ContainsKey(pId))
            {
                handlers[pId](pInfo);
            }
            else
            {
                // Unregistered ids are only logged, and the message is dropped.
                Debuger.LogWarning("没有找到消息处理函数，消息id为：" + pId);
            }
        }
    }
}
