// Stand-in for NGUI's ByteReader and BetterList<T>, as CSVReader reads the CSV tables through them.
using System.Text;
using UnityEngine;

public class BetterList<T>
{
	public T[] buffer = new T[8];
	public int size;

	public T this[int i] { get { return buffer[i]; } set { buffer[i] = value; } }

	public void Add(T item)
	{
		if (size == buffer.Length)
		{
			System.Array.Resize(ref buffer, size * 2);
		}
		buffer[size++] = item;
	}

	public void Clear()
	{
		size = 0;
	}
}

public class ByteReader
{
	// ReadCSV hands back this one list each time: a row is only good until the next call.
	static readonly BetterList<string> mTemp = new BetterList<string>();

	readonly byte[] mBuffer;
	int mOffset;

	public ByteReader(byte[] bytes)
	{
		mBuffer = bytes;
	}

	public ByteReader(TextAsset asset)
	{
		mBuffer = asset.bytes;
	}

	public bool canRead { get { return mBuffer != null && mOffset < mBuffer.Length; } }

	// The next line, after skipping the control bytes (so empty lines too) at its start; \r and \n
	// each end a line. A BOM is kept. Null at the end.
	public string ReadLine()
	{
		return ReadLine(true);
	}

	string ReadLine(bool skipControl)
	{
		if (mBuffer == null)
		{
			return null;
		}
		int max = mBuffer.Length;
		while (skipControl && mOffset < max && mBuffer[mOffset] < 32)
		{
			mOffset++;
		}
		if (mOffset >= max)
		{
			mOffset = max;
			return null;
		}
		int end = mOffset;
		while (end < max && mBuffer[end] != '\n' && mBuffer[end] != '\r')
		{
			end++;
		}
		string line = Encoding.UTF8.GetString(mBuffer, mOffset, end - mOffset);
		mOffset = end < max ? end + 1 : max;
		return line;
	}

	// The cells of the next row, null at the end. A quoted cell may hold commas and line breaks
	// (it then goes on over the next lines), "" in it is one quote; a literal \n is a line break
	// anywhere. A row ending in a comma has no empty cell after it.
	public BetterList<string> ReadCSV()
	{
		mTemp.Clear();
		string line = ReadLine(true);
		if (line == null)
		{
			return null;
		}
		line = line.Replace("\\n", "\n");
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		bool pending = false;
		int i = 0;
		for (;;)
		{
			if (i >= line.Length)
			{
				if (!quoted)
				{
					break;
				}
				string next = ReadLine(false);
				if (next == null)
				{
					return null;
				}
				line = next.Replace("\\n", "\n");
				cell.Append('\n');
				i = 0;
				continue;
			}
			char ch = line[i++];
			if (quoted)
			{
				if (ch != '"')
				{
					cell.Append(ch);
				}
				else if (i < line.Length && line[i] == '"')
				{
					cell.Append('"');
					i++;
				}
				else
				{
					quoted = false;
				}
			}
			else if (ch == ',')
			{
				mTemp.Add(cell.ToString());
				cell.Clear();
				pending = false;
			}
			else
			{
				pending = true;
				if (ch == '"')
				{
					quoted = true;
				}
				else
				{
					cell.Append(ch);
				}
			}
		}
		if (pending)
		{
			mTemp.Add(cell.ToString());
		}
		return mTemp;
	}
}
