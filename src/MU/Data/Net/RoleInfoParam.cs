/*
 * Holds a role id as a long and a role name as a string. Both move through the Bean base in that
 * order on write and read.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.RoleInfoParam
	public class RoleInfoParam : Bean
	{
		private long _roleId;

		private string _roleName;

		public long roleId
		{
			get
			{
				return this._roleId;
			}
			set
			{
				this._roleId = value;
			}
		}

		public string roleName
		{
			get
			{
				return this._roleName;
			}
			set
			{
				this._roleName = value;
			}
		}

		public RoleInfoParam()
		{
		}

		protected override bool writing()
		{
			base.writeLong(this.roleId);
			base.writeString(this.roleName);
			return true;
		}

		protected override bool reading()
		{
			this.roleId = base.readLong();
			this.roleName = base.readString();
			return true;
		}
	}
}
