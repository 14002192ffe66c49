/*
 * Carries the result of one attack on one target and moves it through the base class's stream
 * writer and reader, with writing and reading handling the same seven values in the same order.
 */
namespace MU.Data.Net
{


	public class AttackInfo : Bean
	{
		private long _targetId;
		private byte _die;
		private byte _fightResult;
		private int _damage;
		private int _elementDamage;
		private long _caromDamage;
		private int _fightSpecialRes;

		public long targetId { get { return _targetId; } set { _targetId = value; } }
		public byte die { get { return _die; } set { _die = value; } }
		public byte fightResult { get { return _fightResult; } set { _fightResult = value; } }
		public int damage { get { return _damage; } set { _damage = value; } }
		public int elementDamage { get { return _elementDamage; } set { _elementDamage = value; } }
		public long caromDamage { get { return _caromDamage; } set { _caromDamage = value; } }
		public int fightSpecialRes { get { return _fightSpecialRes; } set { _fightSpecialRes = value; } }

		/// <summary>
		/// Emits the fields in a fixed order that reading must mirror, so adding or reordering a
		/// field means changing both methods together.
		/// </summary>
		override protected bool writing()
		{
			writeLong(targetId);
			writeByte(die);
			writeByte(fightResult);
			writeInt(damage);
			writeInt(elementDamage);
			writeLong(caromDamage);
			// fightSpecialRes is stored as an int but passes through the short writer.
			writeShort(fightSpecialRes);
			return true;
		}

		/// <summary>
		/// Reads the values back in the exact order writing emitted them, ending with the short
		/// read into fightSpecialRes.
		/// </summary>
		override protected bool reading()
		{
			targetId = readLong();
			die = readByte();
			fightResult = readByte();
			damage = readInt();
			elementDamage = readInt();
			caromDamage = readLong();
			fightSpecialRes = readShort();
			return true;
		}
	}
}
