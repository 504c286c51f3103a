// Plain stand-in for the Android ad plugin reached through AndroidJavaObject: it prints each call with its arguments and does nothing else.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine($"{className}.{methodName}({string.Join(", ", args)})");
        }
    }
}
