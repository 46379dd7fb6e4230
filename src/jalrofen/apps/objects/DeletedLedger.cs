using jalrofen.system;

namespace jalrofen.apps.objects
{
	// A collection's deleted-ids file: the ids of its objects that were deleted; their files stay.
	record DeletedLedger(LocalDateTime updatedOn, string[] ids);
}
