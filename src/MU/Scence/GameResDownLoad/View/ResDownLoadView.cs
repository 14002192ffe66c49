/*
 * On Start, adds a LoadResDownloadView to this same GameObject, which then runs the download
 * window flow.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.Scence.GameResDownLoad.View
{
	public class ResDownloadView : MonoBehaviour
	{
        public ResDownloadView()
        {
       
        }
		
		// Use this for initialization
		void Start ()
        {
            this.gameObject.AddComponent<LoadResDownloadView>();
		}
	}
}
