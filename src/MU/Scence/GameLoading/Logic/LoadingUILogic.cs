/*
 * Declares a loading-scene UI logic type whose constructor does no work.
 */
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace MU.Scence.GameLoading.Logic
{
    public class LoadingUILogic
    {
        public LoadingUILogic()
        {

        }
    }
}
