/*
 * Lists the ten numpad digit keys in order, so each member's underlying value equals its digit.
 */
using System.Runtime.CompilerServices;

using jalrofen.vectors;
using jalrofen.numerics;
using jalrofen.drawing;
using jalrofen.view;
using beamer.common.render;

namespace ixsavo.view.numpad
{
	enum Digit
	{
		k0, k1, k2, k3, k4, k5, k6, k7, k8, k9
	}
}
