/*
 * Growable list of ints that collects run-length output. Storage starts at 16 slots and doubles
 * when full. Add returns the new value's index, and ToArray copies out only the used part.
 */
using System;

internal sealed class IntList
{
	private int[] items;
	private int count;
	public int Count()
	{
		return this.count;
	}
	public int ItemAt(int index)
	{
		return this.items[index];
	}
	public IntList()
	{
		this.items = new int[16];
	}
	public int Add(int value)
	{
		if (this.count == this.items.Length)
		{
			int[] array = new int[this.count * 2];
			Array.Copy(this.items, 0, array, 0, this.count);
			this.items = array;
		}
		this.items[this.count] = value;
		int result = this.count;
		this.count++;
		return result;
	}
	public int[] ToArray()
	{
		int[] array = new int[this.count];
		Array.Copy(this.items, 0, array, 0, this.count);
		return array;
	}
}
