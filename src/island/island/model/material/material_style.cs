/*
 * Pairs a light and a dark colour with an outline pen for a material.
 */
namespace beamer.model.material {
using hydrogen;
using hydrogen.platform;
using jalrofen.codable.json;


struct material_style
{
	public jalrofen.drawing.color light;
	public jalrofen.drawing.color dark;
	public jalrofen.drawing.Pen outline; 
} 
}
