/*
 * Keeps an objective F plus step and stopping settings, and builds a starting simplex of n+1
 * vertices around x0, with F evaluated at each vertex.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.primitive;

namespace jalrofen.structure.Solvers
{
    internal class Simplex
    {
        private Func<double[], double> F;
        
        public double STEP_BACK = -1;
        public double STEP_SLOW = 0.5;
        public double STEP_FAST = 2;

        public int MAX_ITERATIONS = 1024;
        public double TOLERANCE = 0.00000000000001;

        /// <summary>
        /// F must be assigned before this runs. Vertex j&gt;0 shifts only coordinate j-1 by
        /// initialStep, because ei is reset after each use: x0=(1,1) with step 0.5 gives (1,1),
        /// (1.5,1), (1,1.5).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void initialize(ref double[] x0, double initialStep, out double[,] p, out double[] y)
        {
            int n = x0.Length;
            double[] ei = new double[n];
            p = new double[n + 1, n];
            y = new double[n + 1];
            for (int j = 0; j <= n; ++j)
            {
                if (j > 0) ei[j - 1] = initialStep;
                var vertex = new double[n];
                for (int k = 0; k < n; ++k)
                {
                    vertex[k] = x0[k] + ei[k];
                    p[j, k] = vertex[k];
                }
                y[j] = F(vertex);
                if (j > 0) ei[j - 1] = 0.0;
            }
        }
    }
}
