/*
 * Diagram choices shear, moment and axial; shear is zero and the default.
 */
namespace frame.view.editor.view {
using hydrogen;
using hydrogen.platform;

enum diagram_mode 
{
	shear, 
	moment, 
	axial
}
}
