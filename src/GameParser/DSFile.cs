/*
 * A table or map file read front to back: little-endian int32 (ReadNumber), int64 (ReadNumber64),
 * int16 (ReadShort), float32, 1-byte bool, and strings as an int16 byte length followed by UTF-8
 * (the layout GameHelper.ConvertGeneric.StringToBytes and GameMapTool write). A read past the end
 * gives the default value and returns false.
 */
using System;
using System.Buffers.Binary;
using System.Text;

public class DSFile
{
	private readonly byte[] Data;
	private int Offset;

	public string dsName;

	public DSFile(byte[] bytes)
	{
		Data = bytes ?? new byte[0];
		Offset = 0;
	}

	private bool Take(int count, out int at)
	{
		at = Offset;
		if (count < 0 || Offset + count > Data.Length)
			return false;
		Offset += count;
		return true;
	}

	public bool ReadNumber(out int value)
	{
		int at;
		bool ok = Take(4, out at);
		value = ok ? BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(Data, at, 4)) : 0;
		return ok;
	}

	public bool ReadNumber64(out long value)
	{
		int at;
		bool ok = Take(8, out at);
		value = ok ? BinaryPrimitives.ReadInt64LittleEndian(new ReadOnlySpan<byte>(Data, at, 8)) : 0L;
		return ok;
	}

	public bool ReadShort(out short value)
	{
		int at;
		bool ok = Take(2, out at);
		value = ok ? BinaryPrimitives.ReadInt16LittleEndian(new ReadOnlySpan<byte>(Data, at, 2)) : (short)0;
		return ok;
	}

	public bool ReadFloat(out float value)
	{
		int at;
		bool ok = Take(4, out at);
		value = ok ? BinaryPrimitives.ReadSingleLittleEndian(new ReadOnlySpan<byte>(Data, at, 4)) : 0f;
		return ok;
	}

	public bool ReadBool(out bool value)
	{
		int at;
		bool ok = Take(1, out at);
		value = ok && Data[at] != 0;
		return ok;
	}

	public bool ReadString(out string value)
	{
		short length;
		int at;
		if (ReadShort(out length) && Take(length, out at))
		{
			value = Encoding.UTF8.GetString(Data, at, length);
			return true;
		}
		value = string.Empty;
		return false;
	}

	public bool ReadBinary(out byte[] value, int count)
	{
		int at;
		if (Take(count, out at))
		{
			value = new byte[count];
			Array.Copy(Data, at, value, 0, count);
			return true;
		}
		value = new byte[0];
		return false;
	}
}
