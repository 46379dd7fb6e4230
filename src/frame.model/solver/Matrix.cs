using ixtaro.core.model;
using ixtaro.lang.util;
using ixtaro.numerics;
using ixtaro.typeutils;
using static ixtaro.typeutils.typeutils;

namespace ixtaro.frame.solver {
	public class Matrix {}
}
