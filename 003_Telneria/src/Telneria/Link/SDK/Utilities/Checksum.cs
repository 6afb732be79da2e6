using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace Telneria.Link.SDK.Utilities
{
    /// <summary>
    /// The SHA-256 hash of a file's content; two checksums are equal when the hashes are.
    /// </summary>
    public class Checksum
    {
        /// <exception cref="IOException">the file cannot be read, e.g. while another program holds it</exception>
        public Checksum(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var sha = SHA256.Create())
            {
                Hash = sha.ComputeHash(stream);
            }
        }

        public byte[] Hash { get; }

        public override bool Equals(object obj)
        {
            return obj is Checksum other && Hash.SequenceEqual(other.Hash);
        }

        public override int GetHashCode()
        {
            return BitConverter.ToInt32(Hash, 0);
        }

        public override string ToString()
        {
            return Convert.ToBase64String(Hash);
        }
    }
}
