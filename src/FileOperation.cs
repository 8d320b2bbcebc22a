using System;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;

namespace BelriLia
{
    public class FileOperation
    {
        // Optimization code 
        int BUFFER_SIZE = 4096 * 3;

        public FileOperation(string path)
        {
            Path = path;
        }

        public string Path { get; set; }

        public void CreateFile(string FileName)
        {
            if (!File.Exists(FileName))
            {

                // File.Create returns an open stream. Closing it releases the handle so later
                // writes are not blocked.
                FileStream fs = File.Create(FileName);
                fs.Close();

            }
        }

        

        public void Decompress(System.IO.FileInfo fileToDecompress) 
        { 
            using (FileStream compressed = fileToDecompress.OpenRead())
            using (GZipStream gzip = new GZipStream(compressed, CompressionMode.Decompress))
            using (FileStream decompressed = File.Create(System.IO.Path.ChangeExtension(fileToDecompress.FullName, null)))
            {
                gzip.CopyTo(decompressed);
            }
        }

        public void WriteFileString(string FileName, string data)
        {
            Cryptography crypt = new Cryptography();
            Byte[] buffer = new Byte[0];
            // Empty data writes a zero-byte file without encrypting. Null data throws.
            if (data.Length > 0)
            {
                Byte[] encrypt = crypt.Encrypt(data);
                WriteFileBytes(FileName, encrypt);

            }
            else
            {
                File.WriteAllBytes(FileName, buffer);
            }
        }

        public string ReadFile(string FilePath)
        {
            if (!File.Exists(FilePath))
            {
                return "";
            }

            Cryptography crypt = new Cryptography();
            string decrypt = crypt.Decrypt(File.ReadAllBytes(FilePath));
            return decrypt;

        }

        public string ReadSimpleFile(string FilePath)
        {
            if (File.Exists(FilePath))
            {
                return File.ReadAllText(FilePath);
            }
            else {
                return "";
            }
            

        }

        public bool FileExists(string filePath)
        {
            if (File.Exists(filePath))
            {
                return true;
            }
            else
                return false;
        }

        public string ReadFile1(string filePath)
        {
            GC.Collect();
            Cryptography crypt = new Cryptography();

            filePath = filePath.Replace("file://", "");

            // Unlike ReadFile, there is no existence check, so a missing file throws.
            string decrypt = crypt.Decrypt(File.ReadAllBytes(filePath));

            return decrypt;
        }

        public string ReadFileSimple(String filePath)
        {
            GC.Collect();

            filePath = filePath.Replace("file://", "");

            StringBuilder sb = new StringBuilder();

            // On any read error this returns whatever text was read so far, possibly "".
            try
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    int readPlace = 0;
                    int readLength = 0;
                    char[] contents = new char[BUFFER_SIZE];
                    // readPlace stays 0, so each 12288-char chunk (4096 * 3) overwrites the start of
                    // the buffer. Append copies only readLength chars.
                    readLength = sr.Read(contents, readPlace, BUFFER_SIZE);

                    while (readLength > 0)
                    {
                        sb.Append(contents, 0, readLength);
                        readLength = sr.Read(contents, readPlace, BUFFER_SIZE);
                    }
                }
            }
            catch (Exception)
            {
            }
            return sb.ToString();


        }


        private void ReverseString(char[] ca, int size)
        {
            ReverseString(ca, 0, size);
        } // end method ReverseString

        private char[] ReverseString(char[] ca, int offset, int size)
        {
            char temp;
            if (ca == null) return ca;

            // Swaps from both ends inward. A size of 0 or 1 swaps nothing.
            for (int i = offset, j = (offset + size) - 1; j > i; i++, j--)
            {
                temp = ca[j];
                ca[j] = ca[i];
                ca[i] = temp;
            }
            return ca;
        }

        internal void cipher(byte[] sb)
        {

            byte[] key = Encoding.ASCII.GetBytes(getKey());

            int inputLength = sb.Length;
            int keyLength = key.Length;
            int keyCounter = 0;
            int bufferCounter = 0;

            while (bufferCounter < inputLength)
            {
                // The key always starts with "2" plus 16 more characters, so it is never empty and
                // key[0] always exists.
                if (keyCounter >= keyLength)
                    keyCounter = 0;
                // XOR with the key repeating from its start, so applying this twice restores the
                // input. With a 5-byte key, byte 7 is combined with key byte 2.
                sb[bufferCounter] = (byte)(sb[bufferCounter] ^ key[keyCounter]);
                bufferCounter++;
                keyCounter++;
            }


        }

        private void cipherString(char[] sb)
        {
            cipherString(sb, sb.Length);
        }

        private void cipherString(char[] sb, int size)
        {
            cipherString(sb, 0, size);
        }

        private void cipherString(char[] sb, int offset, int size)
        {

            char[] key = getKey().ToCharArray();

            int inputLength = size;
            int keyLength = key.Length;
            int keyCounter = 0;
            int bufferCounter = offset;

            while (bufferCounter < (offset + inputLength))
            {
                if (keyCounter >= keyLength)
                    keyCounter = 0;
                // This XORs whole UTF-16 chars, while cipher uses ASCII bytes, where non-ASCII key
                // characters become '?'. The two variants give matching results only for ASCII
                // keys.
                sb[bufferCounter] = (char)(sb[bufferCounter] ^ key[keyCounter]);
                bufferCounter++;
                keyCounter++;
            }


        }

        public string getKey()
        {
            Information info = new Information();
            // Anything XORed with this key can be reversed only while GetUniqueIdentity returns
            // the same value.
            return "2" + info.GetUniqueIdentity() + ("KEY_SECRET_PLACEHOLDER").Substring(0, 16);
        }



        public void WriteFileBytes(String FileName, byte[] bytes)
        {

            File.WriteAllBytes(FileName, bytes);

        }

        public void SaveSimpleFile(string FileName, string text)
        {
            File.WriteAllText(FileName, text);
        }
        public void CopyFile(string FileName, string fileLocCopy)
        {
            if (File.Exists(FileName))
            {
                if (File.Exists(fileLocCopy))
                {
                    // File.Copy without overwrite throws if the target exists, so the target is
                    // deleted first.
                    File.Delete(fileLocCopy);
                }
                File.Copy(FileName, fileLocCopy);
            }
        }

        public void Move(string FileName, string fileLocMove)
        {
            if (File.Exists(FileName))
            {
                if (File.Exists(fileLocMove))
                {
                    // File.Move throws if the destination exists.
                    DeleteFile(fileLocMove);
                }
                File.Move(FileName, fileLocMove);
            }
        }

        public void DeleteAllFiles(string mainPath)
        {
            DirectoryInfo oDir = new DirectoryInfo(mainPath);
            foreach (FileInfo oFile in oDir.GetFiles())
                oFile.Delete();

            // Subdirectories are removed with their contents, but mainPath itself is kept.
            foreach (DirectoryInfo destdi in oDir.GetDirectories())
                destdi.Delete(true);

        }

        public void DeleteFileStartWith(String startFileName, string mainPath)
        {
            DirectoryInfo oDir = new DirectoryInfo(mainPath);
            foreach (FileInfo oFile in oDir.GetFiles())
            {
                // Case-sensitive and culture-sensitive. Only top-level files are checked.
                if (oFile.Name.StartsWith(startFileName))
                {
                    oFile.Delete();
                }
            }
        }

        public void DeleteFile(string FileName)
        {
            if (File.Exists(FileName))
            {
                File.Delete(FileName);

            }
        }

    }
}
