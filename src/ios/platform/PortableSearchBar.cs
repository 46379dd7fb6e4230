using System;

namespace jalrofen.view
{
	/// <summary>A search field: its native search bar reports each change of the search text.</summary>
	class PortableSearchBar : APortableView<INativeSearchBar>
	{
		public Action<string> onTextChanged { get; set; }
	}
}
