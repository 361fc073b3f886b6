/*
 * A byte buffer with separate read and write positions. Writes append at writePos and grow the
 * array when needed, reads consume from readPos, and Shrink moves the unread bytes to the front.
 */
using System;

/// <summary>
/// 网络字节流：写入追加在尾部，读取从读指针开始；整数按网络字节序（大端）
/// </summary>
public class BinaryStream
{
	byte[] buffer = new byte[256];
	int readPos;
	int writePos;

	/// <summary>
	/// 可读字节数
	/// </summary>
	public int Length
	{
		get { return writePos - readPos; }
	}

	public void Write(int value)
	{
		// For example, 0x01020304 becomes the bytes 01 02 03 04.
		Write(new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }, 0, 4);
	}

	public void Write(long value)
	{
		// High 32 bits first, then the low 32, giving eight bytes.
		Write((int)(value >> 32));
		Write((int)value);
	}

	public void Write(byte[] bytes, int offset, int count)
	{
		if (writePos + count > buffer.Length)
		{
			// For example, a 256-byte buffer with writePos 250 and count 20 grows to 512. A write
			// larger than double the size grows to exactly writePos + count.
			Array.Resize(ref buffer, Math.Max(buffer.Length * 2, writePos + count));
		}
		Buffer.BlockCopy(bytes, offset, buffer, writePos, count);
		writePos += count;
	}

	public void Write(BinaryStream stream, int count)
	{
		Write(stream.buffer, stream.readPos, count);
		// Advances the source's read position by the bytes copied, so they count as consumed
		// there.
		stream.readPos += count;
	}

	public int ReadInt32()
	{
		int value = buffer[readPos] << 24 | buffer[readPos + 1] << 16 | buffer[readPos + 2] << 8 | buffer[readPos + 3];
		readPos += 4;
		return value;
	}

	public long ReadInt64()
	{
		// The uint casts keep a negative word from sign-extending; without the cast on the low
		// word, its sign bits would overwrite the high 32 bits.
		long high = (uint)ReadInt32();
		return high << 32 | (uint)ReadInt32();
	}

	public int Read(byte[] bytes, int offset, int count)
	{
		// Copies at most the unread byte count and returns how many bytes were actually copied.
		count = Math.Min(count, Length);
		Buffer.BlockCopy(buffer, readPos, bytes, offset, count);
		readPos += count;
		return count;
	}

	public void AddReadPos(int offset)
	{
		readPos += offset;
	}

	/// <summary>
	/// 丢弃已读部分
	/// </summary>
	public void Shrink()
	{
		// Must run before writePos changes, because Length is computed from both positions.
		Buffer.BlockCopy(buffer, readPos, buffer, 0, Length);
		writePos -= readPos;
		readPos = 0;
	}
}
