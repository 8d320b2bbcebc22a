using System;
using System.IO;
using BelriLia;

namespace Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // Needs two arguments, a directory and then the text; fewer throws.
            FileOperation files = new FileOperation(args[0]);
            string fileName = Path.Combine(files.Path, "example.txt");
            files.WriteFileString(fileName, args[1]);
            Console.WriteLine(files.ReadFile(fileName));
        }
    }
}
