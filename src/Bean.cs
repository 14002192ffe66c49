using System;
using System.IO;
using System.Text;

/// <summary>
/// Base of every message and config row: the one wire and config encoding of the game.
/// All numbers are big-endian (int 4 bytes, long 8, short 2, byte 1); a bool is one byte (0 or 1);
/// a string is a short byte length followed by that many UTF-8 bytes; a nested bean is written
/// inline; a list is a short count followed by its entries. A body that ends before its reader
/// does throws EndOfStreamException.
/// </summary>
public abstract class Bean
{
	protected bool checkReplaceToGameName;

	private Stream m_Stream;

	protected virtual bool writing()
	{
		return true;
	}

	protected virtual bool reading()
	{
		return true;
	}

	/// <summary>Reads this bean's fields from the stream at its current position.</summary>
	public bool read(Stream stream)
	{
		m_Stream = stream;
		try
		{
			return reading();
		}
		finally
		{
			m_Stream = null;
		}
	}

	public bool read(byte[] data)
	{
		return read(new MemoryStream(data, false));
	}

	/// <summary>Writes this bean's fields to the stream.</summary>
	public bool write(Stream stream)
	{
		m_Stream = stream;
		try
		{
			return writing();
		}
		finally
		{
			m_Stream = null;
		}
	}

	public byte[] write()
	{
		var ms = new MemoryStream();
		write(ms);
		return ms.ToArray();
	}

	private byte[] ReadExact(int count)
	{
		byte[] buf = new byte[count];
		int off = 0;
		while (off < count)
		{
			int n = m_Stream.Read(buf, off, count - off);
			if (n <= 0)
				throw new EndOfStreamException(GetType().Name + ": body ends " + (count - off) + " bytes early");
			off += n;
		}
		return buf;
	}

	private long ReadBigEndian(int size)
	{
		byte[] b = ReadExact(size);
		long v = 0;
		for (int i = 0; i < size; i++)
			v = (v << 8) | b[i];
		return v;
	}

	private void WriteBigEndian(long v, int size)
	{
		byte[] b = new byte[size];
		for (int i = size - 1; i >= 0; i--)
		{
			b[i] = (byte)v;
			v >>= 8;
		}
		m_Stream.Write(b, 0, size);
	}

	protected int readInt()
	{
		return (int)ReadBigEndian(4);
	}

	protected long readLong()
	{
		return ReadBigEndian(8);
	}

	protected short readShort()
	{
		return (short)ReadBigEndian(2);
	}

	protected byte readByte()
	{
		return ReadExact(1)[0];
	}

	protected bool readBool()
	{
		return readByte() != 0;
	}

	protected string readString()
	{
		int len = (ushort)readShort();
		return len == 0 ? string.Empty : Encoding.UTF8.GetString(ReadExact(len));
	}

	protected T readBean<T>() where T : Bean, new()
	{
		T bean = new T();
		bean.read(m_Stream);
		return bean;
	}

	// The form some message classes call (readBean<T>(0f)): the argument carries nothing.
	protected T readBean<T>(float unused) where T : Bean, new()
	{
		return readBean<T>();
	}

	protected void writeInt(int v)
	{
		WriteBigEndian(v, 4);
	}

	protected void writeLong(long v)
	{
		WriteBigEndian(v, 8);
	}

	protected void writeShort(int v)
	{
		WriteBigEndian(v, 2);
	}

	protected void writeByte(int v)
	{
		m_Stream.WriteByte((byte)v);
	}

	protected void writeBool(bool v)
	{
		writeByte(v ? 1 : 0);
	}

	protected void writeString(string v)
	{
		byte[] b = Encoding.UTF8.GetBytes(v ?? string.Empty);
		writeShort(b.Length);
		m_Stream.Write(b, 0, b.Length);
	}

	protected void writeBean(Bean bean)
	{
		bean.write(m_Stream);
	}
}
