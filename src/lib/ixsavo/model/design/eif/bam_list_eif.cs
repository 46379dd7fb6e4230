/*
 * A static class that declares no members.
 */
namespace ixsavo.model.design.eif
{
	static class bam_list_eif
	{
	}
}
