namespace ixsavo.model.design
{
	class DesignGraphics
	{
	}
}
