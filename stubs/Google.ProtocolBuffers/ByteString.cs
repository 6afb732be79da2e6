// Stand-in for Google.ProtocolBuffers.ByteString (an immutable byte sequence), written from its callers.
using System;

namespace Google.ProtocolBuffers {
  public sealed class ByteString : IEquatable<ByteString> {
    private static readonly ByteString empty = new ByteString(new byte[0]);
    private readonly byte[] bytes;

    private ByteString(byte[] bytes) {
      this.bytes = bytes;
    }

    public static ByteString Empty {
      get { return empty; }
    }

    public int Length {
      get { return bytes.Length; }
    }

    internal static ByteString AttachBytes(byte[] data) {
      return new ByteString(data);
    }

    internal byte[] Bytes {
      get { return bytes; }
    }

    public byte[] ToByteArray() {
      return (byte[]) bytes.Clone();
    }

    public bool Equals(ByteString other) {
      if (ReferenceEquals(other, null)) return false;
      if (bytes.Length != other.bytes.Length) return false;
      for (int i = 0; i < bytes.Length; i++) {
        if (bytes[i] != other.bytes[i]) return false;
      }
      return true;
    }

    public override bool Equals(object obj) {
      return Equals(obj as ByteString);
    }

    public override int GetHashCode() {
      int hash = 23;
      foreach (byte b in bytes) {
        hash = hash * 31 + b;
      }
      return hash;
    }
  }
}
