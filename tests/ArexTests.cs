/*
 * Tests the Arex array extensions over four element types (int, long, float, double), each in a
 * flat and a jagged two-level shape. The areas covered are creation, arithmetic, division by zero,
 * conversion, reshape, copy, in-place fills, reductions, transpose and matrix product. Shared
 * fixture properties hand out fresh arrays, and generic helpers take each type's methods as method
 * groups, so one assertion routine serves all eight array kinds. The last test uses reflection to
 * gather every public static method of eight classes. It calls each one with null or empty arrays
 * built by Make and checks through Throws that the expected exception type comes out.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Arex.Tests
{
    public class ArexTests
    {
        // Fresh arrays on every read, so a test that fills in place leaves the others alone.
        private static int[] I1 => new[] { 1, 2, -4 };
        private static long[] L1 => new long[] { 1, 2, -4 };
        private static float[] F1 => new float[] { 1, 2, -4 };
        private static double[] D1 => new double[] { 1, 2, -4 };
        /// <summary>
        /// Square 2x2 fixtures, so IsSquared expects true for them. Their elements sum to 7 and
        /// average 1.75, values that the Reduce test relies on.
        /// </summary>
        private static int[][] I2 => new[] { new[] { 1, 2 }, new[] { -4, 8 } };
        private static long[][] L2 => new[] { new long[] { 1, 2 }, new long[] { -4, 8 } };
        private static float[][] F2 => new[] { new float[] { 1, 2 }, new float[] { -4, 8 } };
        private static double[][] D2 => new[] { new double[] { 1, 2 }, new double[] { -4, 8 } };

        /// <summary>
        /// The ToText test expects every row to end with this platform line break rather than a
        /// fixed "\n", so the expected strings are built with it.
        /// </summary>
        private static readonly string NL = Environment.NewLine;

        [Fact]
        public void FactoryCreatesZeroFilledArrays()
        {
            // Each factory result must equal a default-initialised array of the same shape, that
            // is, all zeros. xUnit's Assert.Equal compares jagged arrays element by element, row
            // by row.
            Assert.Equal(new int[3], Factory.CreateInt1D(3));
            Assert.Equal(new long[3], Factory.CreateLong1D(3));
            Assert.Equal(new float[3], Factory.CreateFloat1D(3));
            Assert.Equal(new double[3], Factory.CreateDouble1D(3));
            Assert.Equal(new[] { new int[3], new int[3] }, Factory.CreateInt2D(2, 3));
            Assert.Equal(new[] { new long[3], new long[3] }, Factory.CreateLong2D(2, 3));
            Assert.Equal(new[] { new float[3], new float[3] }, Factory.CreateFloat2D(2, 3));
            Assert.Equal(new[] { new double[3], new double[3] }, Factory.CreateDouble2D(2, 3));

            // Zero sizes are accepted and give empty arrays; for 2D a zero row count alone makes
            // the outer array empty.
            Assert.Empty(Factory.CreateInt1D(0));
            Assert.Empty(Factory.CreateLong1D(0));
            Assert.Empty(Factory.CreateFloat1D(0));
            Assert.Empty(Factory.CreateDouble1D(0));
            Assert.Empty(Factory.CreateInt2D(0, 0));
            Assert.Empty(Factory.CreateLong2D(0, 0));
            Assert.Empty(Factory.CreateFloat2D(0, 0));
            Assert.Empty(Factory.CreateDouble2D(0, 0));

            Assert.Throws<ArgumentOutOfRangeException>(() => Factory.CreateInt1D(-1));
            Assert.Throws<ArgumentOutOfRangeException>(() => Factory.CreateLong1D(-1));
            Assert.Throws<ArgumentOutOfRangeException>(() => Factory.CreateFloat1D(-1));
            Assert.Throws<ArgumentOutOfRangeException>(() => Factory.CreateDouble1D(-1));
            // Each pair makes one dimension negative while the other stays valid, so the row check
            // and the column check are each exercised on their own.
            foreach ((int rows, int cols) in new[] { (-1, 1), (1, -1) })
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => Factory.CreateInt2D(rows, cols));
                Assert.Throws<ArgumentOutOfRangeException>(() => Factory.CreateLong2D(rows, cols));
                Assert.Throws<ArgumentOutOfRangeException>(() => Factory.CreateFloat2D(rows, cols));
                Assert.Throws<ArgumentOutOfRangeException>(() => Factory.CreateDouble2D(rows, cols));
            }
        }

        [Fact]
        public void ArithmeticWithAScalar()
        {
            // Expected results are a op 2 applied to {1, 2, -4}. Integer division truncates toward
            // zero, so 1/2 is 0 and -4/2 is -2, whereas the float and double rows expect 0.5 for
            // the first quotient.
            Arithmetic(I1, 2, Integer1.Add, Integer1.Sub, Integer1.Mul, Integer1.Div,
                new[] { 3, 4, -2 }, new[] { -1, 0, -6 }, new[] { 2, 4, -8 }, new[] { 0, 1, -2 });
            Arithmetic(L1, 2L, Long1.Add, Long1.Sub, Long1.Mul, Long1.Div,
                new long[] { 3, 4, -2 }, new long[] { -1, 0, -6 }, new long[] { 2, 4, -8 }, new long[] { 0, 1, -2 });
            Arithmetic(F1, 2f, Float1.Add, Float1.Sub, Float1.Mul, Float1.Div,
                new float[] { 3, 4, -2 }, new float[] { -1, 0, -6 }, new float[] { 2, 4, -8 }, new float[] { 0.5f, 1, -2 });
            Arithmetic(D1, 2d, Double1.Add, Double1.Sub, Double1.Mul, Double1.Div,
                new double[] { 3, 4, -2 }, new double[] { -1, 0, -6 }, new double[] { 2, 4, -8 }, new double[] { 0.5, 1, -2 });

            // The 2D fixtures use the same scalar; for example, row {-4, 8} gives sum {-2, 10},
            // difference {-6, 6} and quotient {-2, 4}.
            Arithmetic(I2, 2, Integer2.Add, Integer2.Sub, Integer2.Mul, Integer2.Div,
                new[] { new[] { 3, 4 }, new[] { -2, 10 } }, new[] { new[] { -1, 0 }, new[] { -6, 6 } },
                new[] { new[] { 2, 4 }, new[] { -8, 16 } }, new[] { new[] { 0, 1 }, new[] { -2, 4 } });
            Arithmetic(L2, 2L, Long2.Add, Long2.Sub, Long2.Mul, Long2.Div,
                new[] { new long[] { 3, 4 }, new long[] { -2, 10 } }, new[] { new long[] { -1, 0 }, new long[] { -6, 6 } },
                new[] { new long[] { 2, 4 }, new long[] { -8, 16 } }, new[] { new long[] { 0, 1 }, new long[] { -2, 4 } });
            Arithmetic(F2, 2f, Float2.Add, Float2.Sub, Float2.Mul, Float2.Div,
                new[] { new float[] { 3, 4 }, new float[] { -2, 10 } }, new[] { new float[] { -1, 0 }, new float[] { -6, 6 } },
                new[] { new float[] { 2, 4 }, new float[] { -8, 16 } }, new[] { new float[] { 0.5f, 1 }, new float[] { -2, 4 } });
            Arithmetic(D2, 2d, Double2.Add, Double2.Sub, Double2.Mul, Double2.Div,
                new[] { new double[] { 3, 4 }, new double[] { -2, 10 } }, new[] { new double[] { -1, 0 }, new double[] { -6, 6 } },
                new[] { new double[] { 2, 4 }, new double[] { -8, 16 } }, new[] { new double[] { 0.5, 1 }, new double[] { -2, 4 } });
        }

        [Fact]
        public void ArithmeticBetweenTwoArrays()
        {
            // Element-wise with a second array of the same length: {1, 2, -4} with {1, 2, -2}
            // gives product {1, 4, 8} and quotient {1, 1, 2}, since -4 / -2 is 2.
            Arithmetic(I1, new[] { 1, 2, -2 }, Integer1.Add, Integer1.Sub, Integer1.Mul, Integer1.Div,
                new[] { 2, 4, -6 }, new[] { 0, 0, -2 }, new[] { 1, 4, 8 }, new[] { 1, 1, 2 });
            Arithmetic(L1, new long[] { 1, 2, -2 }, Long1.Add, Long1.Sub, Long1.Mul, Long1.Div,
                new long[] { 2, 4, -6 }, new long[] { 0, 0, -2 }, new long[] { 1, 4, 8 }, new long[] { 1, 1, 2 });
            Arithmetic(F1, new float[] { 1, 2, -2 }, Float1.Add, Float1.Sub, Float1.Mul, Float1.Div,
                new float[] { 2, 4, -6 }, new float[] { 0, 0, -2 }, new float[] { 1, 4, 8 }, new float[] { 1, 1, 2 });
            Arithmetic(D1, new double[] { 1, 2, -2 }, Double1.Add, Double1.Sub, Double1.Mul, Double1.Div,
                new double[] { 2, 4, -6 }, new double[] { 0, 0, -2 }, new double[] { 1, 4, 8 }, new double[] { 1, 1, 2 });

            // Row {-4, 8} with row {-2, 4} gives sum {-6, 12}, difference {-2, 4}, product {8, 32}
            // and quotient {2, 2}.
            Arithmetic(I2, new[] { new[] { 1, 2 }, new[] { -2, 4 } }, Integer2.Add, Integer2.Sub, Integer2.Mul, Integer2.Div,
                new[] { new[] { 2, 4 }, new[] { -6, 12 } }, new[] { new[] { 0, 0 }, new[] { -2, 4 } },
                new[] { new[] { 1, 4 }, new[] { 8, 32 } }, new[] { new[] { 1, 1 }, new[] { 2, 2 } });
            Arithmetic(L2, new[] { new long[] { 1, 2 }, new long[] { -2, 4 } }, Long2.Add, Long2.Sub, Long2.Mul, Long2.Div,
                new[] { new long[] { 2, 4 }, new long[] { -6, 12 } }, new[] { new long[] { 0, 0 }, new long[] { -2, 4 } },
                new[] { new long[] { 1, 4 }, new long[] { 8, 32 } }, new[] { new long[] { 1, 1 }, new long[] { 2, 2 } });
            Arithmetic(F2, new[] { new float[] { 1, 2 }, new float[] { -2, 4 } }, Float2.Add, Float2.Sub, Float2.Mul, Float2.Div,
                new[] { new float[] { 2, 4 }, new float[] { -6, 12 } }, new[] { new float[] { 0, 0 }, new float[] { -2, 4 } },
                new[] { new float[] { 1, 4 }, new float[] { 8, 32 } }, new[] { new float[] { 1, 1 }, new float[] { 2, 2 } });
            Arithmetic(D2, new[] { new double[] { 1, 2 }, new double[] { -2, 4 } }, Double2.Add, Double2.Sub, Double2.Mul, Double2.Div,
                new[] { new double[] { 2, 4 }, new double[] { -6, 12 } }, new[] { new double[] { 0, 0 }, new double[] { -2, 4 } },
                new[] { new double[] { 1, 4 }, new double[] { 8, 32 } }, new[] { new double[] { 1, 1 }, new double[] { 2, 2 } });

            // Another length, or 2D another row count or row length.
            Mismatch(I1, new[] { 1, 2 }, Integer1.Add, Integer1.Sub, Integer1.Mul, Integer1.Div);
            Mismatch(L1, new long[] { 1, 2 }, Long1.Add, Long1.Sub, Long1.Mul, Long1.Div);
            Mismatch(F1, new float[] { 1, 2 }, Float1.Add, Float1.Sub, Float1.Mul, Float1.Div);
            Mismatch(D1, new double[] { 1, 2 }, Double1.Add, Double1.Sub, Double1.Mul, Double1.Div);
            // (1, 2) differs from the 2x2 fixture only in row count, and (2, 1) only in row
            // length. Add(1) turns every zero into 1, so the divisor holds no zero and only the
            // shape can make Div fail.
            foreach ((int rows, int cols) in new[] { (1, 2), (2, 1) })
            {
                Mismatch(I2, Factory.CreateInt2D(rows, cols).Add(1), Integer2.Add, Integer2.Sub, Integer2.Mul, Integer2.Div);
                Mismatch(L2, Factory.CreateLong2D(rows, cols).Add(1), Long2.Add, Long2.Sub, Long2.Mul, Long2.Div);
                Mismatch(F2, Factory.CreateFloat2D(rows, cols).Add(1), Float2.Add, Float2.Sub, Float2.Mul, Float2.Div);
                Mismatch(D2, Factory.CreateDouble2D(rows, cols).Add(1), Double2.Add, Double2.Sub, Double2.Mul, Double2.Div);
            }
        }

        [Fact]
        public void ZeroScalarDivisorThrowsWhileZeroElementFollowsTheElementType()
        {
            // A zero scalar divisor must throw for all four types, floats included, even though
            // IEEE division alone would yield infinity or NaN.
            Assert.Throws<DivideByZeroException>(() => I1.Div(0));
            Assert.Throws<DivideByZeroException>(() => L1.Div(0));
            Assert.Throws<DivideByZeroException>(() => F1.Div(0));
            Assert.Throws<DivideByZeroException>(() => D1.Div(0));
            Assert.Throws<DivideByZeroException>(() => I2.Div(0));
            Assert.Throws<DivideByZeroException>(() => L2.Div(0));
            Assert.Throws<DivideByZeroException>(() => F2.Div(0));
            Assert.Throws<DivideByZeroException>(() => D2.Div(0));

            // With an array divisor, a zero element throws only for int and long. For float and
            // double the test expects IEEE results: 1/0 is +infinity, -1/0 is -infinity and 0/0 is
            // NaN.
            Assert.Throws<DivideByZeroException>(() => I1.Div(new[] { 1, 1, 0 }));
            Assert.Throws<DivideByZeroException>(() => L1.Div(new long[] { 1, 1, 0 }));
            Assert.Throws<DivideByZeroException>(() => I2.Div(new[] { new[] { 1, 1 }, new[] { 1, 0 } }));
            Assert.Throws<DivideByZeroException>(() => L2.Div(new[] { new long[] { 1, 1 }, new long[] { 1, 0 } }));
            // Assert.Equal can match NaN here because float.Equals and double.Equals treat NaN as
            // equal to itself.
            Assert.Equal(new[] { float.PositiveInfinity, float.NaN }, new float[] { 1, 0 }.Div(new float[] { 0, 0 }));
            Assert.Equal(new[] { double.PositiveInfinity, double.NaN }, new double[] { 1, 0 }.Div(new double[] { 0, 0 }));
            Assert.Equal(new[] { new[] { float.NegativeInfinity, float.NaN } },
                new[] { new float[] { -1, 0 } }.Div(new[] { new float[] { 0, 0 } }));
            Assert.Equal(new[] { new[] { double.NegativeInfinity, double.NaN } },
                new[] { new double[] { -1, 0 } }.Div(new[] { new double[] { 0, 0 } }));
        }

        [Fact]
        public void NegateAndInvert()
        {
            // Negate flips the sign of every element, so -4 becomes 4 and 8 becomes -8.
            Assert.Equal(new[] { -1, -2, 4 }, I1.Negate());
            Assert.Equal(new long[] { -1, -2, 4 }, L1.Negate());
            Assert.Equal(new float[] { -1, -2, 4 }, F1.Negate());
            Assert.Equal(new double[] { -1, -2, 4 }, D1.Negate());
            Assert.Equal(new[] { new[] { -1, -2 }, new[] { 4, -8 } }, I2.Negate());
            Assert.Equal(new[] { new long[] { -1, -2 }, new long[] { 4, -8 } }, L2.Negate());
            Assert.Equal(new[] { new float[] { -1, -2 }, new float[] { 4, -8 } }, F2.Negate());
            Assert.Equal(new[] { new double[] { -1, -2 }, new double[] { 4, -8 } }, D2.Negate());

            // Invert is tested only for float and double and gives 1/x per element: 2 becomes 0.5,
            // -4 becomes -0.25 and 8 becomes 0.125.
            Assert.Equal(new[] { 1, 0.5f, -0.25f }, F1.Invert());
            Assert.Equal(new[] { 1, 0.5, -0.25 }, D1.Invert());
            Assert.Equal(new[] { new[] { 1, 0.5f }, new[] { -0.25f, 0.125f } }, F2.Invert());
            Assert.Equal(new[] { new[] { 1, 0.5 }, new[] { -0.25, 0.125 } }, D2.Invert());
        }

        [Fact]
        public void IsZeroAndIsSquared()
        {
            // Arrays fresh from the factories are all zeros, so IsZero must report true for each
            // shape.
            Assert.True(Factory.CreateInt1D(3).IsZero());
            Assert.True(Factory.CreateLong1D(3).IsZero());
            Assert.True(Factory.CreateFloat1D(3).IsZero());
            Assert.True(Factory.CreateDouble1D(3).IsZero());
            Assert.True(Factory.CreateInt2D(2, 2).IsZero());
            Assert.True(Factory.CreateLong2D(2, 2).IsZero());
            Assert.True(Factory.CreateFloat2D(2, 2).IsZero());
            Assert.True(Factory.CreateDouble2D(2, 2).IsZero());

            // The one non-zero element is the last one.
            Assert.False(new[] { 0, 0, 1 }.IsZero());
            Assert.False(new long[] { 0, 0, 1 }.IsZero());
            Assert.False(new float[] { 0, 0, 1 }.IsZero());
            Assert.False(new double[] { 0, 0, 1 }.IsZero());
            Assert.False(new[] { new int[2], new[] { 0, 1 } }.IsZero());
            Assert.False(new[] { new long[2], new long[] { 0, 1 } }.IsZero());
            Assert.False(new[] { new float[2], new float[] { 0, 1 } }.IsZero());
            Assert.False(new[] { new double[2], new double[] { 0, 1 } }.IsZero());

            // True for the 2x2 fixtures, where row count equals row length, and false for 2 rows
            // of 3 elements.
            Assert.True(I2.IsSquared());
            Assert.True(L2.IsSquared());
            Assert.True(F2.IsSquared());
            Assert.True(D2.IsSquared());
            Assert.False(Factory.CreateInt2D(2, 3).IsSquared());
            Assert.False(Factory.CreateLong2D(2, 3).IsSquared());
            Assert.False(Factory.CreateFloat2D(2, 3).IsSquared());
            Assert.False(Factory.CreateDouble2D(2, 3).IsSquared());
        }

        [Fact]
        public void ToTextPutsASpaceAfterEachValueAndOneLineARow()
        {
            // Built with the current culture, as ToText formats with it.
            string flat = $"{1} {2} {-4} ";
            // Every value is followed by a space, the last one included, and every row ends with
            // NL. For {1, 2}, {-4, 8} that is two lines, each with a trailing space.
            string rows = $"{1} {2} {NL}{-4} {8} {NL}";
            Assert.Equal(flat, I1.ToText());
            Assert.Equal(flat, L1.ToText());
            // 2.5f and 2.5 are interpolated with the current culture as well, so a culture with a
            // comma decimal separator produces the same text on both sides.
            Assert.Equal($"{1} {2.5f} {-4} ", new[] { 1, 2.5f, -4 }.ToText());
            Assert.Equal($"{1} {2.5} {-4} ", new[] { 1, 2.5, -4 }.ToText());
            Assert.Equal(rows, I2.ToText());
            Assert.Equal(rows, L2.ToText());
            Assert.Equal(rows, F2.ToText());
            Assert.Equal(rows, D2.ToText());
        }

        [Fact]
        public void ConvertTheElementType()
        {
            // Round trips between int and long and between float and double must keep the fixture
            // values exactly; all of them are small integers, which float represents without
            // rounding.
            Assert.Equal(L1, I1.ToLong());
            Assert.Equal(I1, L1.ToInteger());
            Assert.Equal(D1, F1.ToDouble());
            Assert.Equal(F1, D1.ToFloat());
            Assert.Equal(L2, I2.ToLong());
            Assert.Equal(I2, L2.ToInteger());
            Assert.Equal(D2, F2.ToDouble());
            Assert.Equal(F2, D2.ToFloat());

            // Narrowing long to int is checked: one past int.MaxValue or one below int.MinValue
            // must throw OverflowException instead of wrapping around.
            Assert.Throws<OverflowException>(() => new long[] { 1, int.MaxValue + 1L }.ToInteger());
            Assert.Throws<OverflowException>(() => new[] { new long[] { 1, int.MinValue - 1L } }.ToInteger());
        }

        [Fact]
        public void ReshapePadsWithZeroAndDropsTheSurplus()
        {
            int[] i = { 1, 2, 3 };
            long[] l = { 1, 2, 3 };
            float[] f = { 1, 2, 3 };
            double[] d = { 1, 2, 3 };
            // Three elements poured into 2x2 fill row by row and leave the fourth slot 0. Into
            // 1x2, the third element is dropped.
            Assert.Equal(new[] { new[] { 1, 2 }, new[] { 3, 0 } }, i.Reshape(2, 2));
            Assert.Equal(new[] { new long[] { 1, 2 }, new long[] { 3, 0 } }, l.Reshape(2, 2));
            Assert.Equal(new[] { new float[] { 1, 2 }, new float[] { 3, 0 } }, f.Reshape(2, 2));
            Assert.Equal(new[] { new double[] { 1, 2 }, new double[] { 3, 0 } }, d.Reshape(2, 2));
            Assert.Equal(new[] { new[] { 1, 2 } }, i.Reshape(1, 2));
            Assert.Equal(new[] { new long[] { 1, 2 } }, l.Reshape(1, 2));
            Assert.Equal(new[] { new float[] { 1, 2 } }, f.Reshape(1, 2));
            Assert.Equal(new[] { new double[] { 1, 2 } }, d.Reshape(1, 2));

            // Zero rows or zero columns are rejected here, unlike the factories, which accept zero
            // sizes.
            foreach ((int rows, int cols) in new[] { (0, 1), (1, 0) })
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => i.Reshape(rows, cols));
                Assert.Throws<ArgumentOutOfRangeException>(() => l.Reshape(rows, cols));
                Assert.Throws<ArgumentOutOfRangeException>(() => f.Reshape(rows, cols));
                Assert.Throws<ArgumentOutOfRangeException>(() => d.Reshape(rows, cols));
            }
        }

        [Fact]
        public void DeepCopyIsEqualAndIndependent()
        {
            // Each type's DeepCopy is passed as a method group, and overload resolution picks the
            // 1D or 2D IsDeepCopy by the array's rank.
            IsDeepCopy(I1, Integer1.DeepCopy);
            IsDeepCopy(L1, Long1.DeepCopy);
            IsDeepCopy(F1, Float1.DeepCopy);
            IsDeepCopy(D1, Double1.DeepCopy);
            IsDeepCopy(I2, Integer2.DeepCopy);
            IsDeepCopy(L2, Long2.DeepCopy);
            IsDeepCopy(F2, Float2.DeepCopy);
            IsDeepCopy(D2, Double2.DeepCopy);
        }

        [Fact]
        public void FillInPlace()
        {
            // Filled runs the in-place fill and hands back the same array, so the assertion sees
            // what the fill wrote.
            Assert.Equal(new[] { 7, 7 }, Filled(Factory.CreateInt1D(2), a => a.ByValue(7)));
            Assert.Equal(new long[] { 7, 7 }, Filled(Factory.CreateLong1D(2), a => a.ByValue(7)));
            Assert.Equal(new float[] { 7, 7 }, Filled(Factory.CreateFloat1D(2), a => a.ByValue(7)));
            Assert.Equal(new double[] { 7, 7 }, Filled(Factory.CreateDouble1D(2), a => a.ByValue(7)));
            Assert.Equal(new[] { new[] { 7, 7 }, new[] { 7, 7 } }, Filled(Factory.CreateInt2D(2, 2), a => a.ByValue(7)));
            Assert.Equal(new[] { new long[] { 7, 7 }, new long[] { 7, 7 } }, Filled(Factory.CreateLong2D(2, 2), a => a.ByValue(7)));
            Assert.Equal(new[] { new float[] { 7, 7 }, new float[] { 7, 7 } }, Filled(Factory.CreateFloat2D(2, 2), a => a.ByValue(7)));
            Assert.Equal(new[] { new double[] { 7, 7 }, new double[] { 7, 7 } }, Filled(Factory.CreateDouble2D(2, 2), a => a.ByValue(7)));

            // ByRange starts at its first argument and adds the second once per element: 5, 8, 11
            // for ints and 0.5, 0.75, 1 for float and double.
            Assert.Equal(new[] { 5, 8, 11 }, Filled(Factory.CreateInt1D(3), a => a.ByRange(5, 3)));
            Assert.Equal(new long[] { 5, 8, 11 }, Filled(Factory.CreateLong1D(3), a => a.ByRange(5, 3)));
            Assert.Equal(new[] { 0.5f, 0.75f, 1 }, Filled(Factory.CreateFloat1D(3), a => a.ByRange(0.5f, 0.25f)));
            Assert.Equal(new[] { 0.5, 0.75, 1 }, Filled(Factory.CreateDouble1D(3), a => a.ByRange(0.5, 0.25)));

            // Random values: checked by their range and by their differing, never by value.
            int[] ints = Filled(Factory.CreateInt1D(100), a => a.ByRandom());
            // 2D results are flattened with SelectMany, so the same range and variety checks apply
            // to every element of every row.
            int[] intRows = Filled(Factory.CreateInt2D(10, 10), a => a.ByRandom()).SelectMany(r => r).ToArray();
            double[] doubles = Filled(Factory.CreateDouble1D(100), a => a.ByRandom());
            double[] doubleRows = Filled(Factory.CreateDouble2D(10, 10), a => a.ByRandom()).SelectMany(r => r).ToArray();
            foreach (int[] a in new[] { ints, intRows })
            {
                // Random ints are expected to be non-negative. More than one distinct value among
                // 100 rules out a constant fill.
                Assert.All(a, x => Assert.True(x >= 0));
                Assert.True(a.Distinct().Count() > 1);
            }
            foreach (double[] a in new[] { doubles, doubleRows })
            {
                // Random doubles are expected in the half-open range [0, 1).
                Assert.All(a, x => Assert.True(x >= 0 && x < 1));
                Assert.True(a.Distinct().Count() > 1);
            }
        }

        [Fact]
        public void Reduce()
        {
            // Sum of the shared data; Max of all-negative and Min of all-positive data, extreme last.
            Assert.Equal(-1, I1.Sum());
            Assert.Equal(-1, L1.Sum());
            Assert.Equal(-1, F1.Sum());
            Assert.Equal(-1, D1.Sum());
            // 2D Sum adds across all rows: 1 + 2 - 4 + 8 = 7.
            Assert.Equal(7, I2.Sum());
            Assert.Equal(7, L2.Sum());
            Assert.Equal(7, F2.Sum());
            Assert.Equal(7, D2.Sum());

            // A maximum search seeded with 0 would return 0 for all-negative data, and a minimum
            // seeded with 0 would do so for all-positive data. Either one would fail these checks.
            Assert.Equal(-1, new[] { -3, -2, -1 }.Max());
            Assert.Equal(-1, new long[] { -3, -2, -1 }.Max());
            Assert.Equal(-1, new float[] { -3, -2, -1 }.Max());
            Assert.Equal(-1, new double[] { -3, -2, -1 }.Max());
            Assert.Equal(-1, new[] { new[] { -4, -3 }, new[] { -2, -1 } }.Max());
            Assert.Equal(-1, new[] { new long[] { -4, -3 }, new long[] { -2, -1 } }.Max());
            Assert.Equal(-1, new[] { new float[] { -4, -3 }, new float[] { -2, -1 } }.Max());
            Assert.Equal(-1, new[] { new double[] { -4, -3 }, new double[] { -2, -1 } }.Max());

            Assert.Equal(1, new[] { 3, 2, 1 }.Min());
            Assert.Equal(1, new long[] { 3, 2, 1 }.Min());
            Assert.Equal(1, new float[] { 3, 2, 1 }.Min());
            Assert.Equal(1, new double[] { 3, 2, 1 }.Min());
            Assert.Equal(1, new[] { new[] { 4, 3 }, new[] { 2, 1 } }.Min());
            Assert.Equal(1, new[] { new long[] { 4, 3 }, new long[] { 2, 1 } }.Min());
            Assert.Equal(1, new[] { new float[] { 4, 3 }, new float[] { 2, 1 } }.Min());
            Assert.Equal(1, new[] { new double[] { 4, 3 }, new double[] { 2, 1 } }.Min());

            // Mean is checked for float and double only. {1, 2, -4, 0} sums to -1 over 4 elements,
            // giving -0.25, and the 2D fixture gives 7 / 4 = 1.75.
            Assert.Equal(-0.25f, new float[] { 1, 2, -4, 0 }.Mean());
            Assert.Equal(-0.25, new double[] { 1, 2, -4, 0 }.Mean());
            Assert.Equal(1.75f, F2.Mean());
            Assert.Equal(1.75, D2.Mean());
        }

        [Fact]
        public void TransposeAndMultiplyMatrices()
        {
            // a is 2x3 and b is 3x2, so a x b is 2x2 while a x a has mismatched inner sizes.
            int[][] ia = { new[] { 1, 2, 3 }, new[] { 4, 5, 6 } }, ib = { new[] { 1, 0 }, new[] { 0, 1 }, new[] { 1, 1 } };
            // Row 0 of ia times the columns of ib gives 1*1+2*0+3*1 = 4 and 1*0+2*1+3*1 = 5. Row 1
            // gives 4+6 = 10 and 5+6 = 11.
            int[][] trans = { new[] { 1, 4 }, new[] { 2, 5 }, new[] { 3, 6 } }, product = { new[] { 4, 5 }, new[] { 10, 11 } };
            // As converts the int fixtures, so every element type is tested on identical values
            // and expected results.
            long[][] la = As<long>(ia), lb = As<long>(ib);
            float[][] fa = As<float>(ia), fb = As<float>(ib);
            double[][] da = As<double>(ia), db = As<double>(ib);

            Assert.Equal(trans, ia.Trans());
            Assert.Equal(As<long>(trans), la.Trans());
            Assert.Equal(As<float>(trans), fa.Trans());
            Assert.Equal(As<double>(trans), da.Trans());
            Assert.Equal(product, ia.Matmul(ib));
            Assert.Equal(As<long>(product), la.Matmul(lb));
            Assert.Equal(As<float>(product), fa.Matmul(fb));
            Assert.Equal(As<double>(product), da.Matmul(db));

            // Multiplying 2x3 by 2x3 needs row length 3 to equal row count 2, so each type must
            // throw ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => ia.Matmul(ia));
            Assert.Throws<ArgumentOutOfRangeException>(() => la.Matmul(la));
            Assert.Throws<ArgumentOutOfRangeException>(() => fa.Matmul(fa));
            Assert.Throws<ArgumentOutOfRangeException>(() => da.Matmul(da));
        }

        [Fact]
        public void EveryMethodRejectsNullThenEmptyBeforeItsOtherChecks()
        {
            // Reflection gathers every public static method of the eight classes. The count 168
            // pins that set, so adding or removing a method makes this assertion fail until the
            // number is changed and the new method meets the null and empty rules.
            MethodInfo[] methods = new[] { typeof(Integer1), typeof(Integer2), typeof(Long1), typeof(Long2),
                typeof(Float1), typeof(Float2), typeof(Double1), typeof(Double2) }
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static)).ToArray();
            Assert.Equal(168, methods.Length);

            foreach (MethodInfo m in methods)
            {
                // The first parameter's type tells whether the method takes T[] or T[][].
                // twoArrays marks methods with another array among their later parameters, such as
                // element-wise arithmetic or Matmul.
                Type t = m.GetParameters()[0].ParameterType;
                bool twoArrays = m.GetParameters().Skip(1).Any(p => p.ParameterType.IsArray);

                // Other arrays are empty and numbers 0, yet the null is what is reported.
                Throws<ArgumentNullException>(m, null, Make(t, 0, 0));
                if (twoArrays)
                {
                    // Make(t, 1, 1) gives a valid one-element first array, so in this call the
                    // only bad argument is the null second array.
                    Throws<ArgumentNullException>(m, Make(t, 1, 1), null);
                }

                // No rows, or (2D) an empty first row before a non-empty one, beside another
                // shape and numbers 0: the emptiness is what is reported.
                foreach (Array empty in new[] { Make(t, 0, 0), Make(t, 2, 0) })
                {
                    // For 1D types Make(t, 2, 0) is also an empty T[], so 1D methods meet the same
                    // empty case twice. 2D methods also get the empty-first-row case.
                    Throws<ArrayZeroSizeException>(m, empty, Make(t, 1, 1));
                    if (twoArrays)
                    {
                        Throws<ArrayZeroSizeException>(m, Make(t, 1, 1), empty);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the four operations in order on the same a and b, so each expected value assumes
        /// the earlier operations left their inputs unchanged.
        /// </summary>
        private static void Arithmetic<A, B>(A a, B b, Func<A, B, A> add, Func<A, B, A> sub,
            Func<A, B, A> mul, Func<A, B, A> div, A sum, A difference, A product, A quotient)
        {
            Assert.Equal(sum, add(a, b));
            Assert.Equal(difference, sub(a, b));
            Assert.Equal(product, mul(a, b));
            Assert.Equal(quotient, div(a, b));
        }

        /// <summary>
        /// Every listed operation must reject operands of differing shape with
        /// ArgumentOutOfRangeException; params lets callers pass all four at once.
        /// </summary>
        private static void Mismatch<A>(A a, A b, params Func<A, A, A>[] operations)
        {
            foreach (Func<A, A, A> operation in operations)
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => operation(a, b));
            }
        }

        // The copy holds the same values; changing its last element leaves the source as it was.
        private static void IsDeepCopy<T>(T[] a, Func<T[], T[]> deepCopy)
        {
            T[] copy = deepCopy(a);
            Assert.Equal(a, copy);
            // default is 0 for these numeric types and every fixture's last element is non-zero,
            // so NotEqual fails if the copy shares storage with the source.
            copy[^1] = default;
            Assert.NotEqual(a[^1], copy[^1]);
        }

        private static void IsDeepCopy<T>(T[][] a, Func<T[][], T[][]> deepCopy)
        {
            T[][] copy = deepCopy(a);
            Assert.Equal(a, copy);
            // The last element of the last row is changed. That change would show in the source if
            // the copy reused the source's row arrays rather than new ones.
            copy[^1][^1] = default;
            Assert.NotEqual(a[^1][^1], copy[^1][^1]);
        }

        private static T[][] As<T>(int[][] a)
        {
            // Each int is boxed through Convert.ChangeType and cast from object to T, so T must be
            // a type Convert can produce, as long, float and double are.
            return a.Select(r => r.Select(x => (T)Convert.ChangeType(x, typeof(T))).ToArray()).ToArray();
        }

        private static T Filled<T>(T a, Action<T> fill)
        {
            fill(a);
            return a;
        }

        // A T[] of cols elements, or a T[][] of rows rows: the first of cols elements, the others of one.
        private static Array Make(Type t, int rows, int cols)
        {
            // GetElementType of int[] is int but of int[][] is int[], so an array element type
            // marks the 2D case.
            Type element = t.GetElementType();
            if (!element.IsArray)
            {
                // In the 1D case rows is ignored, so Make(t, 0, 0) and Make(t, 2, 0) both give an
                // empty array of cols = 0 elements.
                return Array.CreateInstance(element, cols);
            }
            Array a = Array.CreateInstance(element, rows);
            for (int row = 0; row < rows; row++)
            {
                // Only row 0 gets cols elements and later rows get one. Make(t, 2, 0) therefore
                // yields an empty first row followed by a non-empty one, and Make(t, 1, 1) a
                // single 1x1 row.
                a.SetValue(Array.CreateInstance(element.GetElementType(), row == 0 ? cols : 1), row);
            }
            return a;
        }

        private static void Throws<E>(MethodInfo m, Array a, Array b) where E : Exception
        {
            // The argument list puts a first, b at every later array parameter, and 0 converted to
            // the type of each remaining parameter, so scalars and counts are all zero.
            object[] args = m.GetParameters()
                .Select((p, i) => i == 0 ? a : p.ParameterType.IsArray ? b : Convert.ChangeType(0, p.ParameterType))
                .ToArray();
            // DoNotWrapExceptions makes Invoke rethrow the method's own exception instead of a
            // TargetInvocationException, so the type test sees it directly. Record.Exception
            // returns null when nothing is thrown.
            Exception e = Record.Exception(() => m.Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null));
            // On failure the message names the class, the method signature and the actual
            // exception type, or "no exception", showing which method broke the rule.
            Assert.True(e is E, $"{m.DeclaringType.Name}.{m}: {e?.GetType().Name ?? "no exception"}");
        }
    }
}
