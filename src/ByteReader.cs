using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reads UTF-8 text from a byte buffer line by line, keeping a forward-only read position.
/// </summary>
public class ByteReader
{
	byte[] mBuffer;
	int mOffset = 0;

	public ByteReader (byte[] bytes) { mBuffer = bytes; }// ByteReader

	/// <summary>
	/// Convenience constructor -- equivalent to ByteReader.bytes = TextAsset.bytes.
	/// </summary>

	public ByteReader (TextAsset asset) { mBuffer = asset.bytes; }// ByteReader

	/// <summary>
	/// Whether the buffer has been loaded already.
	/// </summary>

	public bool canRead { get { return (mBuffer != null && mOffset < mBuffer.Length); } }// canRead

	/// <summary>
	/// Convenience function that reads the entire line at the specified position.
	/// </summary>

	static string ReadLine (byte[] buffer, int start, int count)
	{
		// The caller passes the byte count without the line terminator, so the terminator never
		// appears in the result.
		return System.Text.Encoding.UTF8.GetString(buffer, start, count);
	}// ReadLine

	/// <summary>
	/// Read a single line from the buffer.
	/// </summary>

	public string ReadLine ()
	{
		// Bytes below 32 (tabs, CR, LF) are skipped first, so blank lines and the second byte of a
		// CRLF pair are never returned as lines.
		int max = mBuffer.Length;

		// Skip empty characters
		while (mOffset < max && mBuffer[mOffset] < 32) ++mOffset;

		// Read until the end of the line
		int end = mOffset;

		if (end < max)
		{
			// On a newline, end is one past it, so end - mOffset - 1 drops it. At buffer end,
			// ++end fakes that extra step to keep the last byte: "ab" gives end 3, count 2.
			for (; ; )
			{
				if (end < max)
				{
					int c = mBuffer[end++];
					if (c != '\n' && c != '\r') continue;
				}
				else ++end;
				string line = ReadLine(mBuffer, mOffset, end - mOffset - 1);
				mOffset = end;
				return line;
			}
		}
		// Only control bytes were left, so the buffer is marked as fully read.
		mOffset = max;
		return null;
	}// ReadLine

	/// <summary>
	/// Assume that the entire file is a collection of key/value pairs.
	/// </summary>

	public Dictionary<string, string> ReadDictionary ()
	{
		// The "//" test runs after leading control bytes are skipped but not spaces, so " //x" is
		// not treated as a comment.
		Dictionary<string, string> dict = new Dictionary<string, string>();
		char[] separator = new char[] { '=' };

		while (canRead)
		{
			string line = ReadLine();
			if (line == null) break;

			// Ignore comments
			if (line.StartsWith("//")) continue;

			// Split the line using the '=' character
			string[] split = line.Split(separator, 2, System.StringSplitOptions.RemoveEmptyEntries);
			// Split stops at the first '=', so later '=' stay in the value. Lines with an empty
			// key or value are dropped because empty parts are removed.
			if (split.Length != 2)
				continue;

			string key = split[0].Trim();
			// A literal backslash followed by 'n' in the file becomes a real line break.
			string val = split[1].Trim().Replace("\\n", "\n");
			// A later duplicate key overwrites the earlier value.
			dict[key] = val;
		}
		return dict;
	}// ReadDictionary
}
