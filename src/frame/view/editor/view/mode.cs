/*
 * Editor interaction modes; none is zero and so the default value.
 */
namespace frame.view.editor.view {
using hydrogen;
using hydrogen.platform;

enum mode 
{
	none, 
	drawing, 
	move,
	selectTool
}
}
