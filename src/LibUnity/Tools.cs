/*
 * Copies an array into a new List; a null array throws ArgumentNullException.
 */
namespace LibUnity
{
    using System.Collections.Generic;

    public static class Tools
    {
        public static List<T> ArrayToList<T>(T[] a)
        {
            return new List<T>(a);
        }
    }
}
