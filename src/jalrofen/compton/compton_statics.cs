namespace jalrofen.compton
{
	// Named by DiagramUtils' using static lines; nothing is needed from them yet.
	static class app_style_object { }
	static class bounding_boxExtensions { }
	static class style_objectExtensions { }
}
