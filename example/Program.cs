using System;
using Arex;

// Make zero-filled arrays with Factory, fill them in place, then compute and print.
double[] v = Factory.CreateDouble1D(4);
v.ByRange(1.0, 0.5);
Console.WriteLine("v:         " + v.ToText());
Console.WriteLine("v * 2 + 1: " + v.Mul(2.0).Add(1.0).ToText());
Console.WriteLine("sum of v:  " + v.Sum());

int[][] a = Factory.CreateInt2D(2, 3);
a.ByValue(2);
int[][] b = a.Trans().Add(1);
Console.Write("a:\n" + a.ToText());
Console.Write("b = trans(a) + 1:\n" + b.ToText());
Console.Write("a x b:\n" + a.Matmul(b).ToText());
