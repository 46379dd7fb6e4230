/*
 * Dense matrix helpers on jagged NumericValue arrays: creating zero matrices, transposing,
 * multiplying and solving linear systems. Every result is a new array. The products and the solve
 * read only each entry's value and build new entries with 0 as the second argument.
 */
using System;
using ixtaro.core.model;
using ixtaro.lang.util;
using ixtaro.numerics;
using ixtaro.typeutils;
using static ixtaro.typeutils.typeutils;

namespace ixtaro.frame.solver {
	public class Matrix {
		internal static NumericValue[][] zeros(int rows, int columns) {
			var m = new NumericValue[rows][];
			for (var i = 0; i < rows; i++) m[i] = new NumericValue[columns];
			return m;
		}

		internal static NumericValue[][] transpose(NumericValue[][] a) {
			// The column count comes from the first row, so a must be non-empty and rectangular; a
			// 2×3 input gives a 3×2 result.
			var t = zeros(a[0].Length, a.Length);
			for (var i = 0; i < a.Length; i++)
				for (var j = 0; j < a[0].Length; j++) t[j][i] = a[i][j];
			return t;
		}

		internal static NumericValue[][] multiply(NumericValue[][] a, NumericValue[][] b) {
			var m = zeros(a.Length, b[0].Length);
			for (var i = 0; i < a.Length; i++)
				for (var j = 0; j < b[0].Length; j++) {
					double sum = 0;
					for (var k = 0; k < b.Length; k++) sum += a[i][k].value * b[k][j].value;
					m[i][j] = new NumericValue(sum, 0);
				}
			return m;
		}

		internal static NumericValue[] multiply(NumericValue[][] a, NumericValue[] x) {
			var y = new NumericValue[a.Length];
			for (var i = 0; i < a.Length; i++) {
				double sum = 0;
				for (var k = 0; k < x.Length; k++) sum += a[i][k].value * x[k].value;
				y[i] = new NumericValue(sum, 0);
			}
			return y;
		}

		/// <summary>
		/// Solves a x = b by Gaussian elimination with partial pivoting; null when a is singular.
		/// </summary>
		internal static NumericValue[]? solve(NumericValue[][] a, NumericValue[] b) {
			var n = b.Length;
			var m = new double[n, n + 1];
			double scale = 0;
			for (var i = 0; i < n; i++) {
				for (var j = 0; j < n; j++) m[i, j] = a[i][j].value;
				m[i, n] = b[i].value;
				// The scale is the largest absolute diagonal entry of a, and pivots are judged
				// against it.
				scale = Math.Max(scale, Math.Abs(m[i, i]));
			}
			for (var col = 0; col < n; col++) {
				var pivot = col;
				for (var i = col + 1; i < n; i++)
					if (Math.Abs(m[i, col]) > Math.Abs(m[pivot, col])) pivot = i;
				// A pivot no larger than 1e-12 of the scale counts as singular: with a scale of
				// 2e5, a pivot of 2e-7 or less returns null, and when every diagonal entry is zero
				// only an exact zero pivot does.
				if (Math.Abs(m[pivot, col]) <= 1e-12 * scale) return null;
				// Columns left of col are already zero in both rows, so swapping from col onward,
				// right-hand side included, is enough.
				for (var j = col; j <= n; j++) (m[col, j], m[pivot, j]) = (m[pivot, j], m[col, j]);
				for (var i = col + 1; i < n; i++) {
					var f = m[i, col] / m[col, col];
					for (var j = col; j <= n; j++) m[i, j] -= f * m[col, j];
				}
			}
			var x = new NumericValue[n];
			for (var i = n - 1; i >= 0; i--) {
				var sum = m[i, n];
				for (var j = i + 1; j < n; j++) sum -= m[i, j] * x[j].value;
				x[i] = new NumericValue(sum / m[i, i], 0);
			}
			return x;
		}
	}
}
