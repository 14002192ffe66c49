/*
 * Abstract controller whose Init registers its event handlers through RegistEventHandle.
 */
namespace Core.MVC
{
	public abstract class Controller : Notifier
	{
		public abstract void RegistEventHandle ();
		protected Controller ()
		{

		}
		#region signal
		/// <summary>
		/// 每个controller最后都要调用super.intit()
		/// </summary>
		public virtual void Init ()
		{
			RegistEventHandle ();
		}
		#endregion
	}
}
