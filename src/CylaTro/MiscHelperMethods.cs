/*
 * Small static helpers with no shared state: a tolerance test for doubles, a reflection-based list
 * of a type's public field names that leaves out the field named value__, and a string extension
 * that wraps text by turning spaces into \r\n breaks. DistanceEqual is DoubleEqual with a fixed
 * tolerance of 0.01.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
 
namespace CylaTro
{
    public static class MiscHelperMethods
    {
        private const int MaxInputWordsLength = 100000;

        public static bool DoubleEqual(double A, double B, double tollerance)
        {
           return (Math.Abs(A - B) < tollerance);
        }
        
        public static bool DistanceEqual(double A, double B)
        {
            return DoubleEqual(A, B, 0.01);
        }
        
        public static string[] GetStringArray(Type type)
        {
            // GetFields with no flags returns public fields only; for an enum, value__ is the
            // instance field that holds the underlying number, so skipping it leaves just the
            // member names.
            FieldInfo[] fieldInfos = type.GetFields();
            List<string> temp = new List<string>();
            foreach (FieldInfo info in fieldInfos)
            {
                if (info.Name != "value__")
                {
                    temp.Add(info.Name);
                }
            }
            return temp.ToArray();
        }
        
         /// <summary>
         /// Breaks at the last space found by scanning back from the limit. Example: "hello world
         /// foo" with maxChar 8 scans back from index 8 and finds the space at 5, giving
         /// "hello\r\nworld foo"; the next scan starts at 7+8=15 and finds the space at 12, giving
         /// "hello\r\nworld\r\nfoo".
         /// </summary>
         public static string AddLineBreaks(this string theWords, int maxChar)
         {
             int breakIndex;
             bool foundSpace;
 
             if(maxChar < 1)
             {
                 throw new ArgumentOutOfRangeException("maxChar", maxChar, "maxChar must be > 1");
             }
             if(theWords == null)
             {
                 return string.Empty;
             }
             if(theWords == string.Empty)
             {
                 return string.Empty;
             }
             if(theWords.Length > MaxInputWordsLength)
             {
                 throw new ArgumentOutOfRangeException("theWords", theWords, "theWords must be shorter than 100000 char");
             }
 
             if(maxChar > theWords.Length)
             {
                 return theWords;
             }
 
             string tempWord = theWords;
             int sinceLastnewline = 0;
 
             for(int counter=1; counter<MaxInputWordsLength; counter++)
             {
                 int currentIndex = sinceLastnewline + maxChar;
                 if(currentIndex >= tempWord.Length)
                 {
                     // The rest of the text fits on this line, so it needs no break.
                     break;
                 }
                 foundSpace = false;
 
                 // The scan stops above sinceLastnewline, so a space at the very first position of
                 // a line is never chosen as a break.
                 for(breakIndex=currentIndex; breakIndex>sinceLastnewline; breakIndex--)
                 {
                     if(tempWord[breakIndex] == ' ')
                     {
                         tempWord = tempWord.Remove(breakIndex, 1);
                         tempWord = tempWord.Insert(breakIndex, "\r\n");
                         foundSpace = true;
                         break;
                     }
                 }
                 // With no space in reach, the character at currentIndex is replaced by \r\n,
                 // which cuts the line at exactly maxChar characters.
                 if(!foundSpace)
                 {
                     breakIndex = currentIndex;
                     tempWord = tempWord.Remove(breakIndex, 1);
                     tempWord = tempWord.Insert(breakIndex, "\r\n");
                 }
 
                 // The next line starts after the inserted "\r\n".
                 sinceLastnewline = breakIndex + 2;
                 if(sinceLastnewline + maxChar > tempWord.Length)
                 {
                     break;
                 }
             }
 
             return tempWord;
         }
    }
}
