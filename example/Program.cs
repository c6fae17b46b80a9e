// The start: loads "Splash", then runs the commands typed on standard input until it ends or `quit`.
using System;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Host.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
                if (!Host.Execute(line)) break;
            PlayerPrefs.Save();
        }
    }
}
