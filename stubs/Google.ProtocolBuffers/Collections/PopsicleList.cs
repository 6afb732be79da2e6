// Stand-in for Google.ProtocolBuffers.Collections.PopsicleList (a list that can be frozen), written from
// the generated code that calls it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Google.ProtocolBuffers.Collections {
  public interface IPopsicleList<T> : IList<T> {
    void Add(IEnumerable<T> collection);
  }

  /// <summary>
  /// Untyped view used by the field-table serializer in this runtime.
  /// </summary>
  internal interface IRepeatedField {
    int Count { get; }
    object GetItem(int index);
    void AddItem(object item);
    IRepeatedField CopyMutable();
    void MakeReadOnly();
  }

  public sealed class PopsicleList<T> : IPopsicleList<T>, IRepeatedField {
    private readonly List<T> items = new List<T>();
    private bool readOnly;

    public void MakeReadOnly() {
      readOnly = true;
    }

    private void ValidateModification() {
      if (readOnly) {
        throw new NotSupportedException("List is read-only");
      }
    }

    public int IndexOf(T item) { return items.IndexOf(item); }

    public void Insert(int index, T item) {
      ValidateModification();
      ThrowHelper.ThrowIfNull(item, "item");
      items.Insert(index, item);
    }

    public void RemoveAt(int index) {
      ValidateModification();
      items.RemoveAt(index);
    }

    public T this[int index] {
      get { return items[index]; }
      set {
        ValidateModification();
        ThrowHelper.ThrowIfNull(value, "value");
        items[index] = value;
      }
    }

    public void Add(T item) {
      ValidateModification();
      ThrowHelper.ThrowIfNull(item, "item");
      items.Add(item);
    }

    public void Add(IEnumerable<T> collection) {
      ValidateModification();
      ThrowHelper.ThrowIfNull(collection, "collection");
      foreach (T item in collection) {
        ThrowHelper.ThrowIfNull(item, "item");
        items.Add(item);
      }
    }

    public void Clear() {
      ValidateModification();
      items.Clear();
    }

    public bool Contains(T item) { return items.Contains(item); }

    public void CopyTo(T[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }

    public int Count {
      get { return items.Count; }
    }

    public bool IsReadOnly {
      get { return readOnly; }
    }

    public bool Remove(T item) {
      ValidateModification();
      return items.Remove(item);
    }

    public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

    object IRepeatedField.GetItem(int index) { return items[index]; }

    void IRepeatedField.AddItem(object item) { Add((T) item); }

    IRepeatedField IRepeatedField.CopyMutable() {
      // This view has no counterpart in the library's list. The copy is writable even when this
      // list is frozen, and it holds the same item references.
      PopsicleList<T> copy = new PopsicleList<T>();
      copy.items.AddRange(items);
      return copy;
    }
  }
}
