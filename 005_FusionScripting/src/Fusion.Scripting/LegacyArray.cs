using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Fusion.Scripting {

// <summary>
// This class represents an array data structure from pre-.NET systems, providing:
// <list type="bullet">
// <item>
// <description>The ability to access (or set) individual array members by index;</description>
// </item>
// <item>
// <description>Methods for swapping individual array elements;</description>
// </item>
// <item>
// <description>Methods for adding, inserting and deleting array members.</description>
// </item>
// </list>
// </summary>
// <remarks>
// This class wraps a List<_type> and addresses its members with indices starting at 1.
// </remarks>
public class LegacyArray<_type>: IEnumerable<_type> {
    /// <summary>
    /// Public indices are 1-based. Index i reads fList[i-1], so 0 or Count+1 throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private List<_type> fList;

    // <summary>
    // This member is an indexer operator overload.
    // </summary>
    public _type this[int index] {
        get {
            return fList[index-1];
        }
        set {
            fList[index-1] = value;
        }
    }

    // <summary>
    // This method instantiates a new instance of LegacyArray<_type>.
    // Allocates memory for theItemCount array members.
    // </summary>
    public LegacyArray(int theItemCount) {
        // The list is filled with default values so that indices 1..theItemCount work at once. A
        // negative count already throws in the List constructor, so the check only skips the loop
        // for zero. Without it, the do-while would run at least once and then never stop.
        fList = new List<_type>(theItemCount);

        if (0 < theItemCount) {
            int i = theItemCount;

            do {
                _type r;
                r = default(_type);
                fList.Add(r);
                --i;
            }
            while (i != 0);
        }
    }

    // <summary>
    // This method instantiates a new instance of LegacyArray<_type>.
    // Allocates memory for 0 array members.
    // </summary>
    public LegacyArray() {
        fList = new List<_type>();
    }

    public LegacyArray(IEnumerable<_type> other) {
        fList = new List<_type>();

        foreach(var v in other) {
            fList.Add(v);
        }
    }

    /// <summary>
    /// The elements are copied, so later changes to the source List do not reach this array.
    /// </summary>
    public static implicit operator LegacyArray<_type>(List<_type> other) {
        return new LegacyArray<_type>(other);
    }

    // <summary>
    // This method implements IEnumerable<_type>.
    // </summary>
    virtual public IEnumerator<_type> GetEnumerator() {
        return new LegacyArrayEnumerator<_type>(this);
    }

    // <summary>
    // This method implements IEnumerable.
    // </summary>
    virtual public IEnumerator GetEnumeratorAsObject() {
        return this.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
        return this.GetEnumeratorAsObject();
    }

    // <summary>
    // This method eliminates all duplicate members from an array.
    // </summary>
    public void RemoveDuplicates() {
        // Uses the default equality comparer. Removing items shifts the indices of those that
        // follow.
        var uniqueList = fList.Distinct();
        fList = new List<_type>(uniqueList);
    }

    // <summary>
    // This method finds the position of an item in an array.
    // </summary>
    // <returns>
    // (0≥) The index of the first matching item; (0) if the item is not found.
    // </returns>
    // <remarks>
    // Returns the position of the array element that matches theItem.
    // The returned position is between 1 and the number of items in the array.
    // </remarks>
    public int FindItemMatch(_type item, int nth) {
        // Returns the 1-based position of the first match, or 0 if there is none. For example,
        // finding b in [a, b, c] gives 2.
        int i;
        int result = 0;

        i = 0;

        // Guards the first read of fList[0], which would throw on an empty list.
        if (0 < fList.Count) {
            // The static object.Equals accepts null on either side.
            while (!Equals(fList[i], item)) {
                ++i;

                if (i >= fList.Count) {
                    return result;
                }
            }

            result = i + 1;
        }

        return result;
    }

    // <summary>
    // This method counts the number of matching items in an array.
    // </summary>
    // <returns>
    // (0≥) The number of items that match the item parameter.
    // </returns>
    public int CountMatchingItems(_type item) {
        int cnt = 0;

        foreach(_type a in fList) {
            if (Equals(a, item)) {
                ++cnt;
            }
        }

        return cnt;
    }

    // <summary>
    // This method deletes all items in an array.
    // </summary>
    public void EmptyArray() {
        fList.Clear();
    }

    // <summary>
    // This method inserts an item in the nth position of an array.
    // </summary>
    public void InsertItem(_type theItem, int theIndex) {
        // Valid positions are 1..Count+1. Count+1 appends to the end.
        fList.Insert(theIndex-1, theItem);
    }

    // <summary>
    // This method swaps two items in an array.
    // </summary>
    public void Swap(int firstIndex, int secondIndex) {
        // Both indices are 1-based. Passing the same index twice leaves the array unchanged.
        _type tempItem = fList[firstIndex - 1];
        _type secondItem = fList[secondIndex-1];

        fList[firstIndex-1] = secondItem;
        fList[secondIndex-1] = tempItem;
    }

    // <summary>
    // This method deletes an item from an array.
    // </summary>
    public void Delete(int theIndex) {
        // Every item after theIndex moves down one position.
        fList.RemoveAt(theIndex-1);
    }

    // <summary>
    // This method returns the number of items in an array.
    // </summary>
    public int Count() {
        return fList.Count;
    }

    // <summary>
    // This method returns the number of items in an array.
    // </summary>
    public int CountArrayItems() {
        return fList.Count;
    }

    // <summary>
    // This method adds an item to the end of an array.
    // </summary>
    public void AddItem(_type theItem) {
        fList.Add(theItem);
    }

    // <summary>
    // This method represents an implementation of Array.Contains<T> method.
    // </summary>
    // <returns>
    // True if the array contains theItem; false otherwise.
    // </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool Contains(_type theItem) {
        // Uses the same default equality as CountMatchingItems.
        return fList.Contains(theItem);
    }
}

} /* Namespace */
