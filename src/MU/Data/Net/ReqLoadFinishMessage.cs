/*
 * A request carrying a byte type and an int width and height, written and read in that order: one
 * byte, then two ints. getId returns 100204, and getQueue and getServer return null.
 */
namespace MU.Data.Net{
public class ReqLoadFinishMessage : Message {
	private byte _type;
	private int _width;
	private int _height;
	
	public byte type {
		get {
			return _type;
		}
		set{
			this._type = value;
			}
	}
	public int width {
		get {
			return _width;
		}
		set{
			this._width = value;
			}
	}
	public int height {
		get {
			return _height;
		}
		set{
			this._height = value;
			}
	}
	
	public ReqLoadFinishMessage () {

	}


	protected override bool writing() {
		writeByte(type);
		writeInt(width);
		writeInt(height);
		return true;

	}
	
	public override int getId() {
		return 100204;
	}
	
	public string getQueue() {
		return null;
	}
	
	public string getServer() {
		return null;
	}
	protected override bool reading() {
		type = readByte();
		width = readInt();
		height = readInt();
		return true;
	}
}
}
