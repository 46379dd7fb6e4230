/*
 * Part of a style struct; the nullable colours and cornerRadius stay null until they are set.
 */
namespace jalrofen.config {
partial struct stylesheet 
{
	public jalrofen.drawing.color? BackgroundColor;
	public jalrofen.drawing.color? ForegroundColor;
	public jalrofen.drawing.color? SoftForegroundColor;
	public jalrofen.drawing.Font Font;
	public jalrofen.drawing.Pen Border;
	public double? cornerRadius;
}
}
