// Stand-in for the NGUI plug-in: BetterList<T>, a list that exposes its buffer and size.
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Items sit in the first size slots of a public buffer, which doubles (at least 32) when full.
/// </summary>
public class BetterList<T> : IEnumerable<T>
{
	public T[] buffer;
	public int size = 0;

	public delegate int CompareFunc(T left, T right);

	public T this[int i]
	{
		get { return buffer[i]; }
		set { buffer[i] = value; }
	}

	void Grow()
	{
		T[] grown = new T[buffer == null ? 32 : Math.Max(buffer.Length << 1, 32)];
		if (buffer != null && size > 0) Array.Copy(buffer, grown, size);
		buffer = grown;
	}

	public void Add(T item)
	{
		if (buffer == null || size == buffer.Length) Grow();
		buffer[size++] = item;
	}

	public void Insert(int index, T item)
	{
		if (buffer == null || size == buffer.Length) Grow();
		if (index < 0 || index >= size) { Add(item); return; }
		Array.Copy(buffer, index, buffer, index + 1, size - index);
		buffer[index] = item;
		size++;
	}

	public int IndexOf(T item)
	{
		if (buffer == null) return -1;
		EqualityComparer<T> eq = EqualityComparer<T>.Default;
		for (int i = 0; i < size; i++) if (eq.Equals(buffer[i], item)) return i;
		return -1;
	}

	public bool Contains(T item) { return IndexOf(item) >= 0; }

	public bool Remove(T item)
	{
		int i = IndexOf(item);
		if (i < 0) return false;
		RemoveAt(i);
		return true;
	}

	public void RemoveAt(int index)
	{
		if (buffer == null || index < 0 || index >= size) return;
		size--;
		if (index < size) Array.Copy(buffer, index + 1, buffer, index, size - index);
		buffer[size] = default(T);
	}

	public T Pop()
	{
		if (buffer == null || size == 0) return default(T);
		T item = buffer[--size];
		buffer[size] = default(T);
		return item;
	}

	/// <summary>Empties the list and keeps the buffer.</summary>
	public void Clear()
	{
		// NGUI's Clear only zeroes size; this stub also resets every slot.
		if (buffer != null) Array.Clear(buffer, 0, buffer.Length);
		size = 0;
	}

	/// <summary>Empties the list and drops the buffer.</summary>
	public void Release()
	{
		size = 0;
		buffer = null;
	}

	public T[] ToArray()
	{
		// A fresh copy; NGUI trims buffer and returns it, null when empty.
		T[] result = new T[size];
		if (size > 0) Array.Copy(buffer, result, size);
		return result;
	}

	/// <summary>A stable sort of the used part of the buffer.</summary>
	public void Sort(CompareFunc comparer)
	{
		if (size < 2) return;
		List<T> items = new List<T>(ToArray());
		List<T> sorted = new List<T>(size);
		foreach (T item in items)
		{
			int pos = sorted.Count;
			while (pos > 0 && comparer(sorted[pos - 1], item) > 0) pos--;
			sorted.Insert(pos, item);
		}
		sorted.CopyTo(buffer, 0);
	}

	public IEnumerator<T> GetEnumerator()
	{
		for (int i = 0; i < size; i++) yield return buffer[i];
	}

	IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}
