using ixsavo.view.design.controller.tape;

namespace ns_parametric
{
	/// <summary>A measuring tape along the beam: its name, direction, interval and offset.</summary>
	class tape_config
	{
		public string name;
		public int direction;
		public tape_interval interval;
		public ax_Vector offset;
	}
}
