using System;

namespace jalrofen.system
{
	// Scope guard for `using (lockable) { ... }`; the block's end calls Dispose, which frees nothing (nothing takes it first).
	class Lockable : IDisposable
	{
		public void Dispose() { }
	}
}
