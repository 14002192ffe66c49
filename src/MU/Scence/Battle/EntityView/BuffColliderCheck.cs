using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// On the model of an Angmar (abyss) map buff pickup: when the user's model touches it, the
	/// pickup is taken (hidden and marked gone); the server sees the user on the buff's cell and
	/// sends the buff's new state (ResAngmarBuff), which MapRuneView.V_Update shows.
	/// </summary>
	public class BuffColliderCheck : MonoBehaviour
	{
		public AngmarBuffData v_data;

		private void OnTriggerEnter(Collider other)
		{
			if (v_data == null || !v_data.v_exist || other == null)
			{
				return;
			}
			if (other.GetComponentInParent<UserView>() == null)
			{
				return;
			}
			v_data.v_exist = false;
			gameObject.SetActive(false);
		}
	}
}
