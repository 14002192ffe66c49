/*
 * A message carrying attack and defence ints, two byte lists (taskStatus and equipStatus), two
 * single status bytes and magicBookLevel. Each list goes on the wire as a short count followed by
 * one byte per element. The count tells reading how many bytes to take before the next field.
 * getId returns 736150, and getQueue and getServer return null.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResChapterCheckMessage : Message
	{


		private int _attack;
	    private int _defence;
	    private byte _armorStrStatus;
	    private byte _weaponStrStatus;
	    private int _magicBookLevel;
	    /// <summary>
	    /// Both lists start empty, so a fresh instance writes a count of zero for each.
	    /// </summary>
	    private List<byte> _taskStatus = new List<byte>();
	    private List<byte> _equipStatus = new List<byte>();

	    public ResChapterCheckMessage(){
		}

		public int attack {
			set{
				this._attack = value;
			}get{
				return this._attack;
			}
		}

	    public int defence {
			set{
				this._defence = value;
			}get{
				return this._defence;
			}
		}

		public List<byte> taskStatus {
			set{
				this._taskStatus = value;
			}get{
				return this._taskStatus;
			}
		}

	    public byte armorStrStatus {
			set{
				this._armorStrStatus = value;
			}get{
				return this._armorStrStatus;
			}
		}

	    public byte weaponStrStatus {
			set{
				this._weaponStrStatus = value;
			}get{
				return this._weaponStrStatus;
			}
		}

	    public List<byte> equipStatus {
			set{
				this._equipStatus = value;
			}get{
				return this._equipStatus;
			}
		}

	    public int magicBookLevel {
			set{
				this._magicBookLevel = value;
			}get{
				return this._magicBookLevel;
			}
		}

		protected override bool writing(){
		    writeInt(attack);
		    writeInt(defence);
		    // The count comes first. For example, taskStatus [1, 0, 2] is written as the count 3,
		    // then the bytes 1, 0 and 2.
		    writeShort(taskStatus.Count);
		    for(int i = 0;i < taskStatus.Count;i++){
				writeByte(taskStatus[i]);
			}
		    writeByte(armorStrStatus);
		    writeByte(weaponStrStatus);
		    writeShort(equipStatus.Count);
		    for(int i = 0;i < equipStatus.Count;i++){
				writeByte(equipStatus[i]);
			}
		    writeInt(magicBookLevel);
			return true;
		}

		public override int getId(){
			return 736150;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
		    attack = readInt();
		    defence = readInt();
		    // The count read here bounds the loop. A count of zero skips the loop and leaves
		    // taskStatus unchanged.
		    int len_taskStatus = readShort();
		    for(int i = 0;i < len_taskStatus;i++){
				// Add appends to whatever the list already holds rather than replacing it. The
				// same applies to equipStatus below.
				taskStatus.Add(readByte());
			}
		    armorStrStatus = readByte();
		    weaponStrStatus = readByte();
		    int len_equipStatus = readShort();
		    for(int i = 0;i < len_equipStatus;i++){
				equipStatus.Add(readByte());
			}
		    magicBookLevel = readInt();
			return true;
		}
		
	}
}
