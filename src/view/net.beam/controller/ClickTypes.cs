using beamer.common.render;

namespace ixsavo.view.beam.controller
{
	enum ClickTypes
	{
		Left, Center, Right
	}
}
