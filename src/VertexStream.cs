/*
 * Keeps a ring of dynamic vertex buffers, each with its own write cursor, and appends vertex data
 * to the current one, returning the byte offset where it landed. Writes pack after earlier data
 * until the buffer is full, then restart at zero; Advance moves to the next buffer, wrapping to
 * the first.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Graphics;

sealed class VertexStream
{
	DynamicVertexBuffer[] buffers;
	/// <summary>
	/// Byte offset of the next free space in each buffer, matched by index.
	/// </summary>
	int[] offsets;
	int current;

	public VertexStream(GraphicsDevice device, int sizeInBytes, int bufferCount)
	{
		offsets = new int[bufferCount];
		buffers = new DynamicVertexBuffer[bufferCount];
		for (int index = 0; index < bufferCount; index++)
		{
			buffers[index] = new DynamicVertexBuffer(device, sizeInBytes, BufferUsage.WriteOnly);
		}
	}

	public VertexStream(GraphicsDevice device, Type vertexType, int elementCount, int bufferCount)
	{
		offsets = new int[bufferCount];
		buffers = new DynamicVertexBuffer[bufferCount];
		for (int index = 0; index < bufferCount; index++)
		{
			buffers[index] = new DynamicVertexBuffer(device, vertexType, elementCount, BufferUsage.WriteOnly);
		}
	}

	public DynamicVertexBuffer GetCurrent()
	{
		return buffers[current];
	}

	public int Append<T>(T[] data) where T:struct
	{
		return WriteVertices(data, 0, data.Length, Marshal.SizeOf(typeof(T)));
	}

	public int AppendRange<T>(T[] data, int startIndex, int elementCount) where T:struct
	{
		return WriteVertices(data, startIndex, elementCount, Marshal.SizeOf(typeof(T)));
	}

	public int WriteVertices<T>(T[] data, int startIndex, int elementCount, int vertexStride) where T:struct
	{
		int dataSize = elementCount * vertexStride;
		if (buffers.Length == 1)
		{
			// A lone buffer must hold the data twice over: 600 bytes into a 1000-byte buffer
			// fails, since 1200 > 1000.
			if (dataSize << 1 > buffers[current].SizeInBytes)
			{
				throw new ArgumentOutOfRangeException("SizeInBytes of ptBase > vertexDataSize");
			}
		}
		else if (dataSize > buffers[current].SizeInBytes)
		{
			throw new ArgumentOutOfRangeException("vertexDataSize > vb.SizeInBytes");
		}
		int bufferSize = buffers[current].SizeInBytes;
		SetDataOptions options = SetDataOptions.NoOverwrite;
		// A write that would run past the end restarts at zero with Discard, otherwise
		// NoOverwrite; e.g. offset 800 plus 300 bytes in 1000 writes at 0.
		if (offsets[current] + dataSize > bufferSize)
		{
			offsets[current] = 0;
			options = SetDataOptions.Discard;
		}
		buffers[current].SetData(offsets[current], data, startIndex, elementCount, vertexStride, options);
		int offset = offsets[current];
		offsets[current] += dataSize;
		return offset;
	}

	public void Advance()
	{
		if (++current >= buffers.Length)
		{
			current = 0;
		}
	}
}
