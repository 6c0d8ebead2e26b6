/*
 * XORs each character of a string with an integer key, returning null when the calling assembly
 * differs from this one.
 */
using System;
using System.Reflection;
using System.Text;

internal class Module1
{
    public static String XorString(String text, int key)
    {
        if (Assembly.GetExecutingAssembly().FullName == Assembly.GetCallingAssembly().FullName)
        {
            StringBuilder builder = new();
            for (int index = 0; index < text.Length; index++)
            {
                char c = text[index];
                // Casting back to char keeps only the low 16 bits of key.
                builder.Append((char)(c ^ key));
            }
            return builder.ToString();
        }
        return null;
    }
}
