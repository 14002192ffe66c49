/*
 * Moves its object along a parabola from one transform to another over a given time, then raises
 * OnFinish. F_Init must be called before Start, which places the object at the source and derives
 * the launch velocity. FixedUpdate then adds velocity and accumulated gravity on each physics
 * tick.
 */
using UnityEngine;

namespace MU.Common
{
	public class ParabolaMove : BaseMonoBehaviour
	{
		public event VoidDelegate OnFinish;
		public float G = -10;  //加速度

		protected float duration;	//从发射到飞到destTrans的时间
		protected Transform srcTrans;	//物体初始位置
		protected Transform destTrans;	//物体目的位置
		
		private Vector3 speed; //确定运动速度
		private Vector3 gravity; //确定方向
		private float timer;

		void Start ()
		{
			// With G = -10, duration 2 and no height difference, the vertical speed is 0 - 0.5 *
			// -10 * 2 = 10, so the object rises and lands back at the same height after 2 seconds.
			// duration must be above zero.
			transform.position = srcTrans.position;

            //目的地与发射点的水平距离除以时间 获得水平方向速度  初速度 
            //目的地与发射点的垂直距离除以时间加下面的公式  获得垂直方向速度 
            speed = new Vector3((destTrans.position.x - srcTrans.position.x) / duration,
                       (destTrans.position.y - srcTrans.position.y) / duration - 0.5f * G * duration,
                       (destTrans.position.z - srcTrans.position.z) / duration);
		}

		/// <summary>
		/// Each call subscribes its callback again, and earlier callbacks stay subscribed.
		/// </summary>
		public void F_Init(Transform from, Transform to, float time, float g =-10, VoidDelegate callback = null)
		{
			srcTrans = from;
			destTrans = to;
			duration = time;
			G = g;
            if (callback != null)
            {
                OnFinish += callback;
            }
		}

		void FixedUpdate()
		{
			gravity.y = G*(timer += Time.fixedDeltaTime);
            //位移=（初速度 * 运动的时间）+ ( 垂直速度 * 运动的时间的平方 ) * 0.5 
			transform.Translate(speed * Time.fixedDeltaTime);
			// Translate works in the object's own axes, so the path follows world space only while
			// the object is not rotated.
			transform.Translate(gravity * Time.fixedDeltaTime);
			
			if (timer >= duration)
			{
				// The timer restarts. Unless the callback stops this component, the next ticks
				// begin another arc from the current position with the same launch velocity.
				timer = 0;
				if (OnFinish != null)
				{
					OnFinish();
				}
			}
		}
	}
}
