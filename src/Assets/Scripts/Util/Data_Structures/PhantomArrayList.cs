/*
 * Generic list that wraps List<T> and adds deque-style push and pop at both ends, First, Last and
 * an in-place Shuffle. PopBack, PopFront, First and Last all read the list directly, so on an
 * empty list they throw ArgumentOutOfRangeException. Front operations shift every element. Remove
 * deletes only the first equal element.
 */
using System.Collections.Generic;
using UnityEngine;

public class PhantomArrayList<T> {
    private List<T> arrayList;

    public PhantomArrayList() {
        arrayList = new List<T>();
    }

    public T this[int index] {
        get { return arrayList[index]; }
        set { arrayList[index] = value; }
    }

    public void Add(T o) {
        arrayList.Add(o);
    }

    public void Insert(int pos, T o) {
        arrayList.Insert(pos, o);
    }

    public void Remove(T o) {
        arrayList.Remove(o);
    }

    public void RemoveAt(int pos) {
        arrayList.RemoveAt(pos);
    }

    public int Size() {
        return arrayList.Count;
    }

    public void Clear() {
        arrayList.Clear();
    }

    public bool Contains(T o) {
        return arrayList.Contains(o);
    }

    public void PushBack(T o) {
        arrayList.Add(o);
    }

    public void PushFront(T o) {
        arrayList.Insert(0, o);
    }

    public T PopBack() {
        T tempObject = arrayList[arrayList.Count - 1];
        arrayList.RemoveAt(arrayList.Count - 1);
        return tempObject;
    }

    public T PopFront() {
        T tempObject = arrayList[0];
        arrayList.RemoveAt(0);
        return tempObject;
    }

    public T First() {
        return arrayList[0];
    }

    public T Last() {
        return arrayList[arrayList.Count - 1];
    }

    /// <summary>
    /// Fisher–Yates shuffle that walks from the end, swapping each slot with a random slot at or
    /// below it. Unity's integer Random.Range excludes its maximum, so i + 1 lets element i stay in
    /// place.
    /// </summary>
    public void Shuffle()
    {
        for (int i = arrayList.Count - 1; i > 0; --i)
        {
            T tempObject = arrayList[i];
            int iRandom = Random.Range(0, i + 1);
            arrayList[i] = arrayList[iRandom];
            arrayList[iRandom] = tempObject;
        }
    }

}
