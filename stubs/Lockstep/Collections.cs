// Replaces the lockstep library the game was built on (stubs/Lockstep): FastList, FastBucket and FastQueue,
// the array-backed collections the battle and the network layer use. FastBucket keeps items in slots that
// stay put: Add returns the slot, freed slots are reused, and callers walk 0..PeakCount testing
// arrayAllocation[i].
using System;
using System.Collections.Generic;

namespace Lockstep
{
	// What LSVariableContainer hashes of a collection marked [Lockstep].
	internal interface IStateHash
	{
		int GetStateHash();
	}

	public class FastList<T> : IStateHash
	{
		public T[] innerArray;
		public int Count { get; private set; }

		public FastList() : this(8) { }

		public FastList(int capacity) { innerArray = new T[System.Math.Max(capacity, 1)]; }

		public T this[int index]
		{
			get { return innerArray[index]; }
			set { innerArray[index] = value; }
		}

		public void Add(T item)
		{
			if (Count == innerArray.Length) Array.Resize(ref innerArray, Count * 2);
			innerArray[Count++] = item;
		}

		public void FastClear() { Count = 0; }

		int IStateHash.GetStateHash()
		{
			int hash = Count;
			for (int i = 0; i < Count; i++) hash = hash * 31 + LSVariableContainer.Hash(innerArray[i]);
			return hash;
		}
	}

	public class FastBucket<T>
	{
		public T[] innerArray;
		public bool[] arrayAllocation;
		public int PeakCount { get; private set; }
		public int _Count { get; private set; }
		readonly Stack<int> _openSlots = new Stack<int>();

		public FastBucket() : this(8) { }

		public FastBucket(int capacity)
		{
			capacity = System.Math.Max(capacity, 1);
			innerArray = new T[capacity];
			arrayAllocation = new bool[capacity];
		}

		public T this[int index]
		{
			get { return innerArray[index]; }
			set { innerArray[index] = value; }
		}

		public int Add(T item)
		{
			int index = _openSlots.Count > 0 ? _openSlots.Pop() : PeakCount++;
			if (index == innerArray.Length)
			{
				Array.Resize(ref innerArray, index * 2);
				Array.Resize(ref arrayAllocation, index * 2);
			}
			innerArray[index] = item;
			arrayAllocation[index] = true;
			_Count++;
			return index;
		}

		public void RemoveAt(int index)
		{
			if (index < 0 || index >= PeakCount || !arrayAllocation[index]) return;
			innerArray[index] = default(T);
			arrayAllocation[index] = false;
			_openSlots.Push(index);
			_Count--;
		}

		public bool ContainsAt(int index, T item)
		{
			return index >= 0 && index < PeakCount && arrayAllocation[index] && EqualityComparer<T>.Default.Equals(innerArray[index], item);
		}

		public bool SafeRemoveAt(int index, T item)
		{
			if (!ContainsAt(index, item)) return false;
			RemoveAt(index);
			return true;
		}
	}

	public class FastQueue<T> : IStateHash
	{
		T[] _items = new T[8];
		int _head;
		public int Count { get; private set; }

		public void Add(T item)
		{
			if (Count == _items.Length)
			{
				var items = new T[Count * 2];
				for (int i = 0; i < Count; i++) items[i] = _items[(_head + i) % _items.Length];
				_items = items;
				_head = 0;
			}
			_items[(_head + Count++) % _items.Length] = item;
		}

		public T Pop()
		{
			if (Count == 0) throw new InvalidOperationException("FastQueue is empty");
			T item = _items[_head];
			_items[_head] = default(T);
			_head = (_head + 1) % _items.Length;
			Count--;
			return item;
		}

		public void FastClear()
		{
			Array.Clear(_items, 0, _items.Length);
			_head = 0;
			Count = 0;
		}

		int IStateHash.GetStateHash()
		{
			int hash = Count;
			for (int i = 0; i < Count; i++) hash = hash * 31 + LSVariableContainer.Hash(_items[(_head + i) % _items.Length]);
			return hash;
		}
	}
}
