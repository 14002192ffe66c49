/*
 * Pairs a fashion navigation type with an untyped payload for that destination.
 */
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using UnityEngine;
using MU.Data.Net;

namespace MU.Scence.Battle.Model
{
    public class FashionGotoDate
    {
        public EM_FashionGoto GotoType { get; set; }
        public object Data { get; set; }
    }
}
