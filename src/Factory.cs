/*
 * Allocates zero-filled one-dimensional arrays and jagged two-dimensional arrays of Int32, Int64,
 * Single and Double. Each method throws ArgumentOutOfRangeException for a negative size but
 * accepts zero. An empty Int32, Single or Double array made here is refused by the Integer1,
 * Float1 and Double1 extension methods, which throw ArrayZeroSizeException on empty input.
 */
using System;

namespace Arex
{
    public static class Factory
    {
        /// <summary>
        /// cols 0 returns an empty array instead of throwing.
        /// </summary>
        public static Int32[] CreateInt1D (Int32 cols)
        {

            // Проверка на отрицательный размер
            if (cols < 0 || cols > Int32.MaxValue)
            {
                throw new ArgumentOutOfRangeException ();
            }

            return new Int32[cols];
        }
        /// <summary>
        /// Rows are separate arrays of equal length cols; rows 0 gives an empty outer array, and
        /// cols 0 gives rows empty inner arrays.
        /// </summary>
        public static Int32[][] CreateInt2D (Int32 rows, Int32 cols)
        {

            // Проверка на отрицательный размер
            if (rows < 0 || rows > Int32.MaxValue || cols < 0 || cols > Int32.MaxValue)
            {
                throw new ArgumentOutOfRangeException ();
            }

            // The outer array starts with null rows, and the loop below must allocate every one
            // before the array is returned.
            Int32[][] array = new Int32[rows] [];

            for (Int32 i = 0; i < rows; i++)
            {
                array [i] = new Int32[cols];
            }

            return array;
        }

        public static Int64[] CreateLong1D (Int32 cols)
        {

            // Проверка на отрицательный размер
            if (cols < 0 || cols > Int32.MaxValue)
            {
                throw new ArgumentOutOfRangeException ();
            }

            return new Int64[cols];
        }
        /// <summary>
        /// Same layout as CreateInt2D, with each row an independent Int64 array of length cols.
        /// </summary>
        public static Int64[][] CreateLong2D (Int32 rows, Int32 cols)
        {

            // Проверка на отрицательный размер
            if (rows < 0 || rows > Int32.MaxValue || cols < 0 || cols > Int32.MaxValue)
            {
                throw new ArgumentOutOfRangeException ();
            }

            Int64[][] array = new Int64[rows] [];

            for (Int32 i = 0; i < rows; i++)
            {
                array [i] = new Int64[cols];
            }

            return array;
        }

        public static Single[] CreateFloat1D (Int32 cols)
        {

            // Проверка на отрицательный размер
            if (cols < 0 || cols > Int32.MaxValue)
            {
                throw new ArgumentOutOfRangeException ();
            }

            return new Single[cols];
        }
        /// <summary>
        /// Same layout as CreateInt2D, with each row an independent Single array of length cols.
        /// </summary>
        public static Single[][] CreateFloat2D (Int32 rows, Int32 cols)
        {

            // Проверка на отрицательный размер
            if (rows < 0 || rows > Int32.MaxValue || cols < 0 || cols > Int32.MaxValue)
            {
                throw new ArgumentOutOfRangeException ();
            }

            Single[][] array = new Single[rows] [];

            for (Int32 i = 0; i < rows; i++)
            {
                array [i] = new Single[cols];
            }

            return array;
        }

        public static Double[] CreateDouble1D (Int32 cols)
        {

            // Проверка на отрицательный размер
            if (cols < 0 || cols > Int32.MaxValue)
            {
                throw new ArgumentOutOfRangeException ();
            }

            return new Double[cols];
        }
        /// <summary>
        /// Same layout as CreateInt2D; Double1.Reshape builds its result with the same row-by-row
        /// allocation.
        /// </summary>
        public static Double[][] CreateDouble2D (Int32 rows, Int32 cols)
        {

            // Проверка на отрицательный размер
            if (rows < 0 || rows > Int32.MaxValue || cols < 0 || cols > Int32.MaxValue)
            {
                throw new ArgumentOutOfRangeException ();
            }

            Double[][] array = new Double[rows] [];

            for (Int32 i = 0; i < rows; i++)
            {
                array [i] = new Double[cols];
            }

            return array;
        }
    }
}
