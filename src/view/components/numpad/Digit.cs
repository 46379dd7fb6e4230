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
		_0, _1, _2, _3, _4, _5, _6, _7, _8, _9
	}
}
