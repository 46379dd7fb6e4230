/*
 * Runs an action while holding a re-entrant write lock, which finally releases even when the
 * action throws.
 */
using System;
using System.Threading;

namespace jalrofen.system
{
	class ReaderWriterMutex
	{
		readonly ReaderWriterLockSlim rw = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		public void write(Action a)
		{
			rw.EnterWriteLock();
			try { a(); }
			finally { rw.ExitWriteLock(); }
		}
	}
}
