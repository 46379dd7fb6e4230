using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using jalrofen.system;

namespace jalrofen.apps.objects
{
	// A collection's ids file: each id the collection has held, with its head revision. Written anew on each change.
	[JsonObject(MemberSerialization.OptIn)]
	class ImmutableObjectIds : IEnumerable<KeyValuePair<string, ImmutableObjectIds.entry>>
	{
		public record entry
		{
			public string revision { get; init; }
			// Legacy: deleted objects were flagged here; they are kept in the DeletedLedger now.
			public bool? deleted { get; init; }
		}

		[JsonProperty] public LocalDateTime updatedOn { get; }
		[JsonProperty("ids")] public Dictionary<string, entry> Deserialized { get; } = new Dictionary<string, entry>();

		public ImmutableObjectIds(LocalDateTime updatedOn) { this.updatedOn = updatedOn; }

		public IEnumerable<KeyValuePair<string, entry>> FindAll(Func<KeyValuePair<string, entry>, bool> match) => Deserialized.Where(match);

		public IEnumerator<KeyValuePair<string, entry>> GetEnumerator() => Deserialized.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
