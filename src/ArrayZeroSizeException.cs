/*
 * Exception the Arex array extension methods throw when given an array with no elements.
 */
using System;

namespace Arex
{
    public class ArrayZeroSizeException : Exception
    {
        public ArrayZeroSizeException ()
        {
            
        }
    }
}
