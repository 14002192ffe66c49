/*
 * Hands out one shared EventMgr, created on the first GetInstance call and reused after that;
 * apart from GetInstance, its behaviour comes from the Notifier base class.
 */
using System;
using System.IO.Compression;
using MU.Define;
using Core.MVC;

using Version = System.Version;
using MU.Data;
using MU.UI;

using UnityEngine;

namespace MU.Manager
{
    public class EventMgr : Notifier
    {
        private static EventMgr _instance;

        public static EventMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new EventMgr();
            }

            return _instance;
        }
    }
}
