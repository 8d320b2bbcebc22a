using System;
using System.Text;

namespace BelriLia
{
    public class Cryptography
    {
        public Byte[] Encrypt(string data)
        {
            Byte[] bytes = Encoding.UTF8.GetBytes(data);
            // One call serves both directions and changes the caller's array in place.
            new FileOperation("").cipher(bytes);
            return bytes;
        }

        public string Decrypt(Byte[] data)
        {
            new FileOperation("").cipher(data);
            return Encoding.UTF8.GetString(data);
        }
    }
}
